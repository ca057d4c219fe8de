// Stand-in for SourceGrid's GridSelectionMode (vendored grid library, no registry serves it): what a click selects.
namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public enum GridSelectionMode
	{
		Cell,
		Row,
		Column
	}
}
