// Stand-in for SourceGrid's ColumnsBase (vendored grid library, no registry serves it): the columns of a grid, with
// measuring (AutoSize, AutoSizeColumn) and stretching to the grid's width.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells;

namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public class ColumnsBase : IEnumerable<ColumnInfo>
	{
		private readonly List<ColumnInfo> m_columns = new List<ColumnInfo>();

		public ColumnsBase(GridVirtual a_grid)
		{
			Grid = a_grid;
		}

		/// <summary>Raised when the user drags a column's edge in its header.</summary>
		public event EventHandler<ColumnInfoEventArgs> ColumnWidthChanged;

		public GridVirtual Grid { get; private set; }

		public int Count
		{
			get { return m_columns.Count; }
		}

		public ColumnInfo this[int a_index]
		{
			get { return m_columns[a_index]; }
		}

		public int GetWidth(int a_column)
		{
			return m_columns[a_column].Width;
		}

		public void SetCount(int a_count)
		{
			while(m_columns.Count < a_count)
				m_columns.Add(new ColumnInfo(this) { Index = m_columns.Count });
			if(m_columns.Count > a_count)
			{
				foreach(ColumnInfo l_column in m_columns.Skip(a_count))
					l_column.Index = -1;
				m_columns.RemoveRange(a_count, m_columns.Count - a_count);
			}
			Grid.OnLayoutChanged();
		}

		/// <summary>
		/// Measures every column that allows it (EnableAutoSize) and, if the grid asks for it, stretches the
		/// columns to its width. With a_useMinimumWidth no column gets narrower than the grid's MinimumWidth.
		/// </summary>
		public void AutoSize(bool a_useMinimumWidth)
		{
			using(Graphics l_graphics = Grid.CreateGraphics())
			{
				foreach(ColumnInfo l_column in m_columns)
					if((l_column.AutoSizeMode & AutoSizeMode.EnableAutoSize) != 0)
						Measure(l_graphics, l_column, a_useMinimumWidth);
			}
			if(Grid.AutoStretchColumnsToFitWidth)
				StretchToFit();
		}

		/// <summary>Gives the column the width of its widest cell (never less than the grid's MinimumWidth).</summary>
		public void AutoSizeColumn(int a_column)
		{
			using(Graphics l_graphics = Grid.CreateGraphics())
				Measure(l_graphics, m_columns[a_column], true);
		}

		/// <summary>Shares the width left over right of the last column among the columns that may stretch.</summary>
		public void StretchToFit()
		{
			int l_free = Grid.DisplayRectangle.Width - m_columns.Sum(o => o.Width);
			List<ColumnInfo> l_stretch = m_columns.Where(o => (o.AutoSizeMode & AutoSizeMode.EnableStretch) != 0).ToList();
			if(l_free <= 0 || l_stretch.Count == 0)
				return;
			for(int i = 0; i < l_stretch.Count; i++)
				l_stretch[i].Width += l_free / l_stretch.Count + (i < l_free % l_stretch.Count ? 1 : 0);
		}

		internal void OnColumnWidthChanged(ColumnInfo a_column)
		{
			if(ColumnWidthChanged != null)
				ColumnWidthChanged(this, new ColumnInfoEventArgs(a_column));
		}

		private void Measure(Graphics a_graphics, ColumnInfo a_column, bool a_useMinimumWidth)
		{
			IEnumerable<int> l_rows = (a_column.AutoSizeMode & AutoSizeMode.DisplayedCells) != 0
				? Grid.GetVisibleRows(true)
				: Enumerable.Range(0, Grid.Rows.Count);
			int l_width = -1;
			foreach(int l_row in l_rows)
			{
				Position l_position = new Position(l_row, a_column.Index);
				Range l_range = Grid.PositionToCellRange(l_position);
				ICellVirtual l_cell = Grid.GetCell(l_position);
				// Spanned cells share their width with other columns, so only single-column cells count.
				if(l_cell == null || l_cell.View == null || l_range.Start != l_position || l_range.End.Column != l_range.Start.Column)
					continue;
				l_width = Math.Max(l_width, l_cell.View.Measure(new CellContext(Grid, l_position, l_cell), a_graphics).Width);
			}
			if(l_width < 0)
				return;
			a_column.Width = a_useMinimumWidth ? Math.Max(l_width, Grid.MinimumWidth) : l_width;
		}

		public IEnumerator<ColumnInfo> GetEnumerator()
		{
			return m_columns.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
