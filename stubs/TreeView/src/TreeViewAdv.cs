// Stand-in for the vendored TreeViewAdv control (third-party tree control, no registry serves it), written on plain
// WinForms: shows an ITreeModel as owner-drawn rows (indent, +/- glyph, then its node controls), expands and
// collapses, selects one row or, in Multiple mode, ranges and sets through the input states, scrolls with its own
// scroll bars and finds the view node of a model path. Model changes are taken in lazily: the view nodes are matched
// to the model again on the next read or paint.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Veltelio.Postprocessor.Controls.TreeView.NodeControls;

namespace Veltelio.Postprocessor.Controls.TreeView
{
	public class TreeViewAdv : Control
	{
		#region Construction
		public TreeViewAdv()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
			m_root = new TreeNodeAdv(this, null);
			m_vScrollBar = new VScrollBar();
			m_hScrollBar = new HScrollBar();
			m_vScrollBar.Visible = false;
			m_hScrollBar.Visible = false;
			m_vScrollBar.ValueChanged += (sender, args) => Invalidate();
			m_hScrollBar.ValueChanged += (sender, args) => Invalidate();
			Controls.Add(m_vScrollBar);
			Controls.Add(m_hScrollBar);
		}
		#endregion Construction

		#region Model
		public ITreeModel Model
		{
			get { return m_model; }
			set
			{
				if (m_model == value)
				{
					return;
				}
				if (m_model != null)
				{
					m_model.StructureChanged -= OnModelStructureChanged;
					m_model.NodesChanged -= OnModelNodesChanged;
				}
				m_model = value;
				if (m_model != null)
				{
					m_model.StructureChanged += OnModelStructureChanged;
					m_model.NodesChanged += OnModelNodesChanged;
				}
				m_root = new TreeNodeAdv(this, null);
				m_selection.Clear();
				m_currentNode = null;
				m_selectionStart = -1;
				m_synchronised = false;
				RowsChanged();
			}
		}

		/// <summary>The hidden root; its children are the model's top-level nodes.</summary>
		public TreeNodeAdv Root
		{
			get
			{
				EnsureSynchronised();
				return m_root;
			}
		}

		/// <summary>Every node under the root, depth first, expanded or not.</summary>
		public IEnumerable<TreeNodeAdv> AllNodes
		{
			get
			{
				EnsureSynchronised();
				return Descendants(m_root);
			}
		}

		/// <summary>The nodes shown, top to bottom (nodes under a collapsed node are not rows).</summary>
		public List<TreeNodeAdv> RowMap
		{
			get
			{
				EnsureRows();
				return m_rowMap;
			}
		}

		/// <summary>The view node of a model path (the root for the empty path), or null when the model has no such node.</summary>
		public TreeNodeAdv FindNode(TreePath a_path)
		{
			EnsureSynchronised();
			TreeNodeAdv l_node = m_root;
			foreach (object l_tag in a_path.FullPath)
			{
				l_node = l_node.m_children.FirstOrDefault(o => Equals(o.Tag, l_tag));
				if (l_node == null)
				{
					return null;
				}
			}
			return l_node;
		}

		/// <summary>Stops drawing until EndUpdate (the model may change meanwhile, also from another thread while detached).</summary>
		public void BeginUpdate()
		{
			m_suspendUpdate = true;
		}

		public void EndUpdate()
		{
			m_suspendUpdate = false;
			RowsChanged();
		}
		#endregion Model

		#region Selection
		public TreeSelectionMode SelectionMode { get; set; }

		/// <summary>The first selected node; setting one selects only it, expands its parents and scrolls to it; null clears the selection.</summary>
		public TreeNodeAdv SelectedNode
		{
			get
			{
				EnsureSynchronised();
				return m_selection.Count > 0 ? m_selection[0] : null;
			}
			set
			{
				if (value == null)
				{
					foreach (TreeNodeAdv l_node in m_selection.ToArray())
					{
						l_node.IsSelected = false;
					}
					return;
				}
				EnsureVisible(value);
				SelectOnly(value);
			}
		}

		/// <summary>The selected nodes in the order they were selected.</summary>
		public ReadOnlyCollection<TreeNodeAdv> SelectedNodes
		{
			get
			{
				EnsureSynchronised();
				return m_selection.AsReadOnly();
			}
		}

		/// <summary>The node with the keyboard focus: where the last click or key move went.</summary>
		public TreeNodeAdv CurrentNode
		{
			get
			{
				EnsureSynchronised();
				return m_currentNode;
			}
		}

