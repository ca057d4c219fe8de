// Stand-in for the vendored TreeViewAdv's InputState (third-party tree control, no registry serves it): how the tree
// answers a mouse press or key while a given modifier is held; the tree swaps states in ChangeInput.
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.TreeView
{
	public abstract class InputState
	{
		protected InputState(TreeViewAdv a_tree)
		{
			m_tree = a_tree;
		}

		public TreeViewAdv Tree
		{
			get { return m_tree; }
		}

		public abstract void MouseDown(TreeNodeAdvMouseEventArgs a_args);

		public abstract void KeyDown(KeyEventArgs a_args);

		/// <summary>Makes the node current and the start of the next range, and the only selected node.</summary>
		protected void SelectOnly(TreeNodeAdv a_node)
		{
			m_tree.SelectOnly(a_node);
		}

		/// <summary>Makes the node current and selects the rows from SelectionStart to it, no others.</summary>
		protected void SelectRange(TreeNodeAdv a_node)
		{
			m_tree.SelectRange(a_node);
		}

		/// <summary>Moves the current node (and the start of the next range) without touching the selection.</summary>
		protected void SetCurrentNode(TreeNodeAdv a_node)
		{
			m_tree.SetCurrentNode(a_node);
			m_tree.SelectionStart = a_node.Row;
		}

		private readonly TreeViewAdv m_tree;
	}
}
