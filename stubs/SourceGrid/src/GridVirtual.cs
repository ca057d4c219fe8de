// Stand-in for SourceGrid's GridVirtual (vendored grid library, no registry serves it): an owner-drawn Panel. Fixed
// rows and columns stay at the top and left; the other rows and columns scroll by whole rows and columns (the scroll
// bars' values count them). A paint draws each cell once through its view (PaintCell), then the decorators. Mouse and
// keys go to the controllers of the cell and of the grid (Controller); the Selection keeps the active position and the
// selected cells.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevAge.Drawing;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Editors;
using Veltelio.Postprocessor.Controls.SourceGrid.Decorators;
using Veltelio.Postprocessor.Controls.SourceGrid.Selection;

namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	/// <summary>
	/// In this stub the grid derives from Panel and adds its own horizontal and vertical scroll
	/// bars as child controls, which it sizes and places itself. SourceGrid's GridVirtual instead
	/// derives from CustomScrollControl, a UserControl that owns the scroll bars.
	/// </summary>
	public abstract class GridVirtual : Panel
	{
		private readonly RowsBase m_rows;
		private readonly ColumnsBase m_columns;
		private readonly List<DecoratorBase> m_decorators = new List<DecoratorBase>();
		private readonly ControllerContainer m_controller = new ControllerContainer();
		private readonly HScrollBar m_hScrollBar = new HScrollBar();
		private readonly VScrollBar m_vScrollBar = new VScrollBar();
		private SelectionBase m_selection;
		private GridSelectionMode m_selectionMode = GridSelectionMode.Cell;
		private bool m_hScrollVisible;
		private bool m_vScrollVisible;
		private bool m_vScrollBarLeftAlign;
		private int m_fixedRows;
		private int m_fixedColumns;
		private int m_layoutSuspendCount;
		private bool m_layoutDirty;
		private Position m_mouseDownPosition = Position.Empty;
		private Position m_hoverPosition = Position.Empty;
		private ToolTip m_toolTip;
		private string m_toolTipText = string.Empty;

		protected GridVirtual()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			TabStop = true;
			DefaultHeight = 20;
			DefaultWidth = 50;
			MinimumWidth = 10;
			MinimumHeight = 10;
			NormalCursor = Cursors.Default;
			m_rows = CreateRowsObject();
			m_columns = CreateColumnsObject();
			m_hScrollBar.Visible = false;
			m_vScrollBar.Visible = false;
			m_hScrollBar.ValueChanged += ScrollBar_ValueChanged;
			m_vScrollBar.ValueChanged += ScrollBar_ValueChanged;
			Controls.Add(m_hScrollBar);
			Controls.Add(m_vScrollBar);
			m_controller.AddController(StandardBehavior.Default);
			m_controller.AddController(MouseSelection.Default);
			Selection = new CellSelection();
		}

		#region Rows, columns, cells
		public RowsBase Rows
		{
			get { return m_rows; }
		}

		public ColumnsBase Columns
		{
			get { return m_columns; }
		}

		protected virtual RowsBase CreateRowsObject()
		{
			return new RowsBase(this);
		}

		protected virtual ColumnsBase CreateColumnsObject()
		{
			return new ColumnsBase(this);
		}

		/// <summary>Height of new rows.</summary>
		public int DefaultHeight { get; set; }

		/// <summary>Width of new columns.</summary>
		public int DefaultWidth { get; set; }

		/// <summary>Narrowest width the column measuring gives.</summary>
		public int MinimumWidth { get; set; }

		public int MinimumHeight { get; set; }

		public int FixedRows
		{
			get { return m_fixedRows; }
			set { m_fixedRows = value; OnLayoutChanged(); }
		}

		public int FixedColumns
		{
			get { return m_fixedColumns; }
			set { m_fixedColumns = value; OnLayoutChanged(); }
		}

		public bool AutoStretchColumnsToFitWidth { get; set; }

		public CellOptimizeMode OptimizeMode { get; set; }

		public ICellVirtual GetCell(int a_row, int a_column)
		{
			if(a_row < 0 || a_column < 0 || a_row >= m_rows.Count || a_column >= m_columns.Count)
				return null;
			return GetCellVirtual(a_row, a_column);
		}

		public ICellVirtual GetCell(Position a_position)
		{
			return GetCell(a_position.Row, a_position.Column);
		}

		/// <summary>The cell at a position inside the grid's bounds (the spanning cell for covered positions).</summary>
		protected abstract ICellVirtual GetCellVirtual(int a_row, int a_column);

		/// <summary>All positions the cell at a_position covers (a single position without spans).</summary>
		public virtual Range PositionToCellRange(Position a_position)
		{
			return new Range(a_position, a_position);
		}

		internal virtual void OnRowsInserted(int a_index, int a_count)
		{
		}

		internal virtual void OnRowsRemoved(int a_index, List<RowInfo> a_rows)
		{
		}

		/// <summary>A selection that reached the removed rows is dropped with its active position.</summary>
		internal void RowsRemoved(int a_index, List<RowInfo> a_rows)
		{
			OnRowsRemoved(a_index, a_rows);
			Range l_removed = new Range(a_index, 0, int.MaxValue - 1, int.MaxValue - 1);
			if(l_removed.Contains(m_selection.ActivePosition) || m_selection.IntersectsWith(l_removed))
				m_selection.ResetSelection(false);
		}
		#endregion

		#region Selection, decorators, controllers
		public SelectionBase Selection
		{
			get { return m_selection; }
			set
			{
				if(value == null)
					throw new ArgumentNullException("value");
				if(m_selection != null)
					m_selection.UnBindToGrid();
				m_selection = value;
				m_selection.BindToGrid(this);
				Invalidate();
			}
		}

		/// <summary>Setting the mode puts a new selection of that kind in place.</summary>
		public GridSelectionMode SelectionMode
		{
			get { return m_selectionMode; }
			set
			{
				m_selectionMode = value;
				Selection = value == GridSelectionMode.Row ? (SelectionBase) new RowSelection() : new CellSelection();
			}
		}

		/// <summary>Drawn over the cells, in order.</summary>
		public List<DecoratorBase> Decorators
		{
			get { return m_decorators; }
		}

		/// <summary>Controllers of the whole grid; they get every event after the cell's own controllers.</summary>
		public ControllerContainer Controller
		{
			get { return m_controller; }
		}

		internal Position MouseDownPosition
		{
			get { return m_mouseDownPosition; }
		}
		#endregion

		#region Layout
		public Cursor NormalCursor { get; set; }

		public MouseScrollMode MouseScrollMode { get; set; }

		public string ToolTipText
		{
			get { return m_toolTipText; }
			set
			{
				m_toolTipText = value ?? string.Empty;
				if(m_toolTip == null && m_toolTipText.Length > 0)
					m_toolTip = new ToolTip();
				if(m_toolTip != null)
					m_toolTip.SetToolTip(this, m_toolTipText);
			}
		}

		public HScrollBar HScrollBar
		{
			get { return m_hScrollBar; }
		}

		public VScrollBar VScrollBar
		{
			get { return m_vScrollBar; }
		}

		public bool HScrollBarVisible
		{
			get { return m_hScrollVisible; }
		}

		public bool VScrollBarVisible
		{
			get { return m_vScrollVisible; }
		}

		/// <summary>Puts the vertical scroll bar at the left edge.</summary>
		public bool VScrollBarLeftAlign
		{
			get { return m_vScrollBarLeftAlign; }
			set { m_vScrollBarLeftAlign = value; LayoutScrollBars(); Invalidate(); }
		}

		/// <summary>Scrolled columns (X) and rows (Y).</summary>
		public Point CustomScrollPosition
		{
			get { return new Point(ScrollValue(false), ScrollValue(true)); }
			set
			{
				if(m_hScrollVisible)
					m_hScrollBar.Value = Math.Max(0, Math.Min(MaxScrollValue(m_hScrollBar), value.X));
				if(m_vScrollVisible)
					m_vScrollBar.Value = Math.Max(0, Math.Min(MaxScrollValue(m_vScrollBar), value.Y));
			}
		}

		/// <summary>The client area without the scroll bars.</summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle l_rect = ClientRectangle;
				if(m_vScrollVisible)
				{
					l_rect.Width -= m_vScrollBar.Width;
					if(m_vScrollBarLeftAlign)
						l_rect.X += m_vScrollBar.Width;
				}
				if(m_hScrollVisible)
					l_rect.Height -= m_hScrollBar.Height;
				return l_rect;
			}
		}

		public Rectangle GetFixedLeftArea()
		{
			Rectangle l_display = DisplayRectangle;
			return new Rectangle(l_display.Left, l_display.Top, Math.Min(FixedSize(false), l_display.Width), l_display.Height);
		}

		/// <summary>Rows on screen (with a height), fixed ones first if asked.</summary>
		public IEnumerable<int> GetVisibleRows(bool a_includeFixedRows)
		{
			return Visible(true, a_includeFixedRows);
		}

		public Position PositionAtPoint(Point a_point)
		{
			if(!DisplayRectangle.Contains(a_point))
				return Position.Empty;
			int l_row = IndexAt(true, a_point.Y);
			int l_column = IndexAt(false, a_point.X);
			if(l_row < 0 || l_column < 0)
				return Position.Empty;
			return new Position(l_row, l_column);
		}

		public Rectangle PositionToRectangle(Position a_position)
		{
			return RangeToRectangle(PositionToCellRange(a_position));
		}

		/// <summary>The part of the range on screen, in client coordinates; Rectangle.Empty if none of it shows.</summary>
		public Rectangle RangeToRectangle(Range a_range)
		{
			return RangeToRectangle(a_range, true);
		}

		public bool IsCellVisible(Position a_position, bool a_partial)
		{
			Range l_range = PositionToCellRange(a_position);
			Rectangle l_shown = RangeToRectangle(l_range, true);
			if(l_shown == Rectangle.Empty)
				return false;
			return a_partial || l_shown == RangeToRectangle(l_range, false);
		}

		/// <summary>Scrolls so that the cell at a_position shows.</summary>
		public void ShowCell(Position a_position)
		{
			if(a_position.IsEmpty())
				return;
			Range l_range = PositionToCellRange(a_position);
			ScrollIntoView(true, l_range.Start.Row, Math.Min(l_range.End.Row, m_rows.Count - 1));
			ScrollIntoView(false, l_range.Start.Column, Math.Min(l_range.End.Column, m_columns.Count - 1));
		}

		public void CustomScrollLineDown()
		{
			if(m_vScrollVisible)
				m_vScrollBar.Value = Math.Min(MaxScrollValue(m_vScrollBar), m_vScrollBar.Value + 1);
		}

		public void CustomScrollLineUp()
		{
			if(m_vScrollVisible)
				m_vScrollBar.Value = Math.Max(0, m_vScrollBar.Value - 1);
		}

		/// <summary>Shows the scroll bars the content needs and sets their ranges in rows and columns.</summary>
		public void RecalcCustomScrollBars()
		{
			m_layoutDirty = false;
			Rectangle l_client = ClientRectangle;
			int l_totalHeight = 0;
			for(int i = 0; i < m_rows.Count; i++)
				l_totalHeight += m_rows.GetHeight(i);
			int l_totalWidth = 0;
			for(int i = 0; i < m_columns.Count; i++)
				l_totalWidth += m_columns.GetWidth(i);
			bool l_showV = l_totalHeight > l_client.Height;
			bool l_showH = l_totalWidth > l_client.Width - (l_showV ? m_vScrollBar.Width : 0);
			if(l_showH && !l_showV)
				l_showV = l_totalHeight > l_client.Height - m_hScrollBar.Height;
			PrepareScrollBars(l_showH, l_showV);
			LayoutScrollBars();
			SetScrollRange(m_vScrollBar, Math.Max(0, m_rows.Count - m_fixedRows), FitAtEnd(true));
			SetScrollRange(m_hScrollBar, Math.Max(0, m_columns.Count - m_fixedColumns), FitAtEnd(false));
			Invalidate();
		}

		/// <summary>Shows or hides the scroll bars; a hidden bar goes back to 0.</summary>
		public virtual void PrepareScrollBars(bool showHScroll, bool showVScroll)
		{
			m_hScrollVisible = showHScroll;
			m_vScrollVisible = showVScroll;
			m_hScrollBar.Visible = showHScroll;
			m_vScrollBar.Visible = showVScroll;
			if(!showHScroll)
				m_hScrollBar.Value = 0;
			if(!showVScroll)
				m_vScrollBar.Value = 0;
		}

		/// <summary>Row, column or width changes land here; the scroll bars follow unless layout is suspended.</summary>
		internal void OnLayoutChanged()
		{
			m_layoutDirty = true;
			if(m_layoutSuspendCount == 0)
				RecalcCustomScrollBars();
			Invalidate();
		}

		internal void SuspendGridLayout()
		{
			m_layoutSuspendCount++;
		}

		internal void ResumeGridLayout()
		{
			if(m_layoutSuspendCount > 0)
				m_layoutSuspendCount--;
			if(m_layoutSuspendCount == 0 && m_layoutDirty)
				RecalcCustomScrollBars();
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if(AutoStretchColumnsToFitWidth)
				m_columns.StretchToFit();
			RecalcCustomScrollBars();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			LayoutScrollBars();
		}

		private void LayoutScrollBars()
		{
			Rectangle l_client = ClientRectangle;
			int l_vWidth = m_vScrollBar.Width;
			int l_hHeight = m_hScrollBar.Height;
			if(m_vScrollVisible)
				m_vScrollBar.Bounds = new Rectangle(m_vScrollBarLeftAlign ? l_client.Left : l_client.Right - l_vWidth, l_client.Top,
					l_vWidth, Math.Max(0, l_client.Height - (m_hScrollVisible ? l_hHeight : 0)));
			if(m_hScrollVisible)
				m_hScrollBar.Bounds = new Rectangle(l_client.Left + (m_vScrollVisible && m_vScrollBarLeftAlign ? l_vWidth : 0),
					l_client.Bottom - l_hHeight, Math.Max(0, l_client.Width - (m_vScrollVisible ? l_vWidth : 0)), l_hHeight);
		}

		private static int MaxScrollValue(ScrollBar a_bar)
		{
			return Math.Max(0, a_bar.Maximum - a_bar.LargeChange + 1);
		}

		private static void SetScrollRange(ScrollBar a_bar, int a_scrollCount, int a_fitAtEnd)
		{
			int l_page = Math.Max(1, a_fitAtEnd);
			int l_max = Math.Max(0, a_scrollCount - l_page);
			if(a_bar.Value > l_max)
				a_bar.Value = l_max;
			a_bar.Minimum = 0;
			a_bar.SmallChange = 1;
			a_bar.LargeChange = l_page;
			a_bar.Maximum = l_max + l_page - 1;
		}

		private void ScrollBar_ValueChanged(object sender, EventArgs e)
		{
			EndEditing(false);
			Invalidate();
		}

		private void ScrollIntoView(bool a_rows, int a_from, int a_to)
		{
			ScrollBar l_bar = a_rows ? (ScrollBar) m_vScrollBar : m_hScrollBar;
			int l_fixed = a_rows ? m_fixedRows : m_fixedColumns;
			if(a_from < l_fixed || a_to < a_from || !(a_rows ? m_vScrollVisible : m_hScrollVisible))
				return;
			int l_max = MaxScrollValue(l_bar);
			if(Offset(a_rows, a_from) < Origin(a_rows) + FixedSize(a_rows))
			{
				l_bar.Value = Math.Min(l_max, a_from - l_fixed);
				return;
			}
			while(l_bar.Value < l_max && l_bar.Value < a_from - l_fixed && Offset(a_rows, a_to) + Size(a_rows, a_to) > End(a_rows))
				l_bar.Value++;
		}
		#endregion

		#region Geometry along one axis (a_rows: rows/Y, else columns/X)
		private int Count(bool a_rows)
		{
			return a_rows ? m_rows.Count : m_columns.Count;
		}

		private int Size(bool a_rows, int a_index)
		{
			return a_rows ? m_rows.GetHeight(a_index) : m_columns.GetWidth(a_index);
		}

		private int FixedCount(bool a_rows)
		{
			return Math.Min(a_rows ? m_fixedRows : m_fixedColumns, Count(a_rows));
		}

		private int ScrollValue(bool a_rows)
		{
			if(a_rows)
				return m_vScrollVisible ? m_vScrollBar.Value : 0;
			return m_hScrollVisible ? m_hScrollBar.Value : 0;
		}

		private int FirstScrolled(bool a_rows)
		{
			return (a_rows ? m_fixedRows : m_fixedColumns) + ScrollValue(a_rows);
		}

		private int Origin(bool a_rows)
		{
			return a_rows ? DisplayRectangle.Top : DisplayRectangle.Left;
		}

		private int End(bool a_rows)
		{
			return a_rows ? DisplayRectangle.Bottom : DisplayRectangle.Right;
		}

		private int FixedSize(bool a_rows)
		{
			int l_size = 0;
			for(int i = 0; i < FixedCount(a_rows); i++)
				l_size += Size(a_rows, i);
			return l_size;
		}

		/// <summary>Client coordinate of the leading edge (rows scrolled away lie under the fixed ones).</summary>
		private int Offset(bool a_rows, int a_index)
		{
			int l_pos = Origin(a_rows);
			if(a_index < FixedCount(a_rows))
			{
				for(int i = 0; i < a_index; i++)
					l_pos += Size(a_rows, i);
				return l_pos;
			}
			l_pos += FixedSize(a_rows);
			int l_first = FirstScrolled(a_rows);
			if(a_index >= l_first)
				for(int i = l_first; i < a_index; i++)
					l_pos += Size(a_rows, i);
			else
				for(int i = a_index; i < l_first; i++)
					l_pos -= Size(a_rows, i);
			return l_pos;
		}

		private int IndexAt(bool a_rows, int a_coordinate)
		{
			int l_pos = Origin(a_rows);
			for(int i = 0; i < FixedCount(a_rows); i++)
			{
				int l_size = Size(a_rows, i);
				if(a_coordinate >= l_pos && a_coordinate < l_pos + l_size)
					return i;
				l_pos += l_size;
			}
			if(a_coordinate < l_pos)
				return -1;
			for(int i = FirstScrolled(a_rows); i < Count(a_rows) && l_pos < End(a_rows); i++)
			{
				int l_size = Size(a_rows, i);
				if(a_coordinate < l_pos + l_size)
					return i;
				l_pos += l_size;
			}
			return -1;
		}

		private List<int> Visible(bool a_rows, bool a_includeFixed, bool a_includeScrolled = true)
		{
			List<int> l_result = new List<int>();
			int l_pos = Origin(a_rows);
			for(int i = 0; i < FixedCount(a_rows); i++)
			{
				int l_size = Size(a_rows, i);
				if(a_includeFixed && l_size > 0)
					l_result.Add(i);
				l_pos += l_size;
			}
			if(!a_includeScrolled)
				return l_result;
			for(int i = FirstScrolled(a_rows); i < Count(a_rows) && l_pos < End(a_rows); i++)
			{
				int l_size = Size(a_rows, i);
				if(l_size > 0)
					l_result.Add(i);
				l_pos += l_size;
			}
			return l_result;
		}

		/// <summary>How many of the last rows (columns) fit beside the fixed ones: one page of the scroll bar.</summary>
		private int FitAtEnd(bool a_rows)
		{
			int l_room = End(a_rows) - Origin(a_rows) - FixedSize(a_rows);
			int l_count = 0;
			for(int i = Count(a_rows) - 1; i >= (a_rows ? m_fixedRows : m_fixedColumns); i--)
			{
				l_room -= Size(a_rows, i);
				if(l_room < 0)
					break;
				l_count++;
			}
			return l_count;
		}

		private Rectangle RangeToRectangle(Range a_range, bool a_clip)
		{
			if(a_range.IsEmpty() || m_rows.Count == 0 || m_columns.Count == 0)
				return Rectangle.Empty;
			int l_row1 = a_range.Start.Row, l_row2 = Math.Min(a_range.End.Row, m_rows.Count - 1);
			int l_col1 = a_range.Start.Column, l_col2 = Math.Min(a_range.End.Column, m_columns.Count - 1);
			if(l_row1 > l_row2 || l_col1 > l_col2)
				return Rectangle.Empty;
			Rectangle l_rect = Rectangle.FromLTRB(Offset(false, l_col1), Offset(true, l_row1),
				Offset(false, l_col2) + Size(false, l_col2), Offset(true, l_row2) + Size(true, l_row2));
			if(!a_clip)
				return l_rect;
			// Scrolled rows and columns show only beside the fixed ones.
			int l_top = l_row1 >= m_fixedRows ? Origin(true) + FixedSize(true) : Origin(true);
			int l_bottom = l_row2 < m_fixedRows ? Origin(true) + FixedSize(true) : End(true);
			int l_left = l_col1 >= m_fixedColumns ? Origin(false) + FixedSize(false) : Origin(false);
			int l_right = l_col2 < m_fixedColumns ? Origin(false) + FixedSize(false) : End(false);
			Rectangle l_shown = Rectangle.Intersect(l_rect, Rectangle.FromLTRB(l_left, l_top, l_right, l_bottom));
			return l_shown.Width <= 0 || l_shown.Height <= 0 ? Rectangle.Empty : l_shown;
		}
		#endregion

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(m_layoutDirty)
				RecalcCustomScrollBars();
			Rectangle l_display = DisplayRectangle;
			int l_fixedWidth = Math.Min(FixedSize(false), l_display.Width);
			int l_fixedHeight = Math.Min(FixedSize(true), l_display.Height);
			List<int> l_scrollRows = Visible(true, false);
			List<int> l_fixedRows = Visible(true, true, false);
			List<int> l_scrollColumns = Visible(false, false);
			List<int> l_fixedColumns = Visible(false, true, false);
			using(GraphicsCache l_cache = new GraphicsCache(e.Graphics, e.ClipRectangle))
			{
				PaintArea(l_cache, l_scrollRows, l_scrollColumns, Rectangle.FromLTRB(l_display.Left + l_fixedWidth, l_display.Top + l_fixedHeight, l_display.Right, l_display.Bottom));
				PaintArea(l_cache, l_scrollRows, l_fixedColumns, Rectangle.FromLTRB(l_display.Left, l_display.Top + l_fixedHeight, l_display.Left + l_fixedWidth, l_display.Bottom));
				PaintArea(l_cache, l_fixedRows, l_scrollColumns, Rectangle.FromLTRB(l_display.Left + l_fixedWidth, l_display.Top, l_display.Right, l_display.Top + l_fixedHeight));
				PaintArea(l_cache, l_fixedRows, l_fixedColumns, Rectangle.FromLTRB(l_display.Left, l_display.Top, l_display.Left + l_fixedWidth, l_display.Top + l_fixedHeight));

				List<int> l_rows = Visible(true, true);
				List<int> l_columns = Visible(false, true);
				if(l_rows.Count == 0 || l_columns.Count == 0)
					return;
				Range l_visible = new Range(l_rows[0], l_columns[0], l_rows[l_rows.Count - 1], l_columns[l_columns.Count - 1]);
				e.Graphics.SetClip(l_display);
				foreach(DecoratorBase l_decorator in m_decorators.ToArray())
					if(l_decorator.IntersectWith(l_visible))
						l_decorator.Draw(new RangePaintEventArgs(this, l_cache, l_visible));
				e.Graphics.ResetClip();
			}
		}

		private void PaintArea(GraphicsCache a_cache, List<int> a_rows, List<int> a_columns, Rectangle a_area)
		{
			if(a_rows.Count == 0 || a_columns.Count == 0 || a_area.Width <= 0 || a_area.Height <= 0)
				return;
			a_cache.Graphics.SetClip(a_area);
			HashSet<Position> l_painted = new HashSet<Position>();
			foreach(int l_row in a_rows)
			{
				foreach(int l_column in a_columns)
				{
					Range l_range = PositionToCellRange(new Position(l_row, l_column));
					// A spanned cell is painted once, over all the rows and columns it covers.
					if(!l_painted.Add(l_range.Start))
						continue;
					ICellVirtual l_cell = GetCell(l_range.Start);
					if(l_cell == null)
						continue;
					PaintCell(a_cache, new CellContext(this, l_range.Start, l_cell), RangeToRectangle(l_range, false));
				}
			}
			a_cache.Graphics.ResetClip();
		}

		/// <summary>Draws one cell through its view.</summary>
		public virtual void PaintCell(GraphicsCache graphics, CellContext cellContext, RectangleF drawRectangle)
		{
			if(cellContext.Cell != null && cellContext.Cell.View != null)
				cellContext.Cell.View.DrawCell(cellContext, graphics, drawRectangle);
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
		#endregion

		#region Mouse and keys
		private CellContext ContextAt(Position a_position)
		{
			if(a_position.IsEmpty())
				return new CellContext(this, Position.Empty, null);
			Position l_origin = PositionToCellRange(a_position).Start;
			return new CellContext(this, l_origin, GetCell(l_origin));
		}

		/// <summary>The cell's controllers first, then the grid's.</summary>
		private void Dispatch(CellContext a_context, Action<IController> a_action)
		{
			if(a_context.Cell != null && a_context.Cell.Controller != null)
				a_action(a_context.Cell.Controller);
			a_action(m_controller);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			EndEditing(false);
			if(CanFocus && !Focused)
				Focus();
			m_mouseDownPosition = PositionAtPoint(e.Location);
			CellContext l_context = ContextAt(m_mouseDownPosition);
			if(!l_context.Position.IsEmpty())
				Dispatch(l_context, o => o.OnMouseDown(l_context, e));
		}

		/// <summary>While a button is held the cell it went down on keeps the mouse events.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Position l_under = PositionAtPoint(e.Location);
			if(e.Button == MouseButtons.None)
				UpdateHover(l_under);
			CellContext l_context = ContextAt(e.Button != MouseButtons.None && !m_mouseDownPosition.IsEmpty() ? m_mouseDownPosition : l_under);
			if(!l_context.Position.IsEmpty())
				Dispatch(l_context, o => o.OnMouseMove(l_context, e));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Position l_down = m_mouseDownPosition;
			m_mouseDownPosition = Position.Empty;
			Position l_under = PositionAtPoint(e.Location);
			CellContext l_context = ContextAt(l_down.IsEmpty() ? l_under : l_down);
			if(l_context.Position.IsEmpty())
				return;
			Dispatch(l_context, o => o.OnMouseUp(l_context, e));
			// A click is a press and release on the same cell.
			if(e.Button == MouseButtons.Left && !l_down.IsEmpty() && !l_under.IsEmpty()
				&& PositionToCellRange(l_under).Start == l_context.Position)
				Dispatch(l_context, o => o.OnClick(l_context, EventArgs.Empty));
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			CellContext l_context = ContextAt(PositionAtPoint(e.Location));
			if(!l_context.Position.IsEmpty())
				Dispatch(l_context, o => o.OnDoubleClick(l_context, EventArgs.Empty));
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			UpdateHover(Position.Empty);
		}

		private void UpdateHover(Position a_position)
		{
			Position l_origin = a_position.IsEmpty() ? Position.Empty : PositionToCellRange(a_position).Start;
			if(l_origin == m_hoverPosition)
				return;
			if(!m_hoverPosition.IsEmpty())
			{
				CellContext l_old = ContextAt(m_hoverPosition);
				Dispatch(l_old, o => o.OnMouseLeave(l_old, EventArgs.Empty));
			}
			m_hoverPosition = l_origin;
			if(!l_origin.IsEmpty())
			{
				CellContext l_new = ContextAt(l_origin);
				Dispatch(l_new, o => o.OnMouseEnter(l_new, EventArgs.Empty));
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if(!m_vScrollVisible)
				return;
			int l_value = m_vScrollBar.Value - e.Delta / 120 * 3;
			m_vScrollBar.Value = Math.Max(0, Math.Min(MaxScrollValue(m_vScrollBar), l_value));
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch(keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.PageUp:
				case Keys.PageDown:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>Keys go to the controllers of the active cell, then to the grid's (StandardBehavior moves).</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if(e.Handled)
				return;
			CellContext l_context = ContextAt(m_selection.ActivePosition);
			Dispatch(l_context, o => o.OnKeyDown(l_context, e));
		}

		/// <summary>Moves the focus for arrow and page keys; returns whether the key was one of them.</summary>
		public virtual bool ProcessSpecialGridKey(KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Up:
					ProcessUpKey(e);
					break;
				case Keys.Down:
					ProcessDownKey(e);
					break;
				case Keys.Left:
					MoveFocus(0, -1, e.Shift);
					break;
				case Keys.Right:
					MoveFocus(0, 1, e.Shift);
					break;
				case Keys.PageUp:
					MoveFocus(-Math.Max(1, Visible(true, false).Count - 1), 0, e.Shift);
					break;
				case Keys.PageDown:
					MoveFocus(Math.Max(1, Visible(true, false).Count - 1), 0, e.Shift);
					break;
				default:
					return false;
			}
			e.Handled = true;
			return true;
		}

		public virtual void ProcessUpKey(KeyEventArgs e)
		{
			MoveFocus(-1, 0, e.Shift);
		}

		public virtual void ProcessDownKey(KeyEventArgs e)
		{
			MoveFocus(1, 0, e.Shift);
		}

		/// <summary>Moves the active cell; with Shift the selection runs from the anchor to the new active cell.</summary>
		private void MoveFocus(int a_rows, int a_columns, bool a_extend)
		{
			if(m_selection.ActivePosition.IsEmpty())
			{
				for(int l_row = m_fixedRows; l_row < m_rows.Count; l_row++)
				{
					if(m_rows.GetHeight(l_row) > 0 && m_fixedColumns < m_columns.Count)
					{
						m_selection.Focus(new Position(l_row, m_fixedColumns), true);
						return;
					}
				}
				return;
			}
			if(!a_extend || !m_selection.EnableMultiSelection)
			{
				m_selection.MoveActiveCell(a_rows, a_columns, true);
				return;
			}
			Position l_anchor = m_selection.Anchor.IsEmpty() ? m_selection.ActivePosition : m_selection.Anchor;
			if(m_selection.MoveActiveCell(a_rows, a_columns, false))
			{
				m_selection.ResetSelection(true);
				m_selection.SelectRange(new Range(l_anchor, m_selection.ActivePosition), true);
			}
		}
		#endregion

		#region Editing
		internal EditorBase ActiveEditor { get; private set; }
		internal CellContext EditContext { get; private set; }

		internal void OnEditStarted(EditorBase a_editor, CellContext a_context)
		{
			ActiveEditor = a_editor;
			EditContext = a_context;
		}

		internal void OnEditEnded()
		{
			ActiveEditor = null;
			EditContext = null;
			Invalidate();
		}

		/// <summary>Ends the running edit, keeping (or with a_cancel dropping) the typed value.</summary>
		internal void EndEditing(bool a_cancel)
		{
			if(ActiveEditor != null)
				ActiveEditor.EndEdit(a_cancel);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if(disposing && m_toolTip != null)
				m_toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
