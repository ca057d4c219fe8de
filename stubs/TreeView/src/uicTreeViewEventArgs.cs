using System;

namespace Veltelio.Postprocessor.Controls.TreeView
{
	/// <summary>
	/// The node whose selection or expanded state changed in a uicTreeView.
	/// </summary>
	public class uicTreeViewEventArgs : EventArgs
	{
		public uicTreeViewEventArgs(TreeNodeAdv a_node)
		{
			Node = a_node;
		}

		public TreeNodeAdv Node { get; private set; }
	}
}
