// Stand-in for the vendored TreeViewAdv's Node (third-party tree control, no registry serves it): one node of a
// TreeModel with its text, icon, font style and expanded state; every change tells the model, which tells the views.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace Veltelio.Postprocessor.Controls.TreeView
{
	public class Node
	{
		public Node()
		{
			m_nodes = new NodeCollection(this);
		}

		public Node(string a_text)
			: this()
		{
			m_text = a_text;
		}

		public string Text
		{
			get { return m_text; }
			set
			{
				m_text = value;
				NotifyChanged();
			}
		}

		public object Tag { get; set; }

		public Node Parent
		{
			get { return m_parent; }
		}

		public NodeCollection Nodes
		{
			get { return m_nodes; }
		}

		public virtual bool Expanded
		{
			get { return m_expanded; }
			set
			{
				if (m_expanded == value)
				{
					return;
				}
				m_expanded = value;
				NotifyChanged();
			}
		}

		/// <summary>Set by the owner for a node that stands for nothing (a placeholder).</summary>
		public virtual bool IsEmpty { get; set; }

		public Image NodeIcon
		{
			get { return m_nodeIcon; }
			set
			{
				m_nodeIcon = value;
				NotifyChanged();
			}
		}

		public FontStyle CustomFontStyle
		{
			get { return m_customFontStyle; }
			set
			{
				m_customFontStyle = value;
				NotifyChanged();
			}
		}

		/// <summary>Keeps the node ahead of its sorted siblings.</summary>
		public bool AlwaysOnTop { get; set; }

		/// <summary>Every node below this one, depth first.</summary>
		public IEnumerable<Node> AllNodes
		{
			get
			{
				foreach (Node l_child in m_nodes)
				{
					yield return l_child;
					foreach (Node l_node in l_child.AllNodes)
					{
						yield return l_node;
					}
				}
			}
		}

		internal TreeModel Model
		{
			get
			{
				Node l_top = this;
				while (l_top.m_parent != null)
				{
					l_top = l_top.m_parent;
				}
				return l_top.m_model;
			}
		}

		internal TreeModel m_model;

		private void NotifyChanged()
		{
			TreeModel l_model = Model;
			if (l_model != null)
			{
				l_model.OnNodesChanged(this);
			}
		}

		private void NotifyStructureChanged()
		{
			TreeModel l_model = Model;
			if (l_model != null)
			{
				l_model.OnStructureChanged(this);
			}
		}

		/// <summary>Children of a node; keeps their Parent and, once Sorted, their order.</summary>
		public class NodeCollection : Collection<Node>
		{
			internal NodeCollection(Node a_owner)
			{
				m_owner = a_owner;
			}

			/// <summary>Setting true sorts now (AlwaysOnTop nodes first, then by text) and keeps later additions in place.</summary>
			public bool Sorted
			{
				get { return m_sorted; }
				set
				{
					m_sorted = value;
					if (!value)
					{
						return;
					}
					List<Node> l_sorted = Items.OrderBy(o => o, Comparer<Node>.Create(CompareNodes)).ToList();
					Items.Clear();
					foreach (Node l_node in l_sorted)
					{
						Items.Add(l_node);
					}
					m_owner.NotifyStructureChanged();
				}
			}

			protected override void InsertItem(int a_index, Node a_item)
			{
				if (a_item.m_parent != null)
				{
					a_item.m_parent.Nodes.Remove(a_item);
				}
				if (m_sorted)
				{
					a_index = 0;
					while (a_index < Count && CompareNodes(this[a_index], a_item) <= 0)
					{
						a_index++;
					}
				}
				a_item.m_parent = m_owner;
				base.InsertItem(a_index, a_item);
				m_owner.NotifyStructureChanged();
			}

			protected override void RemoveItem(int a_index)
			{
				this[a_index].m_parent = null;
				base.RemoveItem(a_index);
				m_owner.NotifyStructureChanged();
			}

			protected override void SetItem(int a_index, Node a_item)
			{
				this[a_index].m_parent = null;
				a_item.m_parent = m_owner;
				base.SetItem(a_index, a_item);
				m_owner.NotifyStructureChanged();
			}

			protected override void ClearItems()
			{
				foreach (Node l_node in this)
				{
					l_node.m_parent = null;
				}
				base.ClearItems();
				m_owner.NotifyStructureChanged();
			}

			private static int CompareNodes(Node a_first, Node a_second)
			{
				if (a_first.AlwaysOnTop != a_second.AlwaysOnTop)
				{
					return a_first.AlwaysOnTop ? -1 : 1;
				}
				return string.Compare(a_first.Text, a_second.Text, StringComparison.CurrentCulture);
			}

			private readonly Node m_owner;
			private bool m_sorted;
		}

		private readonly NodeCollection m_nodes;
		private Node m_parent;
		private string m_text;
		private bool m_expanded;
		private Image m_nodeIcon;
		private FontStyle m_customFontStyle;
	}
}
