// Stand-in for SourceGrid's RangeRegion (vendored grid library, no registry serves it): a set of cells kept as
// ranges that do not overlap, in the order they were added.
using System.Collections.Generic;
using System.Linq;

namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public class RangeRegion
	{
		private readonly List<Range> m_ranges = new List<Range>();

		public RangeRegion()
		{
		}

		public RangeRegion(Range a_range)
		{
			Add(a_range);
		}

		public bool IsEmpty()
		{
			return m_ranges.Count == 0;
		}

		public RangeCollection GetRanges()
		{
			return new RangeCollection(m_ranges);
		}

		/// <summary>The rows the region touches, each once, in the order of its ranges.</summary>
		public int[] GetRowsIndex()
		{
			List<int> l_rows = new List<int>();
			foreach(Range l_range in m_ranges)
				for(int l_row = l_range.Start.Row; l_row <= l_range.End.Row; l_row++)
					if(!l_rows.Contains(l_row))
						l_rows.Add(l_row);
			return l_rows.ToArray();
		}

		public bool Contains(Position a_position)
		{
			return m_ranges.Any(o => o.Contains(a_position));
		}

		public bool IntersectsWith(Range a_range)
		{
			return m_ranges.Any(o => o.IntersectsWith(a_range));
		}

		public void Add(Range a_range)
		{
			if(a_range.IsEmpty())
				return;
			// Cells already in the region are cut out of the new range, so ranges never overlap.
			List<Range> l_parts = new List<Range> { a_range };
			foreach(Range l_existing in m_ranges)
				l_parts = l_parts.SelectMany(o => o.Subtract(l_existing)).ToList();
			m_ranges.AddRange(l_parts);
		}

		public void Remove(Range a_range)
		{
			if(a_range.IsEmpty())
				return;
			List<Range> l_rest = m_ranges.SelectMany(o => o.Subtract(a_range)).ToList();
			m_ranges.Clear();
			m_ranges.AddRange(l_rest);
		}

		public void Clear()
		{
			m_ranges.Clear();
		}
	}
}