		/// <summary>The row a Shift range starts from (set by a plain click or move); -1 when none.</summary>
		public int SelectionStart
		{
			get { return m_selectionStart; }
			set { m_selectionStart = value; }
		}

		/// <summary>How mouse presses and keys act now; ChangeInput swaps it as modifiers change.</summary>
		public InputState Input
		{
			get
			{
				if (m_input == null)
				{
					m_input = new NormalInputState(this);
				}
				return m_input;
			}
			set { m_input = value; }
		}

		/// <summary>Picks the input state for the modifiers held: Shift, then Ctrl (Multiple mode only), else normal.</summary>
		public virtual void ChangeInput()
		{
			bool l_multiple = SelectionMode == TreeSelectionMode.Multiple;
			Type l_wanted = typeof(NormalInputState);
			if (l_multiple && (ModifierKeys & Keys.Shift) == Keys.Shift)
			{
				l_wanted = typeof(InputWithShift);
			}
			else if (l_multiple && (ModifierKeys & Keys.Control) == Keys.Control)
			{
				l_wanted = typeof(InputWithControl);
			}
			if (Input.GetType() != l_wanted)
			{
				Input = (InputState)Activator.CreateInstance(l_wanted, this);
			}
		}

		internal void SelectOnly(TreeNodeAdv a_node)
		{
			SetCurrentNode(a_node);
			m_selectionStart = a_node.Row;
			foreach (TreeNodeAdv l_node in m_selection.ToArray())
			{
				if (l_node != a_node)
				{
					l_node.IsSelected = false;
				}
			}
			a_node.IsSelected = true;
		}

		internal void SelectRange(TreeNodeAdv a_node)
		{
			List<TreeNodeAdv> l_rows = RowMap;
			int l_end = a_node.Row;
			int l_start = m_selectionStart >= 0 && m_selectionStart < l_rows.Count ? m_selectionStart : l_end;
			int l_from = Math.Min(l_start, l_end);
			int l_to = Math.Max(l_start, l_end);
			SetCurrentNode(a_node);
			foreach (TreeNodeAdv l_node in m_selection.ToArray())
			{
				if (l_node.m_row < l_from || l_node.m_row > l_to)
				{
					l_node.IsSelected = false;
				}
			}
			for (int l_row = l_from; l_row <= l_to; l_row++)
			{
				l_rows[l_row].IsSelected = true;
			}
		}

		internal void SetCurrentNode(TreeNodeAdv a_node)
		{
			m_currentNode = a_node;
			Invalidate();
		}

		internal void OnNodeSelectedChanged(TreeNodeAdv a_node)
		{
			if (a_node.m_selected)
			{
				m_selection.Add(a_node);
			}
			else
			{
				m_selection.Remove(a_node);
			}
			Invalidate();
			OnSelectionChanged(a_node);
		}

		internal void OnExpandedChanged(TreeNodeAdv a_node)
		{
			OnNodeExpandedChanged(a_node);
		}

		/// <summary>Called after a node's IsSelected changed.</summary>
		protected virtual void OnSelectionChanged(TreeNodeAdv a_node)
		{
		}

		/// <summary>Called after a node's IsExpanded changed.</summary>
		protected virtual void OnNodeExpandedChanged(TreeNodeAdv a_node)
		{
		}
		#endregion Selection

		#region Appearance
		public Collection<NodeControl> NodeControls
		{
			get { return m_nodeControls; }
		}

		public bool FullRowSelect { get; set; }

		/// <summary>Colour of the +/- glyphs.</summary>
		public Color LineColor { get; set; } = SystemColors.ControlDark;

		public Color DragDropMarkColor { get; set; } = Color.Black;

		/// <summary>Selected rows keep the highlight colour while the tree has no focus.</summary>
		public bool AlwaysActiveSelection { get; set; }

		public int FirstVisibleRow
		{
			get { return m_vScrollBar.Value; }
			set
			{
				EnsureRows();
				m_vScrollBar.Value = Math.Max(m_vScrollBar.Minimum, Math.Min(value, m_vScrollBar.Maximum));
			}
		}

		public event EventHandler<TreeNodeAdvMouseEventArgs> NodeMouseDoubleClick;

		/// <summary>Expands the node's parents and scrolls it into view.</summary>
		internal void EnsureVisible(TreeNodeAdv a_node)
		{
			for (TreeNodeAdv l_parent = a_node.Parent; l_parent != null && l_parent != m_root; l_parent = l_parent.Parent)
			{
				l_parent.IsExpanded = true;
			}
			ScrollTo(a_node);
		}

