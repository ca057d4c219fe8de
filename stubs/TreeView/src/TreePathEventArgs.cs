// Stand-in for the vendored TreeViewAdv's model event arguments (third-party tree control, no registry serves it):
// names the model node whose children or display changed.
using System;

namespace Veltelio.Postprocessor.Controls.TreeView
{
	public class TreePathEventArgs : EventArgs
	{
		public TreePathEventArgs(TreePath a_path)
		{
			Path = a_path;
		}

		public TreePath Path { get; private set; }
	}
}
