// Stand-in for SourceGrid's Range (vendored grid library, no registry serves it): a block of cells from Start
// (top left) to End (bottom right), both included.
using System;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public struct Range
	{
		public static readonly Range Empty = new Range(Position.Empty, Position.Empty);

		public Range(Position a_first, Position a_second)
		{
			if(a_first.IsEmpty() || a_second.IsEmpty())
			{
				Start = Position.Empty;
				End = Position.Empty;
				return;
			}
			Start = new Position(Math.Min(a_first.Row, a_second.Row), Math.Min(a_first.Column, a_second.Column));
			End = new Position(Math.Max(a_first.Row, a_second.Row), Math.Max(a_first.Column, a_second.Column));
		}

		public Range(int a_startRow, int a_startColumn, int a_endRow, int a_endColumn)
			: this(new Position(a_startRow, a_startColumn), new Position(a_endRow, a_endColumn))
		{
		}

		public Position Start { get; private set; }
		public Position End { get; private set; }

		public bool IsEmpty()
		{
			return Start.IsEmpty() || End.IsEmpty();
		}

		public bool Contains(Position a_position)
		{
			return !IsEmpty() && !a_position.IsEmpty()
				&& a_position.Row >= Start.Row && a_position.Row <= End.Row
				&& a_position.Column >= Start.Column && a_position.Column <= End.Column;
		}

		public bool Contains(Range a_range)
		{
			return Contains(a_range.Start) && Contains(a_range.End);
		}

		public bool IntersectsWith(Range a_range)
		{
			return !Intersect(this, a_range).IsEmpty();
		}

		public static Range Intersect(Range a_first, Range a_second)
		{
			if(a_first.IsEmpty() || a_second.IsEmpty())
				return Empty;
			int l_startRow = Math.Max(a_first.Start.Row, a_second.Start.Row);
			int l_startColumn = Math.Max(a_first.Start.Column, a_second.Start.Column);
			int l_endRow = Math.Min(a_first.End.Row, a_second.End.Row);
			int l_endColumn = Math.Min(a_first.End.Column, a_second.End.Column);
			if(l_startRow > l_endRow || l_startColumn > l_endColumn)
				return Empty;
			return new Range(l_startRow, l_startColumn, l_endRow, l_endColumn);
		}

		/// <summary>The parts of this range that lie outside a_range (none to four ranges).</summary>
		public IEnumerable<Range> Subtract(Range a_range)
		{
			Range l_common = Intersect(this, a_range);
			if(l_common.IsEmpty())
			{
				yield return this;
				yield break;
			}
			if(Start.Row < l_common.Start.Row)
				yield return new Range(Start.Row, Start.Column, l_common.Start.Row - 1, End.Column);
			if(l_common.End.Row < End.Row)
				yield return new Range(l_common.End.Row + 1, Start.Column, End.Row, End.Column);
			if(Start.Column < l_common.Start.Column)
				yield return new Range(l_common.Start.Row, Start.Column, l_common.End.Row, l_common.Start.Column - 1);
			if(l_common.End.Column < End.Column)
				yield return new Range(l_common.Start.Row, l_common.End.Column + 1, l_common.End.Row, End.Column);
		}

		public override string ToString()
		{
			return Start + " - " + End;
		}
	}
}
