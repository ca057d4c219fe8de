// Stand-in for SourceGrid's FocusStyle (vendored grid library, no registry serves it): None leaves the focused cell
// without its own highlight.
namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public enum FocusStyle
	{
		None,
		Default
	}
}
