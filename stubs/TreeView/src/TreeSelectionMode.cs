// Stand-in for the vendored TreeViewAdv's selection mode (third-party tree control, no registry serves it).
namespace Veltelio.Postprocessor.Controls.TreeView
{
	public enum TreeSelectionMode
	{
		Single,
		/// <summary>Shift extends and Ctrl toggles the selection.</summary>
		Multiple
	}
}