		/// <summary>Scrolls just enough to show the node's row.</summary>
		protected virtual void ScrollTo(TreeNodeAdv a_node)
		{
			int l_row = a_node.Row;
			if (l_row < 0)
			{
				return;
			}
			if (l_row < FirstVisibleRow)
			{
				FirstVisibleRow = l_row;
			}
			else if (l_row >= FirstVisibleRow + VisibleRowCount)
			{
				FirstVisibleRow = l_row - VisibleRowCount + 1;
			}
		}

		/// <summary>Called before each row is drawn, with the row's bounds.</summary>
		protected virtual void OnBeforeNodeDraw(TreeNodeAdvDrawEventArgs a_args)
		{
		}

		internal int RowHeight
		{
			get { return Math.Max(Font.Height + 2, 18); }
		}

		internal int VisibleRowCount
		{
			get { return Math.Max(1, DisplayHeight / RowHeight); }
		}

		private int DisplayHeight
		{
			get { return ClientSize.Height - (m_hScrollBar.Visible ? m_hScrollBar.Height : 0); }
		}

		private int DisplayWidth
		{
			get { return ClientSize.Width - (m_vScrollBar.Visible ? m_vScrollBar.Width : 0); }
		}
		#endregion Appearance

		#region Synchronising with the model
		private void OnModelStructureChanged(object a_sender, TreePathEventArgs a_args)
		{
			m_synchronised = false;
			RowsChanged();
		}

		private void OnModelNodesChanged(object a_sender, TreePathEventArgs a_args)
		{
			RowsChanged();
		}

		internal void RowsChanged()
		{
			m_rowsValid = false;
			if (!m_suspendUpdate)
			{
				Invalidate();
			}
		}

		/// <summary>Matches the view nodes to the model's children again, keeping the view node (and its selection) of every model object still there.</summary>
		internal void EnsureSynchronised()
		{
			if (m_synchronised)
			{
				return;
			}
			m_synchronised = true;
			m_rowsValid = false;
			Synchronise(m_root, new List<object>());
		}

		private void Synchronise(TreeNodeAdv a_node, List<object> a_path)
		{
			Dictionary<object, TreeNodeAdv> l_old = new Dictionary<object, TreeNodeAdv>();
			foreach (TreeNodeAdv l_child in a_node.m_children)
			{
				l_old[l_child.Tag] = l_child;
			}
			List<TreeNodeAdv> l_children = new List<TreeNodeAdv>();
			IEnumerable l_tags = m_model == null ? new object[0] : m_model.GetChildren(new TreePath(a_path.ToArray()));
			foreach (object l_tag in l_tags)
			{
				TreeNodeAdv l_child;
				if (l_old.TryGetValue(l_tag, out l_child))
				{
					l_old.Remove(l_tag);
				}
				else
				{
					l_child = new TreeNodeAdv(this, l_tag);
					l_child.m_parent = a_node;
				}
				l_children.Add(l_child);
			}
			foreach (TreeNodeAdv l_gone in l_old.Values)
			{
				Forget(l_gone);
			}
			a_node.m_children = l_children;
			foreach (TreeNodeAdv l_child in l_children)
			{
				a_path.Add(l_child.Tag);
				Synchronise(l_child, a_path);
				a_path.RemoveAt(a_path.Count - 1);
			}
		}

		/// <summary>A node left the model: it is no longer selected or current (no events: it is gone).</summary>
		private void Forget(TreeNodeAdv a_node)
		{
			if (a_node.m_selected)
			{
				a_node.m_selected = false;
				m_selection.Remove(a_node);
			}
			if (m_currentNode == a_node)
			{
				m_currentNode = null;
			}
			foreach (TreeNodeAdv l_child in a_node.m_children)
			{
				Forget(l_child);
			}
		}

		internal void EnsureRows()
		{
			EnsureSynchronised();
			if (m_rowsValid)
			{
				return;
			}
			m_rowsValid = true;
			List<TreeNodeAdv> l_rows = new List<TreeNodeAdv>();
			AddRows(m_root, true, l_rows);
			m_rowMap = l_rows;
			UpdateScrollBars();
		}

		private static void AddRows(TreeNodeAdv a_node, bool a_visible, List<TreeNodeAdv> a_rows)
		{
			foreach (TreeNodeAdv l_child in a_node.m_children)
			{
				l_child.m_row = a_visible ? a_rows.Count : -1;
				if (a_visible)
				{
					a_rows.Add(l_child);
				}
				AddRows(l_child, a_visible && l_child.IsExpanded, a_rows);
			}
		}

