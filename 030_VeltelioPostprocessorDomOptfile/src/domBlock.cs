/*
 * Models one block of items. It is an ordered item list that adds a disabled flag, a block type, a
 * completion flag and a folding state, and changes to these raise notifications through Notify.
 * AssignActions extends the inherited add filter so that a non-empty block rejects tables, nested
 * commands and condition markers, which keeps a condition-marker block to its single item.
 * GetLeft, GetRight and CopyRange build new blocks from index ranges and return the factory's null
 * block when the range is empty. Position finds the block's index by walking its parent list and
 * comparing references, while Clone and Equals carry over or compare the type and the disabled
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  public class domBlock : domBlockItemList, IEquatable<domBlock>, IBlockRO
  {
    /// <summary>
    /// Индикатор того, что блок закомментирован
    /// </summary>
    protected bool m_Disabled = false;
    /// <summary>
    /// Индикатор того, что блок завершен
    /// </summary>
    private bool m_isComplete = false;
    /// <summary>
    /// Block type; it stays unchanged while the block is a condition marker, see the BlockType
    /// setter.
    /// </summary>
    private eBlockType m_BlockType;
    /// <summary>
    /// Stored folding flag; it is only written when CanBeFolded holds and the block is enabled, and
    /// it reads as false while the block is disabled.
    /// </summary>
    private bool m_isFolded = false;
    #region Конструкторы
    /// <summary>
    /// Конструктор по умочанию
    /// </summary>
    public domBlock() : base() { }
    public domBlock( IEnumerable<IBlockItem> a_list ) : base( a_list ) { }
    #endregion Конструкторы
    #region Открытые методы
    /// <summary>
    /// Gates the Disabled setter: this class always allows disabling, and an override returning
    /// false forces Disabled to stay false.
    /// </summary>
    public virtual bool CanBeDisabled
    {
      get { return true; }
    }

    /// <summary>
    /// Copies only the disabled flag and the block type, not the items. BlockType goes through its
    /// setter, so a condition-marker target keeps its own type and a real change raises a
    /// notification, while the disabled flag is written to the field without one.
    /// </summary>
    public virtual void Assign( domBlock a_other )
    {
      m_Disabled = a_other.Disabled;
      BlockType = a_other.BlockType;
    }

    protected override void AssignActions()
    {
      base.AssignActions();
      // An empty block accepts any non-null item, so its first item may be a table or a condition
      // marker. Once the block is non-empty, the checks below keep such a block to that single
      // item.
      m_preAdd += a_item =>
        {
          if( a_item == null )
          {
            return false;
          }
          if( Count == 0 ) // If the block is empty then add anything.
          {
            return true;
          }
          if( IsTable ) // If the block is a table block then don't add anything because table blocks are necessary indivisible.
          {
            return false;
          }
          if( a_item.IsTable ) // Don't add a table block to another block because table blocks are necessary indivisible.
          {
            return false;
          }
          if( a_item.IsNestedCommand ) // Don't add a nested command to block. It make sence only in parameters and text strings.
          {
            return false;
          }
          if( a_item.IsConditionMarker ) // Don't add condition marker to a block because condition marker must ALWAYS occupy its block alone.
          {
            return false;
          }
          if( IsConditionMarker ) // Condition marker block must always contain ONLY condition marker item.
          {
            return false;
          }
          return true;
        };
    }

    /// <summary>
    /// Clamps a requested position into 0..Count, so Count itself is allowed as an append position;
    /// e.g. with 3 items, -2 gives 0 and 7 gives 3.
    /// </summary>
    public virtual int GetTrueItemPisition( int a_pos )
    {
      return Math.Min( Math.Max( 0, a_pos ), Count );
    }


    /// <summary>
    /// Возвращает количество элементов в блоке
    /// </summary>
    public virtual int Count { get { return base.Count; } }

    public override eContext Context
    {
      get
      {
        return eContext.Block;
      }
    }

    /// <summary>
    /// Items are visited only when VisitBlockStart returns true, and VisitBlockEnd follows them; a
    /// false return skips both the items and the end call.
    /// </summary>
    public override void Accept( IOptfileVisitorOfBlockList a_visitor )
    {
      if( a_visitor.VisitBlockStart( this ) )
      {
        foreach( IBlockItem item in this )
        {
          item.Accept( a_visitor );
        }
        a_visitor.VisitBlockEnd( this );
      }
    }

    /// <summary>
    /// Returns a new block with the items before a_index, e.g. a_index 2 gives items 0 and 1. A
    /// value of 0 or less gives the factory's null block. The new block takes neither the type nor
    /// the disabled flag.
    /// </summary>
    public virtual domBlock GetLeft( int a_index )
    {
      int iEnd = Math.Max( 0, a_index );
      if( iEnd == 0 )
        return domFactory<domBlockListFactory>.Instance.CreateBlockNull();
      return new domBlock( GetRange( 0, iEnd ) );
    }

    /// <summary>
    /// Returns the items from a_index to the end, with a_index capped at Count; e.g. 5 items and
    /// a_index 3 give items 3 and 4, and an a_index at or past Count gives the null block.
    /// </summary>
    public virtual domBlock GetRight( int a_index )
    {
      int iStart = Math.Min( Count, a_index );
      if( iStart == Count )
        return domFactory<domBlockListFactory>.Instance.CreateBlockNull();
      return new domBlock( GetRange( iStart, Count - iStart ) );
    }

    /// <summary>
    /// Inclusive range copy with cloned items: a_end becomes the exclusive bound a_end+1, and both
    /// bounds are capped at Count. For example, 4 items with start 1 and end 9 copy items 1..3, and
    /// a start past the end gives an empty block. Only the disabled flag is carried over, not the
    /// block type.
    /// </summary>
    public virtual domBlock CopyRange( int a_start, int a_end )
    {
      domBlock result = domFactory<domBlockListFactory>.Instance.CreateBlock();
      for( int iEnd = Math.Min( a_end + 1, Count ), i = Math.Min( a_start, Count ); i < iEnd; ++i )
      {
        result.Add( this[ i ].Clone() as IBlockItem );
      }
      result.Disabled = Disabled;
      return result;
    }

    public override IBlockAggregator ReplaceItself( IBlockAggregator a_obj, bool a_notify = true )
    {
      throw new Exception();
    }

    /// <summary>
    /// Compares each entry of the parent by reference, so the result is -1 when the parent is not
    /// an IList&lt;domBlock&gt; or does not hold this exact instance.
    /// </summary>
    public override int Position
    {
      get
      {
        IList<domBlock> list = m_Parent as IList<domBlock>;
        if( list == null ) { return -1; }
        IEnumerator<domBlock> iter = list.GetEnumerator();
        int pos = -1;
        while( iter.MoveNext() )
        {
          pos++;
          if( iter.Current == this )
          {
            return pos;
          }
        }
        return -1;
      }
    }

    public void CleanDeadLinks()
    {
    }

    /// <summary>
    /// Wraps this block as the sole entry of a new factory-made block list.
    /// </summary>
    public domBlockList CreateBlockList()
    {
      domBlockList list = domFactory<domBlockListFactory>.Instance.CreateBlockList();
      list.Add( this );
      return list;
    }

    public C CreateParentList<C>() where C : IBlockAggregator, new()
    {
      C list = domFactory<domBlockListFactory>.Instance.CreateBlockAggregator<C>();
      list.InsertRange( 0, this );
      return list;
    }
    #endregion Открытые методы

    #region Свойства
    [Comparable]
    public bool Disabled
    {
      get { return m_Disabled; }
      set
      {
        // A block that cannot be disabled is forced to enabled whatever the value. A notification
        // is raised on every set, even when the value is unchanged.
        m_Disabled = CanBeDisabled && value;
        Notify( CreateNotification( eAction.Disabled, this ) );
      }
    }

    /// <summary>
    /// GetAt returns the factory's null item for an empty block, so First and Last never index out
    /// of range.
    /// </summary>
    public IBlockItem First
    {
      get
      {
        return GetAt( 0 );
      }
    }

    /// <summary>
    /// Установить признак "Блок завершен"
    /// </summary>
    public void SetCompleteForced( bool a_value )
    {
      // Writes the flag directly with no notification; IsComplete only reads it.
      m_isComplete = a_value;
    }

    /// <summary>
    /// Возвращает значение признака, о том, что блок завершен
    /// </summary>
    public virtual bool IsComplete
    {
      get { return m_isComplete; }
    }

    public override bool IsNestedCommand
    {
      get
      {
        return false;
      }
    }

    public override bool IsConditionMarker
    {
      get
      {
        // True only when the block holds exactly one item and that item is a marker; the add
        // filter keeps such a block from growing.
        return Count == 1 && GetAt( 0 ).IsConditionMarker;
      }
    }

    public override bool IsTable
    {
      get
      {
        return false;
      }
    }

    public virtual bool IsStartsWithBlockNumber
    {
      get
      {
        if( Count == 0 )
        {
          return false;
        }
        return this[ 0 ].IsBlockNumber;
      }
    }

    public virtual bool IsNull
    {
      get
      {
        return false;
      }
    }

    public IBlockItem Last
    {
      get
      {
        return GetAt( Count - 1 );
      }
    }

    [Comparable]
    public eBlockType BlockType
    {
      get { return m_BlockType; }
      set
      {
        // The type of a condition-marker block is frozen. Equal values are ignored, so
        // notifications fire only on a real change.
        if( IsConditionMarker )
        {
          return;
        }
        if( m_BlockType == value )
        {
          return;
        }
        m_BlockType = value;
        Notify( CreateNotification( eAction.BlockType, this ) );
      }
    }

    /// <summary>
    /// An out-of-range index such as -1 or Count yields the factory's null item instead of an
    /// exception.
    /// </summary>
    internal virtual IBlockItem GetAt( int a_iIndex )
    {
      if( a_iIndex < 0 || a_iIndex >= Count )
      {
        return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
      }
      return this[ a_iIndex ];
    }

    public virtual bool CanBeFolded
    {
      get
      {
        return false;
      }
    }
    /// <summary>
    /// Disabling hides the folding without clearing it: the stored flag is kept and shows again
    /// once the block is enabled.
    /// </summary>
    public bool IsFolded
    {
      get
      {
        if( Disabled )
        {
          return false;
        }
        return m_isFolded;
      }
      set
      {
        // Requests are dropped without a notification when the block cannot fold or is disabled.
        if( !CanBeFolded || Disabled )
        {
          return;
        }
        m_isFolded = value;
        Notify( CreateNotification( eAction.iSet_BlockFolding, this ) );
      }
    }

    #endregion Свойства

    #region IEquatable<domBlock> Members

    /// <summary>
    /// Compares the type and the disabled flag before the inherited item comparison; the folding
    /// and completion states take no part in equality.
    /// </summary>
    public virtual bool Equals( domBlock a_other )
    {
      var equal =
        m_BlockType.Equals( a_other.m_BlockType ) &&
        m_Disabled.Equals( a_other.m_Disabled ) &&
        base.Equals( a_other );
      return equal;
    }

    #endregion

    #region ICloneable Members
    /// <summary>
    /// domCloner clones the items. The disabled flag, type and completion flag are then copied by
    /// field, bypassing the setters, so no notification is raised and a marker block's type is
    /// still copied. The folding state is not copied.
    /// </summary>
    public override object  Clone()
    {
      domBlock clone = Veltelio.Postprocessor.Dom.Fundamental.domCloner.CloneArrayList<domBlock, IBlockItem>( this ) as domBlock;
      clone.m_Disabled = m_Disabled;
      clone.m_BlockType = m_BlockType;
      clone.SetCompleteForced( m_isComplete );
      return clone;
    }
    #endregion  ICloneable Members
  }
}
