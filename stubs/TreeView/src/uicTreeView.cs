using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.TreeView
{
	/// <summary>
	/// The product's tree view: TreeViewAdv with its scroll bars exposed (two trees scroll together through them),
	/// one event per node whose selection or expanded state changes, an event before each row is drawn, a switch
	/// for dragging the selected nodes out and a lock on automatic scrolling.
	/// </summary>
	public class uicTreeView : TreeViewAdv
	{
		public event EventHandler<uicTreeViewEventArgs> SelectionChanged;
		public event EventHandler<uicTreeViewEventArgs> Expanded;
		public event EventHandler<uicTreeViewEventArgs> Collapsed;
		public event EventHandler<TreeNodeAdvDrawEventArgs> BeforeItemDraw;

		public VScrollBar VScrollBar
		{
			get { return m_vScrollBar; }
		}

		public HScrollBar HScrollBar
		{
			get { return m_hScrollBar; }
		}

		/// <summary>The first row shown.</summary>
		public int VScrollValue
		{
			get { return FirstVisibleRow; }
			set { FirstVisibleRow = value; }
		}

		/// <summary>Dragging selected rows starts a drag-and-drop of their model nodes.</summary>
		public bool EnableDragging { get; set; } = true;

		/// <summary>While true, selecting a node does not scroll the tree to it.</summary>
		public bool LockedScrollTo { get; set; }

		/// <summary>Makes the node current, expanding its parents and scrolling to it, without changing the selection.</summary>
		public void ManualSetCurrentNode(TreeNodeAdv a_node)
		{
			SetCurrentNode(a_node);
			if (a_node != null)
			{
				EnsureVisible(a_node);
			}
		}

		protected override void OnSelectionChanged(TreeNodeAdv a_node)
		{
			if (SelectionChanged != null)
			{
				SelectionChanged(this, new uicTreeViewEventArgs(a_node));
			}
		}

		protected override void OnNodeExpandedChanged(TreeNodeAdv a_node)
		{
			EventHandler<uicTreeViewEventArgs> l_handler = a_node.IsExpanded ? Expanded : Collapsed;
			if (l_handler != null)
			{
				l_handler(this, new uicTreeViewEventArgs(a_node));
			}
		}

		protected override void OnBeforeNodeDraw(TreeNodeAdvDrawEventArgs a_args)
		{
			if (BeforeItemDraw != null)
			{
				BeforeItemDraw(this, a_args);
			}
		}

		protected override void ScrollTo(TreeNodeAdv a_node)
		{
			if (!LockedScrollTo)
			{
				base.ScrollTo(a_node);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			m_dragStart = e.Button == MouseButtons.Left ? e.Location : (Point?)null;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!EnableDragging || m_dragStart == null || e.Button != MouseButtons.Left || SelectedNodes.Count == 0)
			{
				return;
			}
			Size l_dragSize = SystemInformation.DragSize;
			if (Math.Abs(e.X - m_dragStart.Value.X) <= l_dragSize.Width && Math.Abs(e.Y - m_dragStart.Value.Y) <= l_dragSize.Height)
			{
				return;
			}
			m_dragStart = null;
			DoDragDrop(SelectedNodes.Select(o => o.Tag).ToArray(), DragDropEffects.Copy | DragDropEffects.Move);
		}

		private Point? m_dragStart;
	}
}
