/*
 * Holds a row/column position in a domBlockList, where a column equal to the row's item count
 * marks the slot just past that row's last item. Moves that cross rows or use flat item indices go
 * through the parent's CreateLocation, LocationToItemIndex and ItemIndexToLocation, and they
 * return Empty when the parent is null. Equality and ordering look only at row and column, never
 * at the parent, and ordering takes rows before columns.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;


 namespace Veltelio.Postprocessor.Dom.Optfile48
{

    public struct domBlockListLocation : IBlockItemLocation
    {
        private int m_Column;
        private int m_Row;
        private domBlockList m_parent;
        /// <summary>
        /// Empty has no parent and -1 for both coordinates; IsEmpty holds for it and for any
        /// location with a negative coordinate.
        /// </summary>
        private static domBlockListLocation m_empty = new domBlockListLocation(null, -1, -1);

        public domBlockListLocation(domBlockList a_parent, int a_row, int a_column)
        {
            m_Row = a_row;
            m_Column = a_column;
            m_parent = a_parent;
        }

        public static domBlockListLocation Empty
        {
            get { return m_empty; }
        }

        public bool IsEmpty
        {
            get { return Column < 0 || Row < 0; }
        }

        public object MoveBeyondRowEnd()
        {
            return null;
        }

        #region IArrayFactory Members

        public IBlockItemLocation Create(int a_iRow, int a_iColumn)
        {
            // The object initializer goes through the Parent setter, which keeps only a
            // domBlockList, so the new location shares this one's parent or has none.
            return new domBlockListLocation { Parent = m_parent, Row = a_iRow, Column = a_iColumn };
        }

        public IBlockItemLocation MoveBy(int a_iRow, int a_iColumn)
        {
            // A block with no rows has no valid position to move to.
            if (Parent == null || Parent.Count == 0) return Empty;
            // The row is clamped into the list: row 2 moved by +5 in a 4-row list lands on row 3.
            int iRow = Math.Max(0, Math.Min(Parent.Count - 1, m_Row + a_iRow));
            // The column is clamped to 0 through the row's item count, so the past-the-end slot is
            // reachable: column 1 plus 10 in a 3-item row gives 3.
            int iColumn = Math.Max(0, Math.Min(m_parent[iRow].Count, m_Column + a_iColumn));
            return Parent.CreateLocation(iRow, iColumn);
        }

        /// <summary>
        /// Move the indicated number of items
        /// </summary>
        public IBlockItemLocation MoveByIndex(int a_index)
        {
            if (Parent == null) return Empty;
            // Converting to a flat index, adding the offset and converting back lets a move cross
            // row boundaries; negative offsets move backwards.
            return Parent.ItemIndexToLocation(Parent.LocationToItemIndex(this) + a_index);
        }
        public IBlockItemLocation MoveToIndex(int a_index)
        {
            if (Parent == null) return Empty;
            // This location's own row and column play no part; only its parent is used.
            return Parent.ItemIndexToLocation(a_index);
        }

        public IBlockItemLocation MoveTo(int a_iRow, int a_iColumn)
        {
            if (Parent == null) return Empty;
            return Parent.CreateLocation(a_iRow, a_iColumn);
        }

        public IBlockItemLocation MoveToRowEnd()
        {
            // A row at or past the row count gives Empty instead of indexing a row that is not
            // there.
            if (m_parent == null || Parent.Count <= Row) return Empty;
            // A column equal to the row's item count is the past-the-end slot that IsEndOfRow
            // detects.
            return Parent.CreateLocation(Row, m_parent[Row].Count);
        }

        public IBlockItemLocation MoveToRowStart()
        {
            if (m_parent == null || Parent.Count <= Row) return Empty;
            return Parent.CreateLocation(Row, 0);
        }

        #endregion

        public override string ToString()
        {
            return "Row " + Row + ", Column " + Column;
        }

        /// <summary>
        /// Moves this location to one that can be indexed.
        /// Use this function to convert a location that would trigger an exception to a safe location.
        /// </summary>
        public void Normalize()
        {
            // A past-the-end column is pulled back to the row's last item: in a 4-item row, column
            // 4 becomes 3. With no parent IsEndOfRow is false, so the row is never indexed.
            if (IsEndOfRow)
                Column = m_parent[Row].Count - 1;
         }

        public int Column
        {
            get { return m_Column; }
            set { m_Column = value; }
        }

        public bool IsEnd
        {
            get
            {
                // True once the row is at or past the parent's row count; always false without a
                // parent.
                if (Parent == null || Parent.Count > Row) return false;
                return true;
            }
        }

        public bool IsEndOfRow
        {
            get
            {
                // True when the column is at or past the row's item count; false without a parent.
                if (Parent == null || m_parent[Row].Count > Column) return false;
                return true;
            }
        }

        public bool IsStart
        {
            get { return false; }
        }

        public int Row
        {
            get { return m_Row; }
            set { m_Row = value; }
        }

        /// <summary>
        /// Compute index by walking through the table
        /// </summary>
        public int Index
        {
            get
            {
                // -1 marks a location that has no parent to compute an index against.
                if (Parent == null) return -1;
                return Parent.LocationToItemIndex(this);
            }
        }

        public IBlockAggregator Parent
        {
            get { return m_parent; }
            private set
            {
                // Any value that is not a domBlockList, null included, is ignored and the previous
                // parent stays.
                domBlockList block = value as domBlockList;
                if (block != null)
                    m_parent = block;
            }
        }

        #region IComparable<IBlockItemLocation> Members

        public bool Equals(IBlockItemLocation a_other)
        {
            // Any IBlockItemLocation with the same row and column counts as equal, whatever its
            // type or parent.
            return Row.Equals(a_other.Row) && Column.Equals(a_other.Column);
        }

        public int CompareTo(IBlockItemLocation a_other)
        {
            // Row-major order: (1,9) sorts before (2,0), and within a row the column decides.
            if (Row > a_other.Row) return 1;
            if (Row < a_other.Row) return -1;
            return Column.CompareTo(a_other.Column);
        }

        #endregion

        #region IEquatable<IBlockItemLocation> Members

        public override int GetHashCode()
        {
            // Equal locations share a column, so hashing on it alone stays consistent with Equals.
            return Column;
        }

        public override bool Equals(object a_other)
        {
            IBlockItemLocation other = a_other as IBlockItemLocation;
            return (other != null && Equals(other));
        }

        #endregion
    }
}
