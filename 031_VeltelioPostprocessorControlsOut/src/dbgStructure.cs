namespace Veltelio.Postprocessor.Controls.OutputView
{
  using System.Collections.Generic;
  using System.Linq;
  using Veltelio.Postprocessor.Dom.Fundamental;

  /// <summary>
  /// Part of the PostDB option file model.
  /// Represents a debug structure
  /// </summary>
  public class dbgStructure : dbgParentElementBase, IDebugBlockItem
  {
    /// <summary>
    /// The items
    /// </summary>
    private dbgBlockItemList m_items = new dbgBlockItemList();

    #region Factory
    /// <summary>
    /// Creates the specified debug structure.
    /// </summary>
    /// <param name="a_id">The identifier.</param>
    /// <param name="a_name">The name.</param>
    /// <param name="a_position">The position.</param>
    /// <param name="a_textStart">The text start.</param>
    /// <returns></returns>
    public static dbgStructure Create(string a_id, string a_name, int a_position, long a_textStart)
    {
      // The parent element is not set by this factory; it stays null unless it is assigned
      // afterwards.
      return new dbgStructure
      {
        m_id = a_id,
        m_name = a_name,
        m_position = a_position,
        TextStart = a_textStart
      };
    }
    #endregion

    #region Overrides
    /// <summary>
    /// Accepts the specified a_visitor.
    /// </summary>
    /// <param name="a_visitor">The a_visitor.</param>
    public override void Accept(IDebugModelVisitor a_visitor)
    {
      // When VisitStart returns false, the items are skipped and VisitEnd is not called either.
      if (a_visitor.VisitStart(this))
      {
        foreach (var elem in m_items)
        {
          elem.Accept(a_visitor);
        }
        a_visitor.VisitEnd(this);
      }
    }

    /// <summary>
    /// Adds the item.
    /// </summary>
    /// <param name="item">The item.</param>
    public void AddItem(IDebugBlockItem item)
    {
      // Null items are silently ignored, so the items in the list are never null.
      if (item != null)
      {
        m_items.Add(item);
      }
    }

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      string result = string.Empty;
      // The text is all item texts joined without a separator; it is an empty string when there
      // are no items.
      return m_items.Aggregate(result, (str, o) => str += o.ToString());
    }

    /// <summary>
    /// Gets the items.
    /// </summary>
    /// <value>
    /// The items.
    /// </value>
    public override IEnumerable<IDebugElement> Items
    {
      get
      {
        foreach (IDebugBlockItem elem in m_items)
        {
          yield return elem;
        }
      }
    }
    #endregion
  }
}
