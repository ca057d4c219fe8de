using System;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  /// <summary>
  /// Представляет диапазон элементов в двумерном списке данных из двух ячеек, включая оба конца диапазона
  /// </summary>
  public struct domBlockItemRange
  {
    private IBlockAggregator m_parent;
    private IBlockItemLocation m_start;
    private IBlockItemLocation m_end;

    public domBlockItemRange(IBlockAggregator a_parent,
      int a_startRow,
      int a_startColumn,
      int a_endRow,
      int a_endColumn)
      : this(a_parent,
        new domBlockListLocation(a_parent as domBlockList, a_startRow, a_startColumn),
        new domBlockListLocation(a_parent as domBlockList, a_endRow, a_endColumn))
    {
    }

    public domBlockItemRange(IBlockAggregator a_parent,
      IBlockItemLocation a_start,
      IBlockItemLocation a_end)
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
      // Compares only the start and end coordinates with (-1,-1); the parent is not considered.
      get { return Equals(Empty); }
    }

    public IBlockAggregator Parent
    {
      get { return m_parent; }
      private set {m_parent = value;}
    }

    /// <summary>
    /// Начало диапазона
    /// </summary>
    public IBlockItemLocation Start
    {
      get { return m_start; }
      set { m_start = value; }
    }

    /// <summary>
    /// Конец диапазона
    /// </summary>
    public IBlockItemLocation End
    {
      get { return m_end; }
      set { m_end = value; }
    }

    /// <summary>
    /// Длина (количество ячеек) диапазона
    /// </summary>
    public int Length
    {
      get
      {
        if (Parent == null) return -1;

        // A range that starts and ends at the end of the same row covers no cells.
        if (Start.IsEndOfRow && End.IsEndOfRow
            && Start.Row == End.Row)
          return 0;

        // Inclusive count from linear indexes, whichever end is larger. For example, indexes 4 and
        // 7 give 4.
        int len = Math.Max(Parent.LocationToItemIndex(End), Parent.LocationToItemIndex(Start))
                  - Math.Min(Parent.LocationToItemIndex(End), Parent.LocationToItemIndex(Start)) + 1;
        // An end at a row end is one past the last item, so it is not counted. Indexes 4 to 7 then
        // give 3.
        if (End.IsEndOfRow)
          len--;
        return len;
      }
    }

    /// <summary>
    /// Сдвигает диапазон по строке или столбцу
    /// </summary>
    /// <param name="a_row">Количество строк, на которое сдвигается диапазон. Положительно для сдвига
    /// вниз по строкам и отрицательно для сдвига вверх</param>
    /// <param name="a_column">Количество столбцов, на которое сдвигается диапазон. Положительно для сдвига
    /// к правой границе диапазона и отрицательно для сдвига к левой</param>
    /// <returns>Диапазон, сдвинутый на указанное количество строк и столбцов</returns>
    public domBlockItemRange MoveBy(int a_row, int a_column)
    {
      if (Parent == null) return Empty;

      // Each end is shifted and clamped at zero separately, so a shift past the top edge can
      // shorten the range.
      return Parent.CreateRange(Start.MoveBy(a_row, a_column), End.MoveBy(a_row, a_column));
    }

    /// <summary>
    /// Сдвигает диапазон по абсолютному индексу
    /// </summary>
    /// <param name="a_index">Количество ячеек, на которое следует сдвинуть диапазон.</param>
    /// <returns>Диапазон, сдвинутый на указанное количество ячеек</returns>
    public domBlockItemRange MoveByIndex(int a_index)
    {
      if (Parent == null) return Empty;

      return Parent.CreateRange(Start.MoveByIndex(a_index), End.MoveByIndex(a_index));
    }

    /// <summary>
    /// Переносит диапазон в указанное местоположение
    /// </summary>
    /// <param name="a_location">Объект, содержащий местоположение, в которое следует переместить диапазон</param>
    /// <returns>Диапазон, перемещенный в указанное местоположение</returns>
    public domBlockItemRange MoveTo(IBlockItemLocation a_location)
    {
      return MoveTo(a_location.Row, a_location.Column);
    }

    /// <summary>
    /// Переносит диапазон в указанное местоположение
    /// </summary>
    /// <param name="a_row">Строка, в которую следует перенести диапазон</param>
    /// <param name="a_column">Столбец, в который следует перенести диапазон</param>
    /// <returns>Диапазон, перемещенный в указанное местоположение</returns>
    public domBlockItemRange MoveTo(int a_row, int a_column)
    {
      if (Parent == null) return Empty;

      // Keeps Length by placing the end Length - 1 cells after the new start, counted by linear
      // index.
      return Parent.CreateRange(
        Parent.CreateLocation(a_row, a_column),
        Parent.CreateLocation(a_row, a_column).MoveByIndex(Length - 1));
    }

    /// <summary>
    /// Переносит диапазон в указанное линейное местоположение
    /// </summary>
    /// <param name="a_index">Индекс, в который следует перенести диапазон</param>
    /// <returns>Диапазон, перемещенный в указанное местоположение</returns>
    public domBlockItemRange MoveToIndex(int a_index)
    {
      if (Parent == null) return Empty;

      // A negative target index is treated as 0.
      a_index = Math.Max(0, a_index);

      return Parent.CreateRange(
        Start.MoveToIndex(a_index),
        Start.MoveToIndex(a_index + Length - 1));
    }

    public override string ToString()
    {
      return "Start: " + Start.ToString() + "; End: " + End.ToString() + ";";
    }

    /// <summary>
    /// Null parent: all moves on Empty return Empty and its Length is -1.
    /// </summary>
    private static domBlockItemRange m_empty = new domBlockItemRange(null, domBlockListLocation.Empty, domBlockListLocation.Empty);

    #region Object members

    public override int GetHashCode()
    {
      // Equal ranges have equal starts, so hashing on Start.Row agrees with Equals.
      return Start.Row;
    }

    public override bool Equals(object a_other)
    {
      return (a_other is domBlockItemRange // Always false for null.
              && Equals((domBlockItemRange) a_other));
    }

    #endregion

    #region Equality members

    public bool Equals(domBlockItemRange a_other)
    {
      return Start.Equals(a_other.Start)
             && End.Equals(a_other.End);
    }

    #endregion
  }
}
