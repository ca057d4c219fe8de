namespace Veltelio.Postprocessor.Dom.UILogic
{
    /// <summary>
    /// Value type holding a row and a column. Copies are independent. The default value is row 0,
    /// column 0, and neither field is checked against any range.
    /// </summary>
    public struct uilPosition
    {
        /// <summary>
        ///  Constructor
        /// </summary>
        public uilPosition(int a_row, int a_column)
        {
            m_row = a_row;
            m_column = a_column;
        }

        private int m_row;
        /// <summary>
        /// Gets or sets the <see cref="UILogic.uilPosition"/> row.
        /// </summary>
        /// <value>The row.</value>
        public int Row { get { return m_row; } set { m_row = value; } }

        private int m_column;
        /// <summary>
        /// Gets or sets the <see cref="UILogic.uilPosition"/> column.
        /// </summary>
        /// <value>The column.</value>
        public int Column { get { return m_column; } set { m_column = value; } }
    }
}
