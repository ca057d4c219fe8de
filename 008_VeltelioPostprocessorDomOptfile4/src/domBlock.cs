/*
 * Represents one block of the program as an ordered list of block items, with flags for disabled
 * state and two-line output plus a text description. It tightens the item list's add rules, copies
 * itself or a slice into new blocks, and wraps itself in a one-block list. Reads outside the item
 * range go through GetAt, which returns the factory's shared null item instead of throwing, so
 * First and Last also return that item on an empty block. The three block-level properties raise a
 * notification on every set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Veltelio.Postprocessor.Dom.Fundamental;
using GCodeArcInfo = Veltelio.Postprocessor.Dom.Kinematics48.domTriple<double, double?,Veltelio.Postprocessor.Dom.Optfile48.domLinkList>;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
  public class domBlock :
    domBlockItemList,
    IEquatable<domBlock>
  {
    /// <summary></summary>
    private bool m_Disabled;
    /// <summary></summary>
    private bool m_LongBlock;
    /// <summary></summary>
    private string m_Description = string.Empty;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public domBlock ()
      : base ()
    {
      return;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_list"></param>
    public domBlock (IEnumerable<domBlockItemBase> a_list)
      : base (a_list)
    {
      return;
    }

    /// <summary></summary>
    protected override void AssignActions ()
    {
      base.AssignActions ();

      // Adds this block's own pre-add check: null is refused, any item is accepted as the first
      // one, and tables or nested commands are refused once the block has items, so they can only
      // open a block.
      m_preAdd += delegate (domBlockItemBase a_item)
      {
        if (a_item == null)
          return false;
        if (Count == 0)
          return true;
        if (a_item.IsTable)
          return false;
        if (a_item.IsNestedCommand)
          return false;
        return true;
      };
    }

    /// <summary></summary>
    public override eContext Context { get { return eContext.Block; } }

    public override void Accept (IOptfileVisitorOfBlockList a_visitor)
    {
      if (a_visitor.VisitStart (this))
      {
        foreach (domBlockItemBase l_item in this)
          l_item.Accept (a_visitor);

        a_visitor.VisitEnd (this);
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_start"></param>
    /// <param name="a_end"></param>
    /// <returns></returns>
    public domBlock CopyRange (int a_start, int a_end)
    {
      domBlock l_block = domBlockListFactory.Instance.CreateBlock ();

      // Both ends are clamped to Count and the end is inclusive: with 5 items, CopyRange(2, 10)
      // gives i = 5 and copies items 2, 3 and 4 as clones.
      for (int i = Math.Min (a_end + 1, Count), i2 = Math.Min (a_start, Count); i2 < i; ++i2)
        l_block.Add (this[i2].Clone () as domBlockItemBase);

      // Description and Disabled are carried over; LongBlock keeps the new block's default value.
      l_block.Description = this.Description;
      l_block.Disabled = this.Disabled;

      return l_block;
    }

    #region Replace
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_obj"></param>
    /// <returns></returns>
    public override IBlockAggregator ReplaceItself (IBlockAggregator a_obj)
    {
      // A block is not replaced through this path; every call throws.
      throw new Exception ();
    }
    #endregion Replace

    /// <summary>
    /// Gets an index of this instance in the ProgramBlock.
    /// </summary>
    public int Position
    {
      get
      {
        // Returns -1 when the parent is not a list of blocks; otherwise it returns the block's
        // index in that list.
        IList<domBlock> l_blockList = this.Parent as IList<domBlock>;

        if (l_blockList == null)
          return -1;

        return l_blockList.IndexOf (this);
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public void CleanDeadLinks ()
    {


      return;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public domBlockList CreateBlockList ()
    {
      domBlockList l_list = domBlockListFactory.Instance.CreateBlockList ();
      l_list.Add (this);

      return l_list;
    }

    /// <summary>
    /// 
    /// </summary>
    public bool IsComplete
    {
      get
      {
        // A block counts as complete when its first item is a block number, a nested command or a
        // table. On an empty block, First is the shared null item.
        if (First.IsBlockNumber)
          return true;
        if (First.IsNestedCommand)
          return true;
        if (First.IsTable)
          return true;
        return false;
      }
    }
    /// <summary>
    /// 
    /// </summary>
    public bool IsEmpty { get { return Count == 0; } }

    /// <summary>
    /// Reads the first item through GetAt, so on an empty block this asks the shared null item.
    /// </summary>
    public bool IsNestedCommand { get { return GetAt (0).IsNestedCommand; } }

    /// <summary>
    /// Overriden in derived classes to indicate that the block is null.
    /// </summary>
    public virtual bool IsNull { get { return false; } }

    /// <summary>
    /// 
    /// </summary>
    public domBlockItemBase First { get { return GetAt (0); } }
    /// <summary>
    /// 
    /// </summary>
    public domBlockItemBase Last { get { return GetAt (Count - 1); } }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_iIndex"></param>
    /// <returns></returns>
    internal domBlockItemBase GetAt (int a_iIndex)
    {
      // An index below 0, or at or past Count, gives the factory's shared null item instead of
      // throwing. With 3 items, GetAt(3) and GetAt(-1) both return it.
      if (a_iIndex < 0)
        return domBlockListFactory.Instance.CreateBlockItemNull ();
      if (a_iIndex >= Count)
        return domBlockListFactory.Instance.CreateBlockItemNull ();

      return this[a_iIndex];
    }

    public bool Equals (domBlock a_other)
    {
      // Compares the block flags and the description first, then leaves the item comparison to the
      // list's Equals.
      if (!m_LongBlock.Equals (a_other.m_LongBlock))
        return false;

      if (!m_Disabled.Equals (a_other.m_Disabled))
        return false;

      if (!m_Description.Equals (a_other.m_Description))
        return false;

      return base.Equals (a_other);
    }

    public override object Clone ()
    {
      // Fields are set directly, so building the copy raises no notifications. Each item is added
      // as its own Clone().
      domBlock l_block = new domBlock ();
      l_block.m_Description = m_Description;
      l_block.m_Disabled = m_Disabled;
      l_block.m_LongBlock = m_LongBlock;

      foreach (domBlockItemBase l_item in this)
        l_block.Add (l_item.Clone () as domBlockItemBase);

      return l_block;
    }

    #region Notification

    /// <summary>
    /// Gets or sets the flag showing whether the block is disabled.
    /// </summary>
    [Comparable]
    public bool Disabled
    {
      get { return m_Disabled; }
      // This setter and the two below it notify on every assignment, even when the value is
      // unchanged, unlike OutputToTape on items.
      set { m_Disabled = value; Notify (CreateNotification (eAction.Disabled, this)); }
    }

    /// <summary>
    /// Gets or sets a text description of a block.
    /// </summary>
    [Comparable]
    public virtual string Description
    {
      get { return m_Description; }
      set { m_Description = value; Notify (CreateNotification (eAction.Description, this)); }
    }

    /// <summary>
    /// Gets or sets the flag showing whether block is written on two lines.
    /// </summary>
    [Comparable]
    public bool LongBlock
    {
      get { return m_LongBlock; }
      set { m_LongBlock = value; Notify (CreateNotification (eAction.LongBlock, this)); }
    }
    #endregion Notification
  }
}
