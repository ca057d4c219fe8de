/*
 * Holds a row and column position inside a domBlockList and moves it by delegating to that parent
 * list, which converts between positions and linear item indexes and creates new locations. Every
 * move returns a new location instead of changing this one, and without a parent each move returns
 * Empty. Equality and ordering look only at Row and Column, ignoring the parent, and order
 * positions row by row, then by column.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  /// <summary>
  /// Содержит информацию о местоположении блока данных в двумерном списке
  /// </summary>
  public struct domBlockListLocation : IBlockItemLocation, IEquatable<IBlockItemLocation>, IComparable<IBlockItemLocation>
  {
    private int m_Column;
    private int m_Row;
    private domBlockList m_parent;

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="a_parent"></param>
    /// <param name="a_row"></param>
    /// <param name="a_column"></param>
    public domBlockListLocation(domBlockList a_parent, int a_row, int a_column)
    {
      m_Row = a_row;
      m_Column = a_column;
      m_parent = a_parent;
    }
    /// <summary>
    /// Empty has no parent and both coordinates at -1, so IsEmpty is true for it; IsEmpty is also
    /// true for any location with a single negative coordinate.
    /// </summary>
    public static domBlockListLocation Empty
    {
      get { return m_empty; }
    }
    public bool IsEmpty
    {
      get { return Column < 0 || Row < 0; }
    }
    private static domBlockListLocation m_empty = new domBlockListLocation(null, -1, -1);

    #region IBlockItemLocation Members

    public object MoveBeyondRowEnd()
    {
      return null;
    }

    public IBlockItemLocation Create(int a_iRow, int a_iColumn)
    {
      // The object initializer goes through the private Parent setter, so the new location shares
      // this one's parent list.
      return new domBlockListLocation { Parent = m_parent, Row = a_iRow, Column = a_iColumn };
    }

    public IBlockItemLocation MoveBy(int a_iRow, int a_iColumn)
    {
      if (Parent == null) return Empty;

      // Each coordinate is clamped at zero, so moving row 1 by -3 lands on row 0 rather than a
      // negative row.
      int nrow = Math.Max(0, m_Row + a_iRow);
      int ncol = Math.Max(0, m_Column + a_iColumn);
      return Parent.CreateLocation(nrow, ncol);
    }

    public IBlockItemLocation MoveByIndex(int a_index)
    {
      if (Parent == null) return Empty;

      // Converts to a linear item index, adds the offset and converts back, so a move can cross
      // row boundaries.
      return Parent.IndexToLocation(Parent.LocationToItemIndex(this) + a_index);
    }

    public IBlockItemLocation MoveToIndex(int a_index)
    {
      if (Parent == null) return Empty;

      return Parent.IndexToLocation(a_index);
    }

    public IBlockItemLocation MoveTo(int a_iRow, int a_iColumn)
    {
      if (Parent == null) return Empty;

      return Parent.CreateLocation(a_iRow, a_iColumn);
    }

    public IBlockItemLocation MoveToRowEnd()
    {
      if (null == m_parent)
        return Empty;

      if (Parent.Count <= Row)
        return Empty;

      // The column equals the row's item count, one past its last item, so a row of 3 items gives
      // column 3, which IsEndOfRow reports as end of row.
      return Parent.CreateLocation(
        Row,
        m_parent[Row].Count);
    }

    public IBlockItemLocation MoveToRowStart()
    {
      if (null == m_parent)
        return Empty;

      if (Parent.Count <= Row)
        return Empty;

      return Parent.CreateLocation(Row, 0);
    }

    public override string ToString()
    {
      return ("Row " + Row.ToString() + ", Column " + Column.ToString());
    }

    public void Normalize()
    {
      // Pulls an end-of-row column back onto the last item: for a row of 3 items the column
      // becomes 2.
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
        if (Parent == null) return false;
        // A location counts as the end only once its row is at or past the list's row count.
        if (Parent.Count > Row) return false;

        return true;
      }
    }

    public bool IsEndOfRow
    {
      get
      {
        if (Parent == null) return false;
        if (m_parent.Count == 0) return true;

        if (m_parent.Count <= Row)
          return true;

        // On a nested command row, column 0 or below is never end of row, even if that row has no
        // items.
        if (m_parent[Row] is domBlockNestedCommand)
          if (Column <= 0)
            return false;

        if (m_parent[Row].Count > Column)
          return false;

        return true;
      }
    }

    public bool IsStart { get { return false; } }

    public int Row
    {
      get { return m_Row; }
      set { m_Row = value; }
    }

    public int Index
    {
      get
      {
        if (Parent == null) return -1;
        return Parent.LocationToItemIndex(this);
      }
    }

    public IBlockAggregator Parent
    {
      get { return m_parent; }
      private set
      {
        // Values that are not a domBlockList are ignored and leave the parent unchanged.
        if (value is domBlockList)
          m_parent = value as domBlockList;
      }
    }

    #endregion

    #region IEquatable<IBlockItemLocation> members

    public bool Equals(IBlockItemLocation a_other)
    {
      if (m_Row != a_other.Row)
        return false;

      if (m_Column != a_other.Column)
        return false;

      return true;
    }

    #endregion

    #region IComparable<IBlockItemLocation> Members

    public int CompareTo(IBlockItemLocation a_other)
    {
      if (m_Row > a_other.Row) return 1;
      if (m_Row < a_other.Row) return -1;
      return m_Column.CompareTo(a_other.Column);
    }

    #endregion

    #region object Members

    public override int GetHashCode()
    {
      // Equal locations always share a Column, so using it as the hash stays consistent with
      // Equals.
      return Column;
    }

    public override bool Equals(object a_other)
    {
      return (a_other is IBlockItemLocation   // Исключит вызов для null
        && Equals((IBlockItemLocation) a_other));
    }

    #endregion
  }
}
