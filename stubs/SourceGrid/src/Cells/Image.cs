// Stand-in for SourceGrid's Cells.Image (vendored grid library, no registry serves it): a cell whose value is an
// image, drawn centred.
namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells
{
	public class Image : Cell
	{
		public Image(System.Drawing.Image a_value)
			: base(a_value, typeof(System.Drawing.Image))
		{
		}
	}
}
