// Stand-in for SourceGrid's CellOptimizeMode (vendored grid library, no registry serves it): how cells are stored.
// This grid always keeps the cells with their rows, which is what ForRows asks for.
namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public enum CellOptimizeMode
	{
		Default,
		ForRows
	}
}
