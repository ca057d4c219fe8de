/*
 * Holds an ordered list of block items and gives it the IBlockAggregator operations: locations,
 * ranges, copy, insert, remove and replace. Positions are single-row: every row argument is
 * ignored, and a location's Column is the item index, clamped to 0..Count, where Count means one
 * past the last item. Copy operations clone items into a new domBlockList, while inserts take the
 * items from blocks without cloning them. Add and Remove notifications are folded into
 * ReferenceUpdate, the same way items fold theirs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Veltelio.Postprocessor.Dom.Kinematics48;
using Veltelio.Postprocessor.Dom.Fundamental;
using GCodeArcInfo = Veltelio.Postprocessor.Dom.Kinematics48.domTriple<double, double?,Veltelio.Postprocessor.Dom.Optfile48.domLinkList>;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
  /// <summary>
  /// 
  /// </summary>
  public class domBlockItemList :
    domArrayElementList<domBlockItemBase, IOptfileVisitorOfBlockList>,
    IBlockAggregator
  {
    /// <summary></summary>
    public domBlockItemList ()
    {
    }

    /// <summary></summary>
    /// <param name="a_list"></param>
    public domBlockItemList (IEnumerable<domBlockItemBase> a_list) :
      base (a_list)
    {
    }

    /// <summary></summary>
    protected override void AssignActions ()
    {
      base.AssignActions ();

      // Null is refused, and block numbers are refused unless this list is a domBlock, even when
      // the list is empty. Any other item may come first, but after it tables and nested commands
      // are refused. For example, a table added to an empty list is accepted, while one added
      // behind a parameter is refused.
      m_preAdd += delegate (domBlockItemBase a_item)
      {
        if (a_item == null)
          return false;
        if (!(this is domBlock) && a_item.IsBlockNumber)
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
    /// <param name="a_item"></param>
    /// <returns></returns>
    protected override domBlockItemBase ReplaceItem (domBlockItemBase a_item)
    {
      // A column item is swapped for a new parameter item built on the column's referenced
      // parameter. Every other item passes through as is.
      if (a_item.IsColumn)
        return domBlockListFactory.Instance.CreateBlockItemParameter (a_item.Reference as domParameterBase);
      return a_item;
    }
    #region Notifications
    /// <summary></summary>
    public override eContext Context { get { return eContext.BlockList; } }
    /// <summary></summary>
    public IList<domBlockItemBase> Items { get { return this; } }
    #region IBlockAggregator Methods
    #region Collection

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_item"></param>
    /// <returns></returns>
    public bool ContainsItem (domBlockItemBase a_item)
    {
      return Contains (a_item);
    }

    #endregion Collection
    #region Location
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_iColumn"></param>
    /// <returns></returns>
    public IBlockItemLocation CreateLocation (int a_iColumn)
    {
      return CreateLocation (0, a_iColumn);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_iRow"></param>
    /// <param name="a_iColumn"></param>
    /// <returns></returns>
    public IBlockItemLocation CreateLocation (int a_iRow, int a_iColumn)
    {
      // The row is ignored and the column is clamped to 0..Count. With 4 items, column 9 gives 4
      // (past the end) and column -2 gives 0.
      return new domItemListLocation (this, Math.Min (Count, Math.Max (0, a_iColumn)));
    }

    public domBlockItemRange CreateRange (IBlockItemLocation a_start, IBlockItemLocation a_end)
    {
      return new domBlockItemRange (this, a_start, a_end);
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_startColumn"></param>
    /// <param name="a_endColumn"></param>
    /// <returns></returns>
    public domBlockItemRange CreateRange (int a_startColumn, int a_endColumn)
    {
      // Row 0 is passed for both ends, and the four-argument overload ignores rows anyway.
      return CreateRange (0, a_startColumn, 0, a_endColumn);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_startRow"></param>
    /// <param name="a_startColumn"></param>
    /// <param name="a_endRow"></param>
    /// <param name="a_endColumn"></param>
    /// <returns></returns>
    public domBlockItemRange CreateRange (int a_startRow, int a_startColumn, int a_endRow, int a_endColumn)
    {
      // Rows are dropped; both ends go through the clamped CreateLocation.
      return CreateRange (CreateLocation (0, a_startColumn), CreateLocation (0, a_endColumn));
    }

    /// <summary>
    /// Creates a location of a BlockItem given by its index in Items.
    /// </summary>
    /// <param name="a_index">An index in list of BlockItems.</param>
    /// <returns>A location of the index, clamped to the bounds of the list.</returns>
    public IBlockItemLocation ItemIndexToLocation (int a_index)
    {
      return CreateLocation (0, a_index);
    }

    /// <summary>
    /// Finds a position of a BlockItem given by its location.
    /// </summary>
    /// <param name="a_location">A location of a BlockItem.</param>
    /// <returns>An index of the BlockItem, taken from the column of the location.</returns>
    public int LocationToItemIndex (IBlockItemLocation a_location)
    {
      // No clamping is done here; the stored column is returned as it is.
      return a_location.Column;
    }
    #endregion Location
    #region Copy

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_startRow"></param>
    /// <param name="a_startColumn"></param>
    /// <param name="a_endRow"></param>
    /// <param name="a_endColumn"></param>
    /// <returns></returns>
    public domBlockList CopyRange (int a_startRow, int a_startColumn, int a_endRow, int a_endColumn)
    {
      domBlockList l_blockList = domBlockListFactory.Instance.CreateBlockList ();

      // Start is raised to 0 and end is lowered to Count - 1, and the end is inclusive. With 3
      // items, (-1, 5) copies items 0, 1 and 2. The clones go into the First block of the new
      // list.
      for (int i = Math.Max (0, a_startColumn); i <= Math.Min ((a_endColumn), Count - 1); ++i)
      {
        l_blockList.First.Add (this[i].Clone () as domBlockItemBase);
      }

      return l_blockList;
    }

    public domBlockList CopyRange (domBlockItemRange a_range)
    {
      return CopyRange (a_range.Start, a_range.End);
    }

    public domBlockList CopyRange (IBlockItemLocation a_start, IBlockItemLocation a_end)
    {
      return CopyRange (a_start.Row, a_start.Column, a_end.Row, a_end.Column);
    }
    #endregion Copy
    #region Insert

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_row"></param>
    /// <param name="a_collection"></param>
    public void InsertRange (int a_row, IEnumerable<domBlock> a_collection)
    {
      List<domBlockItemBase> l_list = new List<domBlockItemBase> ();

      // The items of all blocks are flattened in order and inserted at the given item index. They
      // are the same objects, not clones.
      foreach (domBlock l_block in a_collection)
        l_list.AddRange (l_block);

      InsertRange (a_row, l_list);
    }

    public void InsertRange (IBlockItemLocation a_location, IEnumerable<domBlock> a_collection)
    {
      // Only the location's Column is used, as an item index.
      InsertRange (a_location.Column, a_collection);
    }

    #endregion Insert
    #region Remove

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_range"></param>
    public void RemoveRange (domBlockItemRange a_range)
    {
      RemoveRange (a_range.Start, a_range.End);
    }

    public void RemoveRange (IBlockItemLocation a_locationStart, IBlockItemLocation a_locationEnd)
    {
      int l_endColumn = a_locationEnd.Column;
      // A past-the-end location (Column == Count) is stepped back to the last item, and the end is
      // inclusive. With 5 items, start 2 and end 5 remove 3 items: 2, 3 and 4.
      if (l_endColumn == Count)
        --l_endColumn;
      RemoveRange (a_locationStart.Column, l_endColumn - a_locationStart.Column + 1);
    }

    #endregion Remove

    public domBlockList CopyAllToBlockList ()
    {
      // On an empty list, the end location clamps from -1 to 0 and CopyRange's upper bound becomes
      // -1, so an empty block list is returned.
      return CopyRange (CreateLocation (0, 0), ItemIndexToLocation (this.Count - 1));
    }

    #region Replace
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_obj"></param>
    /// <returns></returns>
    public virtual IBlockAggregator ReplaceItself (IBlockAggregator a_obj)
    {
      // Requires a parent and a domBlockItemList argument; otherwise it throws. The parent is
      // treated as a domStructure whose Items is replaced, and the Replace notification carries
      // both the old list and the new one.
      if (Parent == null)
        throw new Exception ("Parent of a BlockItemList is null");

      domBlockItemList l_blockList = a_obj as domBlockItemList;

      if (l_blockList == null)
        throw new Exception ("An argument has icorrect type.");

      (Parent as domStructure).Items = l_blockList;

      Notify (CreateNotification (eAction.Replace, new object[] { this, a_obj }));

      return a_obj;
    }
    #endregion Replace

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_range"></param>
    /// <returns></returns>
    public IEnumerable<domBlockItemBase> GetItemsInRangeReversely (domBlockItemRange a_range)
    {
      int iMin = a_range.Start.Column;
      int iMax = a_range.End.Column;

      // The end is handled the same way as in RemoveRange. Walking from the high end means that
      // removing a yielded item does not shift the indexes still to come. Null entries are
      // skipped.
      if (iMax == Count)
        --iMax;

      for (int i = iMax; i >= iMin; --i)
      {
        if (Items[i] != null)
          yield return Items[i];
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_range"></param>
    /// <returns></returns>
    public IEnumerable<domBlockItemBase> GetItemsInRange (domBlockItemRange a_range)
    {
      int iMin = a_range.Start.Column;
      int iMax = a_range.End.Column;

      // Forward counterpart of the method above: a Column equal to Count is treated as the last
      // item, and null entries are skipped.
      if (iMax == Count)
        --iMax;

      for (int i = iMin; i <= iMax; ++i)
      {
        if (Items[i] != null)
          yield return Items[i];
      }
    }

    public override void Accept (IOptfileVisitorOfBlockList a_visitor)
    {
      // VisitStart decides whether the items are visited and whether VisitEnd is called.
      if (a_visitor.VisitStart (this))
      {
        foreach (domBlockItemBase l_item in this)
          l_item.Accept (a_visitor);

        a_visitor.VisitEnd (this);
      }
    }
    #endregion IBlockAggregator Methods
    #endregion Notifications
    #region INotificationReceiver Members

    public override object Clone ()
    {
      // Copying is left to domCloner, which is given this list's type.
      return domCloner.CloneArrayList<domBlockItemList, domBlockItemBase> (this);
    }

    public domBlockItemBase this[IBlockItemLocation a_location]
    {
      get
      {
        // Columns outside 0..Count-1, including a past-the-end location, give the shared null item
        // instead of throwing.
        if (a_location.Column < 0 || a_location.Column >= Count)
          return domBlockListFactory.Instance.CreateBlockItemNull ();

        return this[a_location.Column];
      }
    }

    #endregion

    /// <summary>
    /// Add and Remove in the BlockList context, which Notify reports as ReferenceUpdate.
    /// </summary>
    private static Collection<domNotificationId> s_updateNotifications = new Collection<domNotificationId> (
        new domNotificationId[]
    {
      new domNotificationId (eContext.BlockList,           eAction.Add),
      new domNotificationId (eContext.BlockList,           eAction.Remove),
    });

    public override void Notify (INotification a_notification)
    {
      // Matching ids become one ReferenceUpdate from this list; all other notifications pass up
      // unchanged.
      if (s_updateNotifications.Contains (a_notification.Id))
        base.Notify (this.CreateNotification (eAction.ReferenceUpdate, this));
      else
        base.Notify (a_notification);
    }

  }
}
