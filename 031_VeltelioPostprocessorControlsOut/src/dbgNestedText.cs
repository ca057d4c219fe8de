namespace Veltelio.Postprocessor.Controls.OutputView
{
  using System.Collections.Generic;

  /// <summary>
  /// Part of the PostDB option file model.
  /// </summary>
  public class dbgNestedText : dbgParentElementBase
  {
    /// <summary>
    /// The value
    /// </summary>
    private string m_value;

    /// <summary>
    /// Prevents a default instance of the <see cref="dbgNestedText"/> class from being created.
    /// </summary>
    private dbgNestedText()
    {
    }

    #region Factory
    /// <summary>
    /// Creates the specified debug text.
    /// </summary>
    /// <param name="a_id">The identifier.</param>
    /// <param name="a_name">The name.</param>
    /// <param name="a_value">The value.</param>
    /// <param name="a_blockIndex">The index of the block.</param>
    /// <param name="a_position">The position.</param>
    /// <param name="a_textLineNumber">The text line number.</param>
    /// <param name="a_parent">The parent.</param>
    /// <returns></returns>
    public static dbgNestedText Create(string a_id, string a_name, string a_value, int a_blockIndex, int a_position, int a_textLineNumber, dbgParentElementBase a_parent)
    {
      // The parent is stored here, but the parent's own item list is not updated by this factory.
      return new dbgNestedText
      {
        m_name = a_name,
        m_id = a_id,
        m_value = a_value,
        m_blockIndex = a_blockIndex,
        m_position = a_position,
        m_parentElement = a_parent,
        TextLineNumber = a_textLineNumber
      };
    }
    #endregion

    #region Overrides
    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <returns></returns>
    public override string Value
    {
      get { return m_value; }
    }

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      // Null when created with a null value; the comparison reader then treats any command whose
      // text is only this as empty.
      return m_value;
    }

    /// <summary>
    /// Accepts the specified a_visitor.
    /// </summary>
    /// <param name="a_visitor">The a_visitor.</param>
    public override void Accept(IDebugModelVisitor a_visitor)
    {
      // A nested text is a leaf for visitors, so there is no VisitStart or VisitEnd pair and no
      // visit of child items.
      a_visitor.Visit(this);
    }

    /// <summary>
    /// Gets the items.
    /// </summary>
    /// <value>
    /// The items.
    /// </value>
    public override IEnumerable<IDebugElement> Items
    {
      // Yields itself as its single child, in the same way as a simple block item.
      get { yield return this; }
    }
    #endregion
  }
}