		private static IEnumerable<TreeNodeAdv> Descendants(TreeNodeAdv a_node)
		{
			foreach (TreeNodeAdv l_child in a_node.m_children)
			{
				yield return l_child;
				foreach (TreeNodeAdv l_node in Descendants(l_child))
				{
					yield return l_node;
				}
			}
		}
		#endregion Synchronising with the model

		#region Scrolling
		private void UpdateScrollBars()
		{
			int l_rowHeight = RowHeight;
			int l_contentWidth = 0;
			if (IsHandleCreated)
			{
				using (Graphics l_graphics = CreateGraphics())
				{
					foreach (TreeNodeAdv l_node in m_rowMap)
					{
						l_contentWidth = Math.Max(l_contentWidth, l_node.Level * Indent + ControlsWidth(l_node, l_graphics));
					}
				}
			}
			Size l_client = ClientSize;
			bool l_vertical = m_rowMap.Count * l_rowHeight > l_client.Height;
			bool l_horizontal = l_contentWidth > l_client.Width - (l_vertical ? m_vScrollBar.Width : 0);
			if (l_horizontal && !l_vertical)
			{
				l_vertical = m_rowMap.Count * l_rowHeight > l_client.Height - m_hScrollBar.Height;
			}
			int l_width = Math.Max(0, l_client.Width - (l_vertical ? m_vScrollBar.Width : 0));
			int l_height = Math.Max(0, l_client.Height - (l_horizontal ? m_hScrollBar.Height : 0));
			int l_visibleRows = Math.Max(1, l_height / l_rowHeight);

			m_vScrollBar.SetBounds(l_client.Width - m_vScrollBar.Width, 0, m_vScrollBar.Width, l_height);
			int l_lastFirstRow = Math.Max(0, m_rowMap.Count - l_visibleRows);
			if (m_vScrollBar.Value > l_lastFirstRow)
			{
				m_vScrollBar.Value = l_lastFirstRow;
			}
			m_vScrollBar.Maximum = Math.Max(0, m_rowMap.Count - 1);
			m_vScrollBar.LargeChange = l_visibleRows;
			m_vScrollBar.Visible = l_vertical;

			m_hScrollBar.SetBounds(0, l_client.Height - m_hScrollBar.Height, l_width, m_hScrollBar.Height);
			int l_lastOffset = Math.Max(0, l_contentWidth - l_width);
			if (m_hScrollBar.Value > l_lastOffset)
			{
				m_hScrollBar.Value = l_lastOffset;
			}
			m_hScrollBar.Maximum = Math.Max(0, l_contentWidth - 1);
			m_hScrollBar.LargeChange = Math.Max(1, l_width);
			m_hScrollBar.Visible = l_horizontal;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (m_vScrollBar == null)
			{
				// Control's constructor sizes the control before the scroll bars exist.
				return;
			}
			m_rowsValid = false;
			EnsureRows();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			int l_last = Math.Max(0, RowMap.Count - VisibleRowCount);
			FirstVisibleRow = Math.Max(0, Math.Min(l_last, FirstVisibleRow - e.Delta / 120 * SystemInformation.MouseWheelScrollLines));
		}
		#endregion Scrolling

