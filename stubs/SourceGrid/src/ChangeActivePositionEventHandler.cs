// Stand-in for SourceGrid's ChangeActivePositionEventHandler (vendored grid library, no registry serves it).
namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public delegate void ChangeActivePositionEventHandler(object sender, ChangeActivePositionEventArgs e);
}
