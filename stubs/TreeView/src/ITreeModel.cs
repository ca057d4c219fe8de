// Stand-in for the vendored TreeViewAdv's ITreeModel (third-party tree control, no registry serves it): what the tree
// view reads from its model: the children under a path, and notice when they or a node's display change.
using System;
using System.Collections;

namespace Veltelio.Postprocessor.Controls.TreeView
{
	public interface ITreeModel
	{
		/// <summary>Children of the node at the path; the empty path gives the top level.</summary>
		IEnumerable GetChildren(TreePath a_path);

		/// <summary>A node's text, icon, font or expanded state changed.</summary>
		event EventHandler<TreePathEventArgs> NodesChanged;

		/// <summary>Children were added, removed or reordered under the node at the path.</summary>
		event EventHandler<TreePathEventArgs> StructureChanged;
	}
}