		#region Drawing
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_suspendUpdate)
			{
				return;
			}
			EnsureRows();
			int l_rowHeight = RowHeight;
			int l_width = DisplayWidth;
			int l_height = DisplayHeight;
			e.Graphics.SetClip(new Rectangle(0, 0, l_width, l_height));
			for (int l_row = FirstVisibleRow, l_y = 0; l_row < m_rowMap.Count && l_y < l_height; l_row++, l_y += l_rowHeight)
			{
				DrawRow(e.Graphics, m_rowMap[l_row], new Rectangle(0, l_y, l_width, l_rowHeight));
			}
		}

		private void DrawRow(Graphics a_graphics, TreeNodeAdv a_node, Rectangle a_bounds)
		{
			OnBeforeNodeDraw(new TreeNodeAdvDrawEventArgs(a_node, a_graphics, a_bounds));
			int l_x = (a_node.Level - 1) * Indent - m_hScrollBar.Value;
			if (a_node.HasChildren)
			{
				DrawGlyph(a_graphics, new Rectangle(l_x, a_bounds.Y, Indent, a_bounds.Height), a_node.IsExpanded);
			}
			l_x += Indent;
			Rectangle l_content = new Rectangle(l_x, a_bounds.Y, ControlsWidth(a_node, a_graphics), a_bounds.Height);
			Color l_foreColor = ForeColor;
			bool l_active = Focused || AlwaysActiveSelection;
			if (a_node.IsSelected)
			{
				using (Brush l_brush = new SolidBrush(l_active ? SystemColors.Highlight : SystemColors.Control))
				{
					a_graphics.FillRectangle(l_brush, FullRowSelect ? a_bounds : l_content);
				}
				l_foreColor = l_active ? SystemColors.HighlightText : SystemColors.ControlText;
			}
			foreach (NodeControl l_control in m_nodeControls)
			{
				int l_width = l_control.MeasureWidth(a_node, a_graphics, Font);
				l_control.Draw(a_node, a_graphics, new Rectangle(l_x, a_bounds.Y, l_width, a_bounds.Height), Font, l_foreColor);
				l_x += l_width;
			}
			if (a_node == m_currentNode && Focused)
			{
				ControlPaint.DrawFocusRectangle(a_graphics, FullRowSelect ? a_bounds : l_content);
			}
		}

		private void DrawGlyph(Graphics a_graphics, Rectangle a_cell, bool a_expanded)
		{
			Rectangle l_box = new Rectangle(a_cell.X + (a_cell.Width - 9) / 2, a_cell.Y + (a_cell.Height - 9) / 2, 8, 8);
			using (Pen l_pen = new Pen(LineColor))
			{
				a_graphics.FillRectangle(SystemBrushes.Window, l_box);
				a_graphics.DrawRectangle(l_pen, l_box);
			}
			int l_middleY = l_box.Y + 4;
			int l_middleX = l_box.X + 4;
			a_graphics.DrawLine(SystemPens.ControlText, l_box.X + 2, l_middleY, l_box.Right - 2, l_middleY);
			if (!a_expanded)
			{
				a_graphics.DrawLine(SystemPens.ControlText, l_middleX, l_box.Y + 2, l_middleX, l_box.Bottom - 2);
			}
		}

		private int ControlsWidth(TreeNodeAdv a_node, Graphics a_graphics)
		{
			int l_width = 0;
			foreach (NodeControl l_control in m_nodeControls)
			{
				l_width += l_control.MeasureWidth(a_node, a_graphics, Font);
			}
			return l_width;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}
		#endregion Drawing

		#region Mouse and keys
		/// <summary>The node in the row at the point (null below the last row) and whether the point is on its glyph.</summary>
		internal TreeNodeAdvMouseEventArgs HitTest(MouseEventArgs a_args)
		{
			EnsureRows();
			TreeNodeAdv l_node = null;
			bool l_onGlyph = false;
			if (a_args.Y >= 0 && a_args.Y < DisplayHeight && a_args.X < DisplayWidth)
			{
				int l_row = FirstVisibleRow + a_args.Y / RowHeight;
				if (l_row < m_rowMap.Count)
				{
					l_node = m_rowMap[l_row];
					int l_x = a_args.X + m_hScrollBar.Value - (l_node.Level - 1) * Indent;
					l_onGlyph = l_node.HasChildren && l_x >= 0 && l_x < Indent;
				}
			}
			return new TreeNodeAdvMouseEventArgs(a_args, l_node, l_onGlyph);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (!Focused)
			{
				Focus();
			}
			base.OnMouseDown(e);
			ChangeInput();
			Input.MouseDown(HitTest(e));
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			TreeNodeAdvMouseEventArgs l_args = HitTest(e);
			if (l_args.Node != null && !l_args.IsOnGlyph && NodeMouseDoubleClick != null)
			{
				NodeMouseDoubleClick(this, l_args);
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.PageUp:
				case Keys.PageDown:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			ChangeInput();
			if (!e.Handled)
			{
				Input.KeyDown(e);
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			ChangeInput();
		}
		#endregion Mouse and keys

		#region Data
		private const int Indent = 16;

		protected readonly VScrollBar m_vScrollBar;
		protected readonly HScrollBar m_hScrollBar;

		private ITreeModel m_model;
		private TreeNodeAdv m_root;
		private List<TreeNodeAdv> m_rowMap = new List<TreeNodeAdv>();
		private readonly List<TreeNodeAdv> m_selection = new List<TreeNodeAdv>();
		private readonly Collection<NodeControl> m_nodeControls = new Collection<NodeControl>();
		private TreeNodeAdv m_currentNode;
		private int m_selectionStart = -1;
		private InputState m_input;
		private bool m_synchronised = true;
		private bool m_rowsValid;
		private volatile bool m_suspendUpdate;
		#endregion Data
	}
}
