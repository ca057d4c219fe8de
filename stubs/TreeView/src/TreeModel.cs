// Stand-in for the vendored TreeViewAdv's TreeModel (third-party tree control, no registry serves it): a tree of Node
// objects under a hidden root; tells its views when nodes change and gives the path of a node.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.TreeView
{
	public class TreeModel : ITreeModel
	{
		public TreeModel()
		{
			m_root = new Node();
			m_root.m_model = this;
		}

		public Node Root
		{
			get { return m_root; }
		}

		public Node.NodeCollection Nodes
		{
			get { return m_root.Nodes; }
		}

		/// <summary>The path from the top level to the node; empty for null, the root or a node of another model.</summary>
		public TreePath GetPath(Node a_node)
		{
			if (a_node == null || a_node.Model != this)
			{
				return TreePath.Empty;
			}
			List<object> l_path = new List<object>();
			for (Node l_node = a_node; l_node != m_root; l_node = l_node.Parent)
			{
				l_path.Insert(0, l_node);
			}
			return new TreePath(l_path.ToArray());
		}

		public IEnumerable GetChildren(TreePath a_path)
		{
			Node l_node = a_path.IsEmpty() ? m_root : a_path.LastNode as Node;
			return l_node == null ? (IEnumerable)new Node[0] : l_node.Nodes;
		}

		public event EventHandler<TreePathEventArgs> NodesChanged;

		public event EventHandler<TreePathEventArgs> StructureChanged;

		internal void OnNodesChanged(Node a_node)
		{
			if (NodesChanged != null)
			{
				NodesChanged(this, new TreePathEventArgs(GetPath(a_node)));
			}
		}

		internal void OnStructureChanged(Node a_node)
		{
			if (StructureChanged != null)
			{
				StructureChanged(this, new TreePathEventArgs(GetPath(a_node)));
			}
		}

		private readonly Node m_root;
	}
}
