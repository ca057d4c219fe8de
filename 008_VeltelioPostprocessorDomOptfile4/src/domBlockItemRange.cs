/*
 * Holds a span of items in a block aggregator as a start location, an end location and the parent
 * that interprets them. Length turns both ends into flat item indices through the parent and
 * counts the span inclusively, leaving out an end that sits past its row's last item. The Move
 * methods leave this value unchanged and build new ranges through the parent's CreateRange; each
 * returns Empty when there is no parent. Equality looks only at Start and End, so IsEmpty holds
 * for any range whose ends match Empty's ends, whatever its parent.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{

 public struct domBlockItemRange
    {
        /// <summary>
        /// Shared empty value with no parent and both ends at the (-1,-1) empty location; IsEmpty
        /// compares against it and every parentless Move returns it.
        /// </summary>
        private static domBlockItemRange m_empty = new domBlockItemRange(null, domBlockListLocation.Empty, domBlockListLocation.Empty);
        private IBlockAggregator m_parent;
        private IBlockItemLocation m_start;
        private IBlockItemLocation m_end;

        /// <summary>
        /// The `as` cast gives the locations a null parent when the aggregator is not a
        /// domBlockList, while the range itself still keeps the given parent.
        /// </summary>
        public domBlockItemRange(IBlockAggregator a_parent, int a_startRow, int a_startColumn, int a_endRow, int a_endColumn) :
            this(a_parent,
            new domBlockListLocation(a_parent as domBlockList, a_startRow, a_startColumn),
            new domBlockListLocation(a_parent as domBlockList, a_endRow, a_endColumn))
        {
        }

        public domBlockItemRange(IBlockAggregator a_parent, IBlockItemLocation a_start, IBlockItemLocation a_end)
        {
            m_start = a_start;
            m_end = a_end;
            m_parent = a_parent;
        }

        public static domBlockItemRange Empty
        {
            get { return m_empty; }
        }

        public bool IsEmpty
        {
            get { return Equals(Empty); }
        }

        public IBlockAggregator Parent
        {
            get { return m_parent; }
            private set { m_parent = value; }
        }

        public IBlockItemLocation Start
        {
            get { return m_start; }
            set { m_start = value; }
        }

        public IBlockItemLocation End
        {
            get { return m_end; }
            set { m_end = value; }
        }

        public int Length
        {
            get
            {
                // Without a parent no index can be computed, so -1 marks the range as
                // unmeasurable.
                if (Parent == null)
                    return -1;
                // Two past-the-end positions on the same row cover no item.
                if (Start.IsEndOfRow && End.IsEndOfRow && Start.Row == End.Row)
                    return 0;
                // Inclusive count, whichever end comes first: indices 3 and 7 give 7 - 3 + 1 = 5,
                // and swapping the ends gives the same 5.
                int length = Math.Max(Parent.LocationToItemIndex(End), Parent.LocationToItemIndex(Start)) -
                    Math.Min(Parent.LocationToItemIndex(End), Parent.LocationToItemIndex(Start)) + 1;
                // A past-the-end position names no item, so it is taken off the count.
                if( End.IsEndOfRow )
                    --length;
                return length;
            }
        }

        /// <summary>
        /// Move the range by the row and column offsets given.
        /// </summary>
        public domBlockItemRange MoveBy(int a_row, int a_column)
        {
            if (Parent == null) return Empty;
            // Each end moves on its own; for domBlockListLocation ends, which clamp to the block,
            // the length can change near the block's edges.
            return Parent.CreateRange(Start.MoveBy(a_row, a_column), End.MoveBy(a_row, a_column));
        }

        /// <summary>
        /// Move the indicated number of items
        /// </summary>
        public domBlockItemRange MoveByIndex(int a_index)
        {
            if (Parent == null) return Empty;
            return Parent.CreateRange(Start.MoveByIndex(a_index), End.MoveByIndex(a_index));
        }

        public domBlockItemRange MoveTo(IBlockItemLocation a_location)
        {
            // Only the row and column of the given location are used; its parent plays no part.
            return MoveTo(a_location.Row, a_location.Column);
        }


        public domBlockItemRange MoveTo(int a_row, int a_column)
        {
            if (Parent == null) return Empty;
            // The new end lies Length-1 items after the new start, so the item count is kept: a
            // 5-item range moved to (2,0) ends 4 items after (2,0).
            return Parent.CreateRange(Parent.CreateLocation(a_row, a_column), Parent.CreateLocation(a_row, a_column).MoveByIndex(Length-1));
        }

        public domBlockItemRange MoveToIndex(int a_index)
        {
            if (Parent == null) return Empty;
            // Negative indexes are clamped to the first item.
            a_index = Math.Max(0, a_index);
            // Start only supplies its parent here; a 3-item range moved to index 10 covers items
            // 10 to 12.
            return Parent.CreateRange(Start.MoveToIndex(a_index), Start.MoveToIndex(a_index + Length-1));
        }

        public override string ToString()
        {
            return "Start: " + Start.ToString() + "; End: " + End.ToString() + ";";
        }

        #region IEquatable<domBlockItemRange> Members

        public override int GetHashCode()
        {
            // Equal ranges share an equal Start, so hashing on its row keeps hashes consistent
            // with Equals.
            return Start.Row;
        }

        public override bool Equals(object a_other)
        {
            return a_other is domBlockItemRange && Equals((domBlockItemRange)a_other);
        }

        public bool Equals(domBlockItemRange a_other)
        {
            // The parent is not compared, so ranges over different aggregators can be equal.
            return Start.Equals(a_other.Start) && End.Equals(a_other.End);
        }

        #endregion
    }
}
