// Stand-in for the vendored TreeViewAdv's TreeNodeAdv (third-party tree control, no registry serves it): the view's
// node for one model object (Tag); holds its children, its row on screen and its selected/expanded state.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Veltelio.Postprocessor.Controls.TreeView
{
	public class TreeNodeAdv
	{
		internal TreeNodeAdv(TreeViewAdv a_tree, object a_tag)
		{
			m_tree = a_tree;
			Tag = a_tag;
			m_children = new List<TreeNodeAdv>();
			m_row = -1;
		}

		/// <summary>The model object shown by this node (a Node for a TreeModel); null for the root.</summary>
		public object Tag { get; private set; }

		internal TreeViewAdv Tree
		{
			get { return m_tree; }
		}

		public TreeNodeAdv Parent
		{
			get { return m_parent; }
		}

		public ReadOnlyCollection<TreeNodeAdv> Children
		{
			get
			{
				m_tree.EnsureSynchronised();
				return m_children.AsReadOnly();
			}
		}

		/// <summary>Index in the tree's RowMap, or -1 while a collapsed ancestor hides the node.</summary>
		public int Row
		{
			get
			{
				m_tree.EnsureRows();
				return m_row;
			}
		}

		/// <summary>Depth below the root: top-level nodes are 1.</summary>
		internal int Level
		{
			get { return m_parent == null ? 0 : m_parent.Level + 1; }
		}

		/// <summary>For a model Node the state is the Node's Expanded; a change raises the view's expand/collapse hook.</summary>
		public bool IsExpanded
		{
			get
			{
				Node l_node = Tag as Node;
				return l_node != null ? l_node.Expanded : m_expanded;
			}
			set
			{
				bool l_old = IsExpanded;
				Node l_node = Tag as Node;
				if (l_node != null)
				{
					l_node.Expanded = value;
				}
				else
				{
					m_expanded = value;
				}
				m_tree.RowsChanged();
				if (l_old != IsExpanded)
				{
					m_tree.OnExpandedChanged(this);
				}
			}
		}

		public bool IsSelected
		{
			get { return m_selected; }
			set
			{
				if (m_selected == value)
				{
					return;
				}
				m_selected = value;
				m_tree.OnNodeSelectedChanged(this);
			}
		}

		/// <summary>True when the model has children under this node (the +/- glyph shows).</summary>
		internal bool HasChildren
		{
			get { return m_children.Count > 0; }
		}

		internal TreeNodeAdv m_parent;
		internal List<TreeNodeAdv> m_children;
		internal int m_row;
		internal bool m_selected;

		private readonly TreeViewAdv m_tree;
		private bool m_expanded;
	}
}
