// Stand-in for SourceGrid's cell selection (vendored grid library, no registry serves it): selects cells as ranges;
// in the grid's Row or Column selection mode a range grows to whole rows or columns.
using System;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Selection
{
	public class CellSelection : SelectionBase
	{
		private readonly RangeRegion m_region = new RangeRegion();

		public override void SelectRange(Range a_range, bool a_select)
		{
			if(a_range.IsEmpty())
				return;
			a_range = ByMode(a_range);
			if(a_select)
			{
				if(!EnableMultiSelection)
					m_region.Clear();
				m_region.Add(a_range);
			}
			else
				m_region.Remove(a_range);
			OnSelectionChanged(EventArgs.Empty);
		}

		public override void SelectRow(int row, bool select)
		{
			SelectRange(new Range(row, 0, row, Math.Max(0, Grid.Columns.Count - 1)), select);
		}

		public override void SelectColumn(int column, bool select)
		{
			SelectRange(new Range(0, column, Math.Max(0, Grid.Rows.Count - 1), column), select);
		}

		public override void SelectAll(bool select)
		{
			SelectRange(new Range(Grid.FixedRows, Grid.FixedColumns, Grid.Rows.Count - 1, Grid.Columns.Count - 1), select);
		}

		protected override void ClearSelection()
		{
			if(m_region.IsEmpty())
				return;
			m_region.Clear();
			OnSelectionChanged(EventArgs.Empty);
		}

		public override bool IsSelectedCell(Position a_position)
		{
			return m_region.Contains(a_position);
		}

		public override bool IntersectsWith(Range a_range)
		{
			return m_region.IntersectsWith(a_range);
		}

		public override RangeRegion GetSelectionRegion()
		{
			return m_region;
		}

		private Range ByMode(Range a_range)
		{
			switch(Grid.SelectionMode)
			{
				case GridSelectionMode.Row:
					return new Range(a_range.Start.Row, 0, a_range.End.Row, Math.Max(0, Grid.Columns.Count - 1));
				case GridSelectionMode.Column:
					return new Range(0, a_range.Start.Column, Math.Max(0, Grid.Rows.Count - 1), a_range.End.Column);
			}
			return a_range;
		}
	}
}
