// Stand-in for SourceGrid's Grid (vendored grid library, no registry serves it): the grid that holds its cells. Each
// row keeps its cells; a spanned cell stands in every position it covers, so this[row, column] gives the covering cell.
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells;

namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public class Grid : GridVirtual
	{
		public Grid()
		{
		}

		protected override RowsBase CreateRowsObject()
		{
			return new GridRows(this);
		}

		public new GridRows Rows
		{
			get { return (GridRows) base.Rows; }
		}

		public int RowsCount
		{
			get { return Rows.Count; }
			set { Rows.SetCount(value); }
		}

		public int ColumnsCount
		{
			get { return Columns.Count; }
			set { Columns.SetCount(value); }
		}

		public ICell this[int a_row, int a_column]
		{
			get { return GetCell(a_row, a_column); }
			set { SetCell(a_row, a_column, value); }
		}

		public new ICell GetCell(int a_row, int a_column)
		{
			return (ICell) base.GetCell(a_row, a_column);
		}

		public new ICell GetCell(Position a_position)
		{
			return GetCell(a_position.Row, a_position.Column);
		}

		protected override ICellVirtual GetCellVirtual(int a_row, int a_column)
		{
			return Rows[a_row].GetSlot(a_column);
		}

		public override Range PositionToCellRange(Position a_position)
		{
			ICell l_cell = GetCell(a_position);
			if(l_cell != null && l_cell.Range.Contains(a_position))
				return l_cell.Range;
			return new Range(a_position, a_position);
		}

		/// <summary>The cell being edited; setting null ends the edit and keeps the typed value.</summary>
		public ICell EditedCell
		{
			get { return ActiveEditor == null ? null : (ICell) EditContext.Cell; }
			set
			{
				EndEditing(false);
				if(value != null && value.Editor != null && value.Grid == this)
					value.Editor.StartEdit(new CellContext(this, value.Range.Start, value));
			}
		}

		/// <summary>Holds back the layout while many rows or cells change; EndUpdate lays out once.</summary>
		public void BeginUpdate()
		{
			SuspendGridLayout();
		}

		/// <summary>Lays out now, even while Rows.SuspendLayout is still in force.</summary>
		public void EndUpdate()
		{
			ResumeGridLayout();
			RecalcCustomScrollBars();
		}

		#region Cell placement
		private void SetCell(int a_row, int a_column, ICell a_cell)
		{
			if(a_row < 0 || a_row >= RowsCount || a_column < 0 || a_column >= ColumnsCount)
				throw new ArgumentOutOfRangeException("a_row", a_row + ";" + a_column + " is outside the grid");
			Cell l_old = GetCell(a_row, a_column) as Cell;
			if(l_old != null)
				RemoveCell(l_old);
			if(a_cell == null)
				return;
			Cell l_cell = a_cell as Cell;
			if(l_cell == null)
				throw new ArgumentException("Only Cells.Cell objects can be put in a grid.");
			if(l_cell.Grid != null)
				l_cell.Grid.RemoveCell(l_cell);
			l_cell.Bind(this, Rows[a_row], Columns[a_column]);
			PlaceCell(l_cell);
		}

		/// <summary>Puts the cell in every position of its range, taking out cells that stood there.</summary>
		private void PlaceCell(Cell a_cell)
		{
			Range l_range = a_cell.Range;
			for(int l_row = l_range.Start.Row; l_row <= Math.Min(l_range.End.Row, RowsCount - 1); l_row++)
			{
				for(int l_column = l_range.Start.Column; l_column <= Math.Min(l_range.End.Column, ColumnsCount - 1); l_column++)
				{
					Cell l_other = Rows[l_row].GetSlot(l_column) as Cell;
					if(l_other != null && l_other != a_cell)
						RemoveCell(l_other);
					Rows[l_row].SetSlot(l_column, a_cell);
				}
			}
			Invalidate();
		}

		private void ClearSlots(Cell a_cell)
		{
			Range l_range = a_cell.Range;
			for(int l_row = l_range.Start.Row; l_row <= Math.Min(l_range.End.Row, RowsCount - 1); l_row++)
				for(int l_column = l_range.Start.Column; l_column <= l_range.End.Column; l_column++)
					if(Rows[l_row].GetSlot(l_column) == a_cell)
						Rows[l_row].SetSlot(l_column, null);
		}

		internal void RemoveCell(Cell a_cell)
		{
			ClearSlots(a_cell);
			a_cell.Unbind();
			Invalidate();
		}

		internal void ChangeSpan(Cell a_cell, int a_rowSpan, int a_columnSpan)
		{
			ClearSlots(a_cell);
			a_cell.SetSpan(a_rowSpan, a_columnSpan);
			PlaceCell(a_cell);
		}

		/// <summary>Rows inserted inside a spanned cell make it longer.</summary>
		internal override void OnRowsInserted(int a_index, int a_count)
		{
			if(a_index == 0 || a_index + a_count >= RowsCount)
				return;
			GridRow l_above = Rows[a_index - 1];
			GridRow l_below = Rows[a_index + a_count];
			for(int l_column = 0; l_column < ColumnsCount; l_column++)
			{
				Cell l_cell = l_above.GetSlot(l_column) as Cell;
				if(l_cell == null || l_cell != l_below.GetSlot(l_column) || l_cell.Column.Index != l_column)
					continue;
				l_cell.SetSpan(l_cell.RowSpan + a_count, l_cell.ColumnSpan);
				for(int l_row = a_index; l_row < a_index + a_count; l_row++)
					for(int l_spanned = l_column; l_spanned < l_column + l_cell.ColumnSpan && l_spanned < ColumnsCount; l_spanned++)
						Rows[l_row].SetSlot(l_spanned, l_cell);
			}
		}

		/// <summary>Cells that started in removed rows leave the grid; spans over removed rows get shorter.</summary>
		internal override void OnRowsRemoved(int a_index, List<RowInfo> a_rows)
		{
			HashSet<Cell> l_seen = new HashSet<Cell>();
			foreach(GridRow l_row in a_rows)
			{
				HashSet<Cell> l_inRow = new HashSet<Cell>();
				for(int l_column = 0; l_column < l_row.SlotCount; l_column++)
				{
					Cell l_cell = l_row.GetSlot(l_column) as Cell;
					if(l_cell != null)
						l_inRow.Add(l_cell);
				}
				foreach(Cell l_cell in l_inRow)
				{
					if(l_cell.Row == null || l_cell.Row.Index < 0)
					{
						if(l_seen.Add(l_cell))
						{
							// Rows below the removed ones may still hold it.
							for(int i = a_index; i < RowsCount; i++)
								for(int l_column = 0; l_column < Rows[i].SlotCount; l_column++)
									if(Rows[i].GetSlot(l_column) == l_cell)
										Rows[i].SetSlot(l_column, null);
							l_cell.Unbind();
						}
					}
					else
						l_cell.SetSpan(l_cell.RowSpan - 1, l_cell.ColumnSpan);
				}
			}
		}
		#endregion

		/// <summary>A row of the grid, holding its cells.</summary>
		public class GridRow : RowInfo
		{
			private ICell[] m_slots = new ICell[0];

			public GridRow(GridRows a_owner)
				: base(a_owner)
			{
			}

			internal int SlotCount
			{
				get { return m_slots.Length; }
			}

			internal ICell GetSlot(int a_column)
			{
				return a_column < m_slots.Length ? m_slots[a_column] : null;
			}

			internal void SetSlot(int a_column, ICell a_cell)
			{
				if(a_column >= m_slots.Length)
					Array.Resize(ref m_slots, a_column + 1);
				m_slots[a_column] = a_cell;
			}
		}

		/// <summary>The rows of a Grid.</summary>
		public class GridRows : RowsBase, IEnumerable<GridRow>
		{
			public GridRows(Grid a_grid)
				: base(a_grid)
			{
			}

			public new Grid Grid
			{
				get { return (Grid) base.Grid; }
			}

			public new GridRow this[int a_index]
			{
				get { return (GridRow) base[a_index]; }
			}

			protected override RowInfo CreateRow()
			{
				return new GridRow(this);
			}

			public IEnumerator<GridRow> GetEnumerator()
			{
				for(int i = 0; i < Count; i++)
					yield return this[i];
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
	}
}
