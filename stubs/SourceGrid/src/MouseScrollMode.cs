// Stand-in for SourceGrid's MouseScrollMode (vendored grid library, no registry serves it): the designer setting of
// the wheel scrolling. This grid scrolls rows with the wheel in every mode.
namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public enum MouseScrollMode
	{
		Both,
		DrawFromCorner
	}
}
