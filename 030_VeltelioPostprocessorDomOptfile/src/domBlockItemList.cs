/*
 * Ordered single-row list of block items, in which every location reduces to its column index.
 * AssignActions adds an add filter that rejects tables, nested text, nested commands and condition
 * markers and accepts block numbers only into a domBlock, while ReplaceItem maps column items to
 * parameter items or the null item. The range, copy, insert and remove overloads that take
 * locations or ranges all funnel into integer-index forms and clamp their indices to the list.
 * RemoveDeadLinks and LinkIsDead drop links of linkable items whose referenced parameter is no
 * longer among the list's items, and re-point surviving links at the current parameter object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  public class domBlockItemList : domArrayElementList<IBlockItem, IOptfileVisitorOfBlockList>, IBlockAggregator, IOptfileElementArrayListRO
  {

    /// <summary>
    /// Only these two ids, in the BlockItemList context, are collapsed into iSet_Item by Notify.
    /// </summary>
    private static Collection<domNotificationId> s_updateNotifications =
      new Collection<domNotificationId>( new domNotificationId[] { 
				new domNotificationId( eContext.BlockItemList, eAction.iSet_ArrayElementState ),
				new domNotificationId( eContext.BlockItemList, eAction.Version )
      } );

    #region Конструкторы
    public domBlockItemList()
    {
    }

    public domBlockItemList( IEnumerable<IBlockItem> a_list ) : base( a_list ) { }
    #endregion Конструкторы

    protected override void AssignActions()
    {
      base.AssignActions();
      // The filter also refuses every item while the list itself is a table or a condition marker.
      // The last clause applies when the parent is a domStructure: a structure item whose
      // reference has the parent's name is rejected, so a structure cannot contain itself by name.
      m_preAdd += a_item =>
      {
        return a_item != null &&
          ( this is domBlock || !a_item.IsBlockNumber ) &&
          !a_item.IsTable &&
          !a_item.IsNestedText &&
          !a_item.IsConditionMarker &&
          !a_item.IsNestedCommand &&
          !IsTable &&
          !IsConditionMarker &&
          ( Parent == null || !( Parent is domStructure ) || !a_item.IsStructure || ( Parent as INamed ).Name != ( ( a_item as IReferring ).Reference as INamed ).Name );
      };
    }

    /// <summary>
    /// A column whose value holder is a parameter holder becomes a new parameter item for the same
    /// parameter, and any other column becomes the null item; items that are not columns pass
    /// through unchanged.
    /// </summary>
    protected override IBlockItem ReplaceItem( IBlockItem a_item )
    {
      if( a_item.IsColumn )
      {
        if( ( a_item as domColumn ).ValueHolder is domColumnValueHolderParameter )
        {
          return domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter( ( ( a_item as domColumn ).ValueHolder as IReferring<domParameterBase> ).Reference );
        }
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
      }
      return a_item;
    }

    public bool ContainsItem( IBlockItem a_item )
    {
      return this.Contains( a_item );
    }

    public IBlockItemLocation CreateLocation( int a_iColumn )
    {
      return CreateLocation( 0, a_iColumn );
    }

    /// <summary>
    /// a_iRow is ignored. The column is clamped to 0..Count, so Count is a valid end-of-list
    /// location; e.g. with 4 items, column 9 becomes 4.
    /// </summary>
    public IBlockItemLocation CreateLocation( int a_iRow, int a_iColumn )
    {
      return new domItemListLocation( this, Math.Min( this.Count, Math.Max( 0, a_iColumn ) ) );
    }

    public virtual int Position
    {
      get { return 0; }
    }

    public virtual bool IsEmpty
    {
      get { return Count == 0; }
    }

    public virtual bool IsNestedCommand
    {
      get
      {
        return false;
      }
    }

    public virtual bool IsConditionMarker
    {
      get
      {
        return false;
      }
    }

    public virtual bool IsTable
    {
      get
      {
        return false;
      }
    }

    public domBlockItemRange CreateRange( IBlockItemLocation a_start, IBlockItemLocation a_end )
    {
      return new domBlockItemRange( this, a_start, a_end );
    }

    public domBlockItemRange CreateRange( int a_startColumn, int a_endColumn )
    {
      return CreateRange( 0, a_startColumn, 0, a_endColumn );
    }

    public domBlockItemRange CreateRange( int a_startRow, int a_startColumn, int a_endRow, int a_endColumn )
    {
      // Both row arguments are dropped and row 0 is used.
      return CreateRange( CreateLocation( 0, a_startColumn ), CreateLocation( 0, a_endColumn ) );
    }

    /// <summary>
    /// In this flat list an index and a location column are the same number.
    /// </summary>
    public virtual IBlockItemLocation IndexToLocation( int a_index )
    {
      return CreateLocation( 0, a_index );
    }

    public virtual int LocationToItemIndex( IBlockItemLocation a_location )
    {
      return a_location.Column;
    }

    /// <summary>
    /// Inclusive on both ends with cloned items: the start is clamped to 0 and the end to Count-1,
    /// so with 3 items, columns -1..5 copy items 0..2. Row arguments are unused.
    /// </summary>
    public virtual IBlockAggregator CopyRange( int a_startRow, int a_startColumn, int a_endRow, int a_endColumn )
    {
      domBlockItemList result = domFactory<domBlockListFactory>.Instance.CreateBlockItemList();
      for( int i = Math.Max( 0, a_startColumn ); i <= Math.Min( a_endColumn, this.Count - 1 ); ++i )
      {
        result.Add( this[ i ].Clone() as IBlockItem );
      }
      return result;
    }

    public IBlockAggregator CopyRange( domBlockItemRange a_range )
    {
      return CopyRange( a_range.Start, a_range.End );
    }

    public IBlockAggregator CopyRange( IBlockItemLocation a_start, IBlockItemLocation a_end )
    {
      return CopyRange( a_start.Row, a_start.Column, a_end.Row, a_end.Column );
    }

    public void InsertRange( int a_index, IBlockAggregator a_collection )
    {
      InsertRange( a_index, a_collection.Items );
    }

    public void InsertRange( IBlockItemLocation a_location, IBlockAggregator a_collection )
    {
      InsertRange( a_location.Column, a_collection );
    }

    public void RemoveRange( domBlockItemRange a_range )
    {
      RemoveRange( a_range.Start, a_range.End );
    }

    public void RemoveRange( IBlockItemLocation a_locationStart, IBlockItemLocation a_locationEnd )
    {
      // Turns inclusive locations into a start and a count, with the end capped at Count-1. An end
      // location of Count, which CreateLocation allows, therefore still removes through the last
      // item; e.g. columns 1..4 in a 4-item list remove 3 items.
      RemoveRange( a_locationStart.Column, Math.Min( a_locationEnd.Column, Count - 1 ) - a_locationStart.Column + 1 );
    }

    public IBlockAggregator CopyAll()
    {
      // For an empty list the end column clamps from -1 to 0, and CopyRange then copies nothing
      // because its end bound is Count-1, that is -1.
      return CopyRange( CreateLocation( 0, 0 ), IndexToLocation( Count - 1 ) );
    }

    public virtual IBlockAggregator CreateNew()
    {
      return new domBlockItemList();
    }

    /// <summary>
    /// Throws unless the list has a parent and a_obj is a domBlockItemList. Become then receives
    /// the other list, and the optional notification carries both this list and a_obj; a_obj is
    /// returned.
    /// </summary>
    public virtual IBlockAggregator ReplaceItself( IBlockAggregator a_obj, bool a_notify = true )
    {
      if( Parent == null )
      {
        throw new Exception( "Parent of a BlockItemList is null" );
      }
      if( !( a_obj is domBlockItemList ) )
      {
        throw new Exception( "An argument has icorrect type." );
      }
      Become( a_obj as domBlockItemList );
      if( a_notify )
      {
        Notify( CreateNotification( eAction.ReplaceItSelf, this, a_obj ) );
      }
      return a_obj;
    }

    public IEnumerable<IBlockItem> GetItemsInRangeReversely( domBlockItemRange a_range )
    {
      int iMin = a_range.Start.Column;
      int iMax = a_range.End.Column;
      // An end column equal to Count, which CreateLocation permits, is pulled back to the last
      // item, and null entries are skipped. Items are yielded from the end toward the start.
      if( iMax == Count )
      {
        iMax--;
      }
      for( int i = iMax; i >= iMin; --i )
      {
        if( Items[ i ] != null )
        {
          yield return Items[ i ];
        }
      }
    }

    /// <summary>
    /// Same bounds handling as the reverse form, but items are yielded in ascending order.
    /// </summary>
    public IEnumerable<IBlockItem> GetItemsInRange( domBlockItemRange a_range )
    {
      int iMin = a_range.Start.Column;
      int iMax = a_range.End.Column;
      if( iMax == Count )
      {
        iMax--;
      }
      for( int i = iMin; i <= iMax; ++i )
      {
        if( Items[ i ] != null )
        {
          yield return Items[ i ];
        }
      }
    }

    /// <summary>
    /// Here "one long block" means both items have the same direct parent object.
    /// </summary>
    public virtual bool AreItemsInOneLongBlock( IBlockItem a_first, IBlockItem a_second )
    {
      if( a_first == null || a_second == null )
      {
        return false;
      }
      return a_first.Parent == a_second.Parent;
    }

    /// <summary>
    /// Dead links are gathered first and removed in a second loop, so Links is not changed while
    /// its Values are being enumerated.
    /// </summary>
    public void RemoveDeadLinks()
    {
      foreach( var item in Items )
      {
        if( item is ILinkable && ( item as ILinkable ).Links.Count != 0 )
        {
          List<domLink> list = new List<domLink>();
          foreach( domLink link in ( item as ILinkable ).Links.Values )
          {
            if( LinkIsDead( link ) )
            {
              list.Add( link );
            }
          }
          foreach( domLink link in list )
          {
            ( item as ILinkable ).Links.Remove( link.Id );
          }
        }
      }
    }

    /// <summary>
    /// A link is live when some parameter item in this list references an object with the same Id
    /// as the link's reference. If that object is a different instance, the link is re-pointed at
    /// it as a side effect. Returns true when no item matches.
    /// </summary>
    public bool LinkIsDead( domLink a_link )
    {
      foreach( IBlockItem item in Items )
      {
        if( item.IsParameter && item.Reference != null && ( item.Reference as IIdentified ).Id == a_link.Reference.Id )
        {
          if( a_link.Reference != item.Reference )
          {
            a_link.Reference = item.Reference as domParameterBase;
          }
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Same start and end protocol as domBlock.Accept, using the item-list visit methods.
    /// </summary>
    public override void Accept( IOptfileVisitorOfBlockList a_visitor )
    {
      if( a_visitor.VisitBlockItemListStart( this ) )
      {
        foreach( IBlockItem item in this )
        {
          item.Accept( a_visitor );
        }
        a_visitor.VisitBlockItemListEnd( this );
      }
    }

    public override object  Clone()
    {
      return domCloner.CloneArrayList<domBlockItemList, IBlockItem>( this );
    }

    public override eContext Context
    {
      get
      {
        return eContext.BlockItemList;
      }
    }

    public IList<IBlockItem> Items
    {
      get
      {
        return this;
      }
    }

    /// <summary>
    /// Redeclared with new as virtual so subclasses can override indexing; calls made through the
    /// base type still reach the base indexer.
    /// </summary>
    public virtual new IBlockItem this[ int index ]
    {
      get { return base[ index ]; }
      set
      {
        base[ index ] = value;
      }
    }

    new public virtual IEnumerator<IBlockItem> GetEnumerator()
    {
      return ( base.GetEnumerator() as IEnumerator<IBlockItem> );
    }

    /// <summary>
    /// Location indexer: unlike the int indexer, a column outside 0..Count-1 gives the factory's
    /// null item.
    /// </summary>
    public IBlockItem this[ IBlockItemLocation a_location ]
    {
      get
      {
        if( a_location.Column < 0 || a_location.Column >= this.Count )
        {
          return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
        }
        return this[ a_location.Column ];
      }
    }

    /// <summary>
    /// Turns the listed ids into a single iSet_Item notification and passes all other ids on
    /// unchanged.
    /// </summary>
    public override void Notify( INotification a_notification )
    {
      if( s_updateNotifications.Contains( a_notification.Id ) )
      {
        base.Notify( CreateNotification( eAction.iSet_Item, this ) );
        return;
      }
      base.Notify( a_notification );
    }
  }
}
