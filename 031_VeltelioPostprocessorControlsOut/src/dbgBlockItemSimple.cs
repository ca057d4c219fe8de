using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  /// <summary>
  /// Debug item
  /// </summary>
  public abstract class dbgBlockItemSimple : dbgChild, IDebugBlockItem
  {
    #region Variables
    /// <summary>
    /// String representation of the item.
    /// </summary>
    protected string m_value;

    /// <summary>
    /// The position - the index of this item in the parent block.
    /// </summary>
    protected int m_position;

    /// <summary>
    /// The block index - what number block this item is found in.
    /// </summary>
    protected int m_blockIndex;
    #endregion

    #region Properties
    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <value>
    /// The value.
    /// </value>
    [Comparable]
    public string Value
    {
      get { return m_value; }
    }
    #endregion

    #region IPostDBOptionBlockItem Members
    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    [Comparable]
    public virtual string Name
    {
      // Simple items have no name of their own; subclasses override this when the comparison
      // should take a name into account.
      get { return string.Empty; }
    }

    /// <summary>
    /// Gets the items.
    /// </summary>
    /// <value>
    /// The items.
    /// </value>
    public IEnumerable<IDebugElement> Items
    {
      // A simple item is its own single child, so callers can walk Items in the same way for
      // leaves and parents.
      get { yield return this; }
    }

    /// <summary>
    /// Gets the position.
    /// </summary>
    /// <value>
    /// The position.
    /// </value>
    public int Position
    {
      // Index of the item inside its block; the navigation helper clamps it to the last
      // option-file item when it is out of range.
      get { return m_position; }
    }

    /// <summary>
    /// Gets the index of the block.
    /// </summary>
    /// <value>
    /// The index of the block.
    /// </value>
    public int BlockIndex
    {
      get { return m_blockIndex; }
    }
    #endregion
  }
}
