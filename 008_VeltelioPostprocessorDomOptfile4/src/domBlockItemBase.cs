/*
 * Base for every item placed in a block. It holds how the item is output to tape and an untyped
 * reference to the object the item stands for, and it gives false defaults for the kind flags that
 * subclasses override. Setting either property raises a notification. Notify folds the reference
 * and output changes listed in s_updateNotifications into a single ReferenceUpdate notification
 * before passing it up. CreateBlock wraps the item in a new block from the factory.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using GCodeArcInfo = Veltelio.Postprocessor.Dom.Kinematics48.domTriple<double, double?,Veltelio.Postprocessor.Dom.Optfile48.domLinkList>;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics48;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
  /// <summary>
  /// Base class for all simple BlockItems. It is a domain object that forms BlockArray.
  /// </summary>
  public abstract class domBlockItemBase :
    domArrayElement<domBlockItemList, IOptfileVisitorOfBlockItem>,
    IReferring<object>,
    IBlockItem
  {
    /// <summary></summary>
    protected eOutputToTape m_OutputToTape;

    /// <summary></summary>
    public domBlockItemBase ()
    {
      return;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <returns></returns>
    public domBlock CreateBlock ()
    {
      domBlock l_block = domBlockListFactory.Instance.CreateBlock ();
      // The item itself is added, not a copy.
      l_block.Add (this);

      return l_block;
    }

    #region Notifications

    /// <summary>
    /// 
    /// </summary>
    [ListElementIdentifier]
    public virtual string Id
    {
      get
      {
        // With a reference, the id is the referenced object's Name, read through INamed; without
        // one, ToString() is used.
        if (Reference != null)
          return ((this.Reference as INamed).Name);
        else
          return this.ToString ();
      }
    }

    /// <summary>
    /// 
    /// </summary>
    public int Index
    {
      get
      {
        int iIndex = -1;

        // Returns -1 when there is no parent. Inside a block that itself has a parent, the
        // position is looked up in the grandparent list's Items; otherwise it is looked up in the
        // direct parent.
        if (Parent == null)
          return iIndex;

        if (Parent is domBlock && Parent.Parent != null)
          iIndex = (Parent.Parent as domBlockList).Items.IndexOf (this);
        else if (Parent != null)
          iIndex = Parent.IndexOf (this);

        return iIndex;
      }
    }
    /// <summary>
    /// 
    /// </summary>
    public virtual bool IsColumn { get { return false; } }
    /// <summary>
    /// 
    /// </summary>
    public virtual bool IsNestedCommand { get { return false; } }
    /// <summary>
    /// 
    /// </summary>
    public virtual bool IsNull { get { return false; } }
    /// <summary>
    /// 
    /// </summary>
    public virtual bool IsParameter { get { return false; } }
    /// <summary>
    /// 
    /// </summary>
    public virtual bool IsParameterAssigned { get { return false; } }
    /// <summary>
    /// 
    /// </summary>
    public virtual bool IsStructure { get { return false; } }
    /// <summary>
    /// 
    /// </summary>
    public virtual bool IsTable { get { return false; } }
    /// <summary>
    /// 
    /// </summary>
    public virtual bool IsText { get { return false; } }
    /// <summary>
    /// 
    /// </summary>
    public virtual bool IsBlockNumber { get { return false; } }
    
    /// <summary>
    /// Gets or sets how the item is output to tape.
    /// </summary>
    [Comparable]
    public virtual eOutputToTape OutputToTape
    {
      get { return m_OutputToTape; }
      set
      {
        // Notifies only when the value actually changes.
        if (m_OutputToTape != value)
        {
          m_OutputToTape = value;
          Notify (CreateNotification (eAction.OutputToTape, this));
        }
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_notification"></param>
    public override void Notify (INotification a_notification)
    {
      // A notification whose id is in s_updateNotifications is replaced by one ReferenceUpdate
      // from this item, so any listed reference or output change arrives as that single action.
      // All other notifications pass up unchanged.
      if (s_updateNotifications.Contains (a_notification.Id))
        base.Notify (this.CreateNotification (eAction.ReferenceUpdate, this));
      else
        base.Notify (a_notification);
    }
    #endregion Notifications
    #region Reference

    /// <summary></summary>
    protected object m_oReference;

    /// <summary>
    /// Contains a reference to an object of type INamed.
    /// </summary>
    [Comparable]
    public object Reference
    {
      get { return m_oReference; }
      set
      {
        // There is no change check here: every assignment notifies, and Notify turns that
        // notification into ReferenceUpdate.
        m_oReference = value;
        Notify (CreateNotification (eAction.Reference, this)); 
      }
    }
    #endregion Reference

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_other"></param>
    /// <returns></returns>
    public virtual bool Equals (IBlockItem a_other)
    {
      // Only OutputToTape is compared here; domBlockItemReferringBase checks reference identity
      // first and then calls this.
      if (!m_OutputToTape.Equals (a_other.OutputToTape))
        return false;

      return true;
    }

    /// <summary>
    /// Ids that Notify rewrites to ReferenceUpdate; every entry is in the BlockItem context.
    /// </summary>
    private static Collection<domNotificationId> s_updateNotifications = new Collection<domNotificationId> (
        new domNotificationId[]
    {
      new domNotificationId (eContext.BlockItem,              eAction.OutputToTape),
      new domNotificationId (eContext.BlockItem,              eAction.Reference),
      new domNotificationId (eContext.BlockItem,              eAction.Reference),
      new domNotificationId (eContext.BlockItem,              eAction.ReferenceAdd),
      new domNotificationId (eContext.BlockItem,              eAction.AddLink),
      new domNotificationId (eContext.BlockItem,              eAction.ReferenceReplace),
      new domNotificationId (eContext.BlockItem,              eAction.ReferenceRemove),
      new domNotificationId (eContext.BlockItem,              eAction.RemoveLink),
      new domNotificationId (eContext.BlockItem,              eAction.ReferenceModify),
    });

  }
}
