using System;

namespace Veltelio.Postprocessor.Dom.Optfile48 {
    /// <summary>
    /// Structure that implements IBlockItemLocation to describe a location in a list of block
    /// items in a given block, usually in conjunction with a domBlockItemList.
    /// </summary>
    public struct domItemListLocation : IBlockItemLocation, System.IEquatable<IBlockItemLocation>, System.IComparable<IBlockItemLocation> {
        /// <summary>
        /// A static empty object
        /// </summary>
        private static domItemListLocation m_empty = new domItemListLocation(null, -1);
        /// <summary>
        /// The column value for this item location.
        /// </summary>
        private int m_column;
        /// <summary>
        /// The domBlockItemList for this item location.
        /// </summary>
        private domBlockItemList m_parent;
        /// <summary>
        /// Constructor to create a new item list location.
        /// </summary>
        /// <param name="a_parent">A block item list parent, must not be null</param>
        /// <param name="a_column">The column index, including 0 for start of the row.</param>
        public domItemListLocation(domBlockItemList a_parent, int a_column) {
            // Column -1 with a null parent is used only for Empty; other code that reads the
            // parent assumes it is not null.
            m_column = a_column;
            m_parent = a_parent;
        }
        /// <summary>
        /// Column
        /// </summary>
        public int Column {
            get {
                return m_column;
            }
            private set {
                m_column = value;
            }
        }
        /// <summary>
        /// Create a new IBlockItemLocation from current structure values
        /// </summary>
        /// <param name="a_iRow">Row index</param>
        /// <param name="a_iColumn">Column index</param>
        public IBlockItemLocation Create(int a_iRow, int a_iColumn) {
            // Row is ignored; only the parent and column are carried over, so the result is a
            // location in the same list.
            domItemListLocation location = new domItemListLocation();
            // The Parent setter ignores anything that is not a domBlockItemList, so a null parent
            // leaves the new location's parent null.
            location.Parent = this.m_parent;
            location.Column = a_iColumn;
            return location;
        }
        /// <summary>
        /// Static IBlockItemLocation instance that can be used as an empty value for initialsiation
        /// purposes.
        /// </summary>
        public static domItemListLocation Empty {
            get { return m_empty; }
        }
        /// <summary>
        /// Index (same as Column)
        /// </summary>
        public int Index {
            get { return Column; }
        }
        /// <summary>
        /// Is this instance the empty instance?
        /// </summary>
        public bool IsEmpty {
            // Equality compares columns only, so any location at column -1 counts as empty
            // whatever its parent.
            get { return Equals(Empty); }
        }
        /// <summary>
        /// Whether this is the end of the block items in the parent list. This could be actual
        /// end or off the end one.
        /// </summary>
        public bool IsEnd {
            // Both Count and any column beyond it count as the end; calling this on Empty fails
            // because its parent is null.
            get { return Column >= m_parent.Count; }
        }
        /// <summary>
        /// Whether this is the end of the block items in the parent list. In this case this is
        /// the same as IsEnd.
        /// </summary>
        public bool IsEndOfRow {
            get { return IsEnd; }
        }
        /// <summary>
        /// Whether this describes the start of the row.
        /// </summary>
        public bool IsStart {
            get { return Column == 0; }
        }
        /// <summary>
        /// Not applicable for block item lists.
        /// </summary>
        /// <returns></returns>
        public object MoveBeyondRowEnd() {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Move relative to current location, use only the value that is relevant to this type of
        /// location (Index)
        /// </summary>
        /// <param name="a_iRow">Row delta</param>
        /// <param name="a_iColumn">Column delta</param>
        /// <returns>The new IBlockItemLocation</returns>
        public IBlockItemLocation MoveBy(int a_iRow, int a_iColumn) {
            return MoveByIndex(a_iColumn);
        }
        /// <summary>
        /// Move relative.
        /// </summary>
        /// <param name="a_index">Index delta</param>
        /// <returns>The new IBlockItemLocation</returns>
        public IBlockItemLocation MoveByIndex(int a_index) {
            // The result is clamped to 0..Count. For example, column 3 moved by 5 in a list of 4
            // gives 4, and moved by -9 gives 0.
            return Create(0, Math.Min(Parent.Count, Math.Max(0, m_column + a_index)));
        }
        /// <summary>
        /// Move to specified column index
        /// </summary>
        /// <param name="a_iRow">Row, ignored for Item Lists</param>
        /// <param name="a_iColumn">Column index</param>
        /// <returns>The new IBlockItemLocation</returns>
        public IBlockItemLocation MoveTo(int a_iRow, int a_iColumn) {
            return MoveToIndex(a_iColumn);
        }
        /// <summary>
        /// Move to specified column index
        /// </summary>
        /// <param name="a_index">Column index</param>
        /// <returns>The new IBlockItemLocation</returns>
        public IBlockItemLocation MoveToIndex(int a_index) {
            // Count itself is allowed as the one-past-the-end position, so the end stays
            // reachable.
            return Create(0, Math.Min(Parent.Count, Math.Max(0, a_index)));
        }
        /// <summary>
        /// Move to the row end
        /// </summary>
        /// <returns>The new IBlockItemLocation</returns>
        public IBlockItemLocation MoveToRowEnd() {
            return MoveToIndex(Parent.Count);
        }
        /// <summary>
        /// Move to the row start
        /// </summary>
        /// <returns>The new IBlockItemLocation</returns>
        public IBlockItemLocation MoveToRowStart() {
            return MoveToIndex(0);
        }
        /// <summary>
        /// Normalise this object by moving index to the last block item if the index is beyond
        /// the end.
        /// </summary>
        public void Normalize() {
            if (IsEndOfRow) {
                // With an empty list this sets the column to -1, which then equals Empty.
                Column = m_parent.Count - 1;
            }
        }
        /// <summary>
        /// Parent
        /// </summary>
        public IBlockAggregator Parent {
            get { return m_parent; }
            // Assignments that are not a domBlockItemList are dropped, so the old parent is kept.
            private set { domBlockItemList parent = value as domBlockItemList; if (parent != null) m_parent = parent; }
        }
        /// <summary>
        /// Row
        /// </summary>
        public int Row {
            get {
                return 0;
            }
            // Item lists have a single row, so assignments are discarded and Row always reads 0.
            set {
      
            }
        }
        /// <summary>
        /// On equality
        /// </summary>
        /// <param name="a_other">Other location</param>
        /// <returns>Whether the have the same index</returns>
        public bool Equals(IBlockItemLocation a_other) {
            // Only columns are compared, so locations in different lists at the same index are
            // equal; a null argument throws.
            return this.Column == a_other.Column;
        }
        /// <summary>
        /// Comparison method
        /// </summary>
        /// <param name="a_other">Other value to compare to</param>
        /// <returns>Standard comopare value</returns>
        public int CompareTo(IBlockItemLocation a_other) {
            if (this.Column > a_other.Column) return 1;
            else if (this.Column < a_other.Column) return -1;
            return 0;
        }
        /// <summary>
        /// Implements VB like GetHashCode
        /// </summary>
        public override int GetHashCode() {
            // Matches Equals, which compares only Column, so equal locations hash the same.
            return Column;
        }
        /// <summary>
        /// Implements VB like Equals
        /// </summary>
        /// <param name="a_other"></param>
        /// <returns></returns>
        public override bool Equals(object a_other) {
            IBlockItemLocation other = a_other as IBlockItemLocation;
            // A non-location or null argument returns false instead of throwing.
            return other != null && Equals(other);
        }
        /// <summary>
        /// Implements VB like ToString that includes the name of the class.
        /// </summary>
        public override string ToString() {
            return "Position " + this.Column.ToString();
        }
    }
}
