// Stand-in for SourceGrid's Selection.RowSelection (vendored grid library, no registry serves it): selects whole
// rows, kept in mList in the order they were selected.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Selection
{
	public class RowSelection : SelectionBase
	{
		protected List<int> mList = new List<int>();

		public RowSelection()
			: base()
		{
		}

		public override void SelectRow(int row, bool select)
		{
			if(select && !mList.Contains(row))
			{
				if(!EnableMultiSelection)
					mList.Clear();
				mList.Add(row);
				OnSelectionChanged(EventArgs.Empty);
			}
			else if(!select && mList.Remove(row))
				OnSelectionChanged(EventArgs.Empty);
		}

		/// <summary>A column crosses every row, so it selects them all.</summary>
		public override void SelectColumn(int column, bool select)
		{
			SelectAll(select);
		}

		public override void SelectAll(bool select)
		{
			for(int l_row = Grid.FixedRows; l_row < Grid.Rows.Count; l_row++)
				SelectRow(l_row, select);
		}

		public override void SelectRange(Range a_range, bool a_select)
		{
			if(a_range.IsEmpty())
				return;
			for(int l_row = a_range.Start.Row; l_row <= a_range.End.Row; l_row++)
				SelectRow(l_row, a_select);
		}

		protected override void ClearSelection()
		{
			if(mList.Count == 0)
				return;
			mList.Clear();
			OnSelectionChanged(EventArgs.Empty);
		}

		public override bool IsSelectedCell(Position a_position)
		{
			return mList.Contains(a_position.Row);
		}

		public override bool IntersectsWith(Range a_range)
		{
			return mList.Any(o => o >= a_range.Start.Row && o <= a_range.End.Row);
		}

		/// <summary>One full-width range per selected row, in the order of mList.</summary>
		public override RangeRegion GetSelectionRegion()
		{
			RangeRegion l_region = new RangeRegion();
			int l_lastColumn = Grid == null ? 0 : Grid.Columns.Count - 1;
			foreach(int l_row in mList)
				l_region.Add(new Range(l_row, 0, l_row, Math.Max(0, l_lastColumn)));
			return l_region;
		}
	}
}
