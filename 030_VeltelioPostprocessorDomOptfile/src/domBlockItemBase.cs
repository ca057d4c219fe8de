/*
 * Base for items held in blocks and item lists. It stores the tape-output mode, a reference object
 * and a position record, and reports false for every type-query property so subclasses override
 * only the ones that apply. Setters raise notifications, and Notify rewrites any notification
 * whose id is in s_updateNotifications into a single iSet_Item notification before passing it on.
 * Index, TopParentList and RemoveItselfFromParent climb from the item through enclosing blocks to
 * the first aggregator that is not a block, and remove the item there by turning its index into a
 * location.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  public abstract class domBlockItemBase : domArrayElement<IBlockAggregator, IOptfileVisitorOfBlockList>, IReferring, IBlockItem
  {
    protected eOutputToTape m_OutputToTape;
    /// <summary>
    /// Referenced object; Id reads it as INamed, and the item list's add filter reads structure
    /// items' references the same way.
    /// </summary>
    protected object m_oReference = null;
    /// <summary>
    /// Position record owned by this item; its Parent is set to this item in the constructor and in
    /// the ItemPosition setter.
    /// </summary>
    protected domBlockItemPosition m_Position = new domBlockItemPosition();

    /// <summary>
    /// Notification ids, all in the BlockListElement context, that Notify collapses into one
    /// iSet_Item notification.
    /// </summary>
    private static Collection<domNotificationId> s_updateNotifications =
      new Collection<domNotificationId>( new domNotificationId[] { 
				new domNotificationId( eContext.BlockListElement, eAction.OutputToTape ),
        new domNotificationId( eContext.BlockListElement, eAction.Reference ),
				new domNotificationId( eContext.BlockListElement, eAction.iSet_ArrayElementState ),
				new domNotificationId( eContext.BlockListElement, eAction.iRepository_Flag ),
				new domNotificationId( eContext.BlockListElement, eAction.iSet_OutputMode ),
				new domNotificationId( eContext.BlockListElement, eAction.iSet_OptionalBlockState ),
				new domNotificationId( eContext.BlockListElement, eAction.iSet_AutoMode ),
				new domNotificationId( eContext.BlockListElement, eAction.iSet_Required ),
				new domNotificationId( eContext.BlockListElement, eAction.iSet_RepositoriedFlag ),
				new domNotificationId( eContext.BlockListElement, eAction.iSet_AutoValue ),
				new domNotificationId( eContext.BlockListElement, eAction.Value ),
				new domNotificationId( eContext.BlockListElement, eAction.iSet_PositionValue ),
				new domNotificationId( eContext.BlockListElement, eAction.iSet_PositionType ),
				new domNotificationId( eContext.BlockListElement, eAction.Version )
      } );

    public domBlockItemBase() : base()
    {
      m_Position.Parent = this;
    }

    /// <summary>
    /// Unlike domBlock.CreateParentList, this adds the item itself to the new aggregator's Items.
    /// </summary>
    public C CreateParentList<C>() where C : IBlockAggregator, new()
    {
      C list = domFactory<domBlockListFactory>.Instance.CreateBlockAggregator<C>();
      list.Items.Add( this );
      return list;
    }

    /// <summary>
    /// With a reference set, the id is the reference's INamed name; without one it falls back to
    /// ToString.
    /// </summary>
    [ListElementIdentifierAttribute]
    public virtual string Id
    {
      get
      {
        if( Reference != null )
        {
          return ( Reference as INamed ).Name;
        }
        return this.ToString();
      }
    }

    public domBlock ParentBlock
    {
      get { return Parent as domBlock; }
    }

    /// <summary>
    /// Returns -1 without a parent. When the parent is a block that has its own parent, the index
    /// is looked up in that outer domBlockList's Items rather than in the block; otherwise it is
    /// the position in the parent item list.
    /// </summary>
    public int Index
    {
      get
      {
        int iIndex = -1;
        if( Parent == null )
        {
          return iIndex;
        }
        if( Parent is domBlock && ( Parent as IChild ).Parent != null )
        {
          iIndex = ( ( Parent as IChild ).Parent as domBlockList ).Items.IndexOf( this );
        }
        else if( Parent is domBlockItemList )
        {
          iIndex = ( Parent as domBlockItemList ).IndexOf( this );
        }
        return iIndex;
      }
    }

    /// <summary>
    /// The type-query flags here all return false; the add filters of domBlock and domBlockItemList
    /// read them to reject tables, nested commands, nested text and condition markers.
    /// </summary>
    public virtual bool IsColumn
    {
      get
      {
        return false;
      }
    }

    public virtual bool IsNestedCommand
    {
      get
      {
        return false;
      }
    }

    public virtual bool IsNestedText
    {
      get { return false; }
    }

    public virtual bool IsConditionMarker
    {
      get
      {
        return false;
      }
    }

    public virtual bool IsNull
    {
      get
      {
        return false;
      }
    }

    public virtual bool IsParameter
    {
      get
      {
        return false;
      }
    }

    public virtual bool IsParameterAssigned
    {
      get
      {
        return false;
      }
    }

    public virtual bool IsStructure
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

    public virtual bool IsText
    {
      get
      {
        return false;
      }
    }

    public virtual bool IsBlockNumber { get { return false; } }

    [Comparable]
    public virtual eOutputToTape OutputToTape
    {
      get
      {
        return m_OutputToTape;
      }
      set
      {
        // Only a real change is stored and notified, and Notify then turns the OutputToTape id
        // into iSet_Item.
        if( m_OutputToTape != value )
        {
          m_OutputToTape = value;
          Notify( CreateNotification( eAction.OutputToTape, this ) );
        }
      }
    }

    /// <summary>
    /// Listeners receive a generic item-changed notification in place of the listed ids; all other
    /// ids pass through unchanged.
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

    /// <summary>
    /// Удаляет элемент из родительского списка
    /// </summary>
    public void RemoveItselfFromParent()
    {
      // Removes through the top aggregator rather than the direct parent. The start and end
      // locations are the same, so one position is removed; nothing happens when no aggregator is
      // found.
      IBlockAggregator list = TopParentList;
      if( list == null )
      {
        return;
      }
      IBlockItemLocation location = list.IndexToLocation( Index );
      list.RemoveRange( location, location );
    }

    public IBlockAggregator TopParentList
    {
      get
      {
        object parent = Parent;
        // Keeps climbing while the current object is not an aggregator or is a block, so blocks
        // are skipped even though they are aggregators; returns null when the chain ends or
        // reaches an object that is not IChild.
        while( !( parent is IBlockAggregator ) || ( parent is domBlock ) )
        {
          if( parent == null || !( parent is IChild ) )
          {
            return null;
          }
          parent = ( parent as IChild ).Parent;
        }
        return parent as IBlockAggregator;
      }
    }

    public string Position2D
    {
      // One-based "block:item" label; e.g. the third item of the block at position 1 gives "2:3".
      get { return string.Format( "{0}:{1}", Parent.Position + 1, Parent.IndexOf( this ) + 1 ); }
    }

    [Comparable]
    public object Reference
    {
      get
      {
        return m_oReference;
      }
      set
      {
        m_oReference = value;
        // Notifies on every set, even when the same object is assigned again.
        Notify( CreateNotification( eAction.Reference, this ) );
      }
    }

    #region IEquatable<IBlockItem> Members

    public virtual bool Equals( IBlockItem a_other )
    {
      // Reference identity only, so two distinct items with equal fields are not equal.
      return this == a_other;
    }

    /// <summary>
    /// Copies the fields directly, without notifications. The position type and value go into this
    /// item's own record instead of sharing the other item's record.
    /// </summary>
    public virtual void Assign( domBlockItemBase a_other )
    {
      m_OutputToTape = a_other.OutputToTape;
      m_oReference = a_other.Reference;
      m_Position.Type = a_other.PositionType;
      m_Position.Value = a_other.PositionValue;
    }
    #endregion
    public eBlockItemPosition PositionType
    {
      get
      {
        return m_Position.Type;
      }
      set
      {
        if( m_Position.Type != value )
        {
          m_Position.Type = value;
          Notify( CreateNotification( eAction.iSet_PositionType, this ) );
        }
      }
    }
    public int PositionValue
    {
      get
      {
        return m_Position.Value;
      }
      set
      {
        if( m_Position.Value != value )
        {
          m_Position.Value = value;
          Notify( CreateNotification( eAction.iSet_PositionValue, this ) );
        }
      }
    }
    public domBlockItemPosition ItemPosition
    {
      get
      {
        return m_Position;
      }
      set
      {
        // Takes ownership of the given record by pointing its Parent at this item; no notification
        // is raised.
        m_Position = value;
        m_Position.Parent = this;
      }
    }
  }
}
