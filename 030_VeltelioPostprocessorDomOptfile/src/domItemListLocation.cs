/*
 * Marks a position in a domBlockItemList, treating the list as a single row of columns so that
 * IBlockItemLocation callers can use row and column on a flat list. Row always reads 0 and its
 * setter ignores input. The row-and-column moves pass only the column on to the index moves, which
 * clamp into 0..Count and return new locations instead of changing this one. Equality, ordering
 * and hashing use Column alone.
 */
using System;
using System.Linq;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public struct domItemListLocation : IBlockItemLocation
    {
        /// <summary>
        /// The shared Empty value has column -1 and no parent. IsEmpty compares against it, so any
        /// location whose Column is -1 counts as empty, whatever its list.
        /// </summary>
        private static domItemListLocation m_empty = new domItemListLocation(null, -1);

        public domItemListLocation(domBlockItemList a_parent, int a_column)
        {
            m_column = a_column;
            m_parent = a_parent;
        }

        int m_column;

        public int Column
        {
            get
            {
                return m_column;
            }
            private set
            {
                m_column = value;
            }
        }

        public IBlockItemLocation Create(int a_iRow, int a_iColumn)
        {
            return new domItemListLocation { Parent = m_parent, Column = a_iColumn };
        }

        public static domItemListLocation Empty
        {
            get { return m_empty; }
        }

        public int Index
        {
            get { return Column; }
        }

        public bool IsEmpty
        {
            get { return Equals(Empty); }
        }

        public bool IsEnd
        {
            get { return Column >= m_parent.Count; }
        }

        public bool IsEndOfRow
        {
            get { return IsEnd; }
        }

        public bool IsStart
        {
            get { return Column == 0; }
        }

        public object MoveBeyondRowEnd()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IBlockItemLocation MoveBy(int a_iRow, int a_iColumn)
        {
            return MoveByIndex(a_iColumn);
        }

        public IBlockItemLocation MoveByIndex(int a_index)
        {
            // The target is clamped to 0..Count inclusive. From column 3 in a 5-item list, +4
            // gives 7, which clamps to 5 so IsEnd is true; -10 clamps to 0.
            return Create(0, Math.Min(Parent.Count, Math.Max(0, m_column + a_index)));
        }

        public IBlockItemLocation MoveTo(int a_iRow, int a_iColumn)
        {
            return MoveToIndex(a_iColumn);
        }

        public IBlockItemLocation MoveToIndex(int a_index)
        {
            return Create(0, Math.Min(Parent.Count, Math.Max(0, a_index)));
        }

        public IBlockItemLocation MoveToRowEnd()
        {
            return MoveToIndex(Parent.Count);
        }

        public IBlockItemLocation MoveToRowStart()
        {
            return MoveToIndex(0);
        }

        public void Normalize()
        {
            // An end position is pulled back onto the last item. On an empty list, Column becomes
            // -1, which equals Empty.
            if (IsEndOfRow)
                Column = m_parent.Count - 1;
        }

        domBlockItemList m_parent;

        public IBlockAggregator Parent
        {
            get
            {
                return m_parent;
            }
            private set
            {
                // Only a domBlockItemList is accepted; any other aggregator leaves the parent as
                // it was, which is null in a struct fresh from Create.
                if (value is domBlockItemList)
                    m_parent = value as domBlockItemList;
            }
        }

        public int Row
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        #region IEquatable<IBlockItemLocation> Members

        public bool Equals(IBlockItemLocation a_other)
        {
            // Only Column is compared, so locations in different lists with the same column count
            // as equal.
            return Column == a_other.Column;
        }

        #endregion

        #region IComparable<IBlockItemLocation> Members

        public int CompareTo(IBlockItemLocation a_other)
        {
            if (Column > a_other.Column) return 1;
            if (Column < a_other.Column) return -1;
            return 0;
        }

        #endregion

        #region Overrides

        public override int GetHashCode()
        {
            return Column;
        }

        public override bool Equals(object a_other)
        {
            return a_other is IBlockItemLocation && Equals(a_other as IBlockItemLocation);
        }

        public override string ToString()
        {
            return "Position " + Column;
        }

        #endregion
    }
}
