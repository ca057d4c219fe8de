using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells;

namespace Veltelio.Postprocessor.Controls.BlockListView
{
	/// <summary>
	/// Grid view of a block list: one row per block, one cell per block item, filled by
	/// BlockListVisitor. The grid has one fixed row (column numbers) and one fixed column (block
	/// numbers). ActivePosition, SelectedRange and SetSelection with numbers count rows and
	/// columns after the fixed ones; SetSelection(Range), GetCellByPosition and UpdateCell take
	/// grid positions.
	/// </summary>
	public class uicBlockListView : UserControl
	{
		#region Fields

		private static int s_cellHeight = 20;

		private Grid m_grid;
		private uicFillBlockListViewVisitor m_blockListVisitor;

		#endregion

		public uicBlockListView()
		{
			m_grid = new Grid();
			m_grid.Dock = DockStyle.Fill;
			m_grid.DefaultHeight = CellHeight;
			m_grid.FixedRows = 1;
			m_grid.FixedColumns = 1;
			m_grid.RowsCount = m_grid.FixedRows;
			m_grid.Selection.SelectionChanged += (sender, args) => OnSelectionChanged(args);
			m_grid.Selection.CellGotFocus += (sender, args) => OnCellGotFocus(args);
			Controls.Add(m_grid);
			m_blockListVisitor = new uicFillBlockListViewVisitor(m_grid);
		}

		#region Properties

		/// <summary>
		/// Height of a row of the grid.
		/// </summary>
		public static int CellHeight
		{
			get { return s_cellHeight; }
			set { s_cellHeight = value; }
		}

		public Grid Grid
		{
			get { return m_grid; }
		}

		public virtual int LineHeight
		{
			get { return BlockListVisitor.RowHight; }
		}

		public virtual uicFillBlockListViewVisitor BlockListVisitor
		{
			get { return m_blockListVisitor; }
		}

		/// <summary>
		/// The item of the active cell; null when no item cell is active.
		/// </summary>
		public virtual IBlockItem ActiveBlockItem
		{
			get
			{
				ItemCell l_cell = m_grid.GetCell(m_grid.Selection.ActivePosition) as ItemCell;
				return l_cell == null ? null : l_cell.Tag as IBlockItem;
			}
		}

		/// <summary>
		/// The active position after the fixed rows and columns; Position.Empty when none.
		/// </summary>
		public Position ActivePosition
		{
			get { return ToViewPosition(m_grid.Selection.ActivePosition); }
		}

		/// <summary>
		/// The first selected range after the fixed rows and columns; Range.Empty when nothing is
		/// selected.
		/// </summary>
		public Range SelectedRange
		{
			get
			{
				RangeRegion l_region = m_grid.Selection.GetSelectionRegion();
				if(l_region.IsEmpty())
					return Range.Empty;
				Range l_range = l_region.GetRanges()[0];
				return new Range(ToViewPosition(l_range.Start), ToViewPosition(l_range.End));
			}
		}

		#endregion

		#region Events

		public event EventHandler SelectionChanged;

		public event ChangeActivePositionEventHandler CellGotFocus;

		protected virtual void OnSelectionChanged(EventArgs a_args)
		{
			if(SelectionChanged != null)
				SelectionChanged(this, a_args);
		}

		protected virtual void OnCellGotFocus(ChangeActivePositionEventArgs a_args)
		{
			if(CellGotFocus != null)
				CellGotFocus(this, a_args);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Empties the grid down to its fixed rows; the next fill starts at the top.
		/// </summary>
		public virtual void Clear()
		{
			m_grid.Selection.ResetSelection(false);
			m_grid.RowsCount = 0;
			m_grid.RowsCount = m_grid.FixedRows;
			m_grid.ColumnsCount = 0;
			BlockListVisitor.SetMaxColumnCount(m_grid.FixedColumns);
			BlockListVisitor.Clear();
		}

		/// <summary>
		/// Adds the rows of a block list (or of one block, or item list) after the rows filled so
		/// far.
		/// </summary>
		public virtual void Fill(IBlockAggregator a_obj)
		{
			if(a_obj == null)
				return;
			a_obj.Accept(BlockListVisitor);
		}

		/// <summary>
		/// The cell at a grid position; null outside the grid.
		/// </summary>
		public ICell GetCellByPosition(Position a_position)
		{
			return m_grid.GetCell(a_position);
		}

		/// <summary>
		/// Makes the cell at a grid position anew from the item (an empty cell for null).
		/// </summary>
		public void UpdateCell(Position a_position, IBlockItem a_item)
		{
			if(m_grid.GetCell(a_position) == null)
				return;
			Position l_current = new Position(BlockListVisitor.CurRowPos, BlockListVisitor.CurColPos);
			BlockListVisitor.SetCurrentPosition(a_position);
			if(a_item != null)
				a_item.Accept(BlockListVisitor);
			else
				BlockListVisitor.InsertEmptyCell(false);
			BlockListVisitor.SetCurrentPosition(l_current);
			m_grid.Invalidate();
		}

		/// <summary>
		/// Selects a range of grid positions and makes its start active. An empty range clears the
		/// selection; a range starting outside the grid changes nothing.
		/// </summary>
		public void SetSelection(Range a_range)
		{
			if(a_range.IsEmpty())
			{
				m_grid.Selection.ResetSelection(false);
				return;
			}
			if(!m_grid.Selection.Focus(a_range.Start, true))
				return;
			m_grid.Selection.SelectRange(a_range, true);
		}

		/// <summary>
		/// Selects one position counted after the fixed rows and columns.
		/// </summary>
		public void SetSelection(int a_row, int a_column)
		{
			SetSelection(a_row, a_column, a_row, a_column);
		}

		/// <summary>
		/// Selects a range counted after the fixed rows and columns.
		/// </summary>
		public void SetSelection(int a_startRow, int a_startColumn, int a_endRow, int a_endColumn)
		{
			SetSelection(new Range(a_startRow + m_grid.FixedRows, a_startColumn + m_grid.FixedColumns,
				a_endRow + m_grid.FixedRows, a_endColumn + m_grid.FixedColumns));
		}

		private Position ToViewPosition(Position a_position)
		{
			if(a_position.IsEmpty())
				return Position.Empty;
			return new Position(a_position.Row - m_grid.FixedRows, a_position.Column - m_grid.FixedColumns);
		}

		#endregion
	}
}
