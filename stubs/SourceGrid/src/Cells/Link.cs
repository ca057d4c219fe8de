// Stand-in for SourceGrid's Cells.Link (vendored grid library, no registry serves it): a cell drawn as a link; the
// caller adds a Controllers.Link (or Button) to act on clicks.
namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells
{
	public class Link : Cell
	{
		public Link(object a_value)
			: base(a_value)
		{
			View = new Views.Link();
		}
	}
}
