/*
 * Specialises the item list for the columns of a table. It accepts only column items and
 * parameters that can be used in tables, turns such parameters into columns, and replaces itself
 * inside a parent domTable. Add and Remove notifications in the ColumnList context are reported as
 * ReferenceUpdate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
  /// <summary>
  /// 
  /// </summary>
  public class domColumnList : domBlockItemList
  {
      public override eContext Context
      {
          get { return eContext.ColumnList; }
      }

    protected override void AssignActions ()
    {
      base.AssignActions ();

      // Assignment replaces the inherited pre-add checks rather than adding to them. Only columns
      // are accepted, or parameter items whose parameter's TableUsage is not NonTable.
      m_preAdd = (a_item) =>
      {
        if (a_item.IsColumn)
          return true;

        if (a_item.IsParameter && (a_item as domBlockItemParameter).Reference.TableUsage != eParameterTableUsage.NonTable)
          return true;

        return false;
      };
    }

    protected override domBlockItemBase ReplaceItem (domBlockItemBase a_item)
    {
      if (a_item.IsColumn)
        return a_item;

      // A parameter usable in tables becomes a new column for the same parameter; anything else
      // maps to null.
      if (a_item.IsParameter && (a_item as domBlockItemParameter).Reference.TableUsage != eParameterTableUsage.NonTable)
        return domTableFactory.Instance.CreateColumn (a_item.Reference as domParameterBase);

      return null;
    }

    public override object Clone ()
    {
      return domCloner.CloneArrayList<domColumnList, domBlockItemBase> (this);
    }

    #region Notifications

    #region IBlockAggregator Methods

    public override IBlockAggregator ReplaceItself (IBlockAggregator a_obj)
    {
      // Same contract as the base version, except that the parent is treated as a domTable whose
      // Columns is replaced.
      if (Parent == null)
        throw new Exception ("Parent of a domColumnList is null");

      domColumnList l_columnList = a_obj as domColumnList;

      if (l_columnList == null)
        throw new Exception ("An argument has icorrect type.");

      (Parent as domTable).Columns = l_columnList;

      Notify (CreateNotification (eAction.Replace, new object[] { this, a_obj }));

      return a_obj;
    }

    #endregion IBlockAggregator Methods

    #endregion Notifications

    private static Collection<domNotificationId> s_updateNotifications = new Collection<domNotificationId> (
        new domNotificationId[]
    {
      new domNotificationId (eContext.ColumnList,           eAction.Add),
      new domNotificationId (eContext.ColumnList,           eAction.Remove),
    });

      public override void Notify(INotification a_notification)
      {
          // ColumnList Add and Remove become one ReferenceUpdate from this list; all other
          // notifications pass up unchanged.
          if (s_updateNotifications.Contains(a_notification.Id))
              base.Notify(CreateNotification(eAction.ReferenceUpdate, this));
          else
              base.Notify(a_notification);
      }

      #region INotificationReceiver Members

      public override void Accept(IOptfileVisitorOfBlockList a_visitor)
      {
          if (a_visitor.VisitStart(this))
          {
              foreach (domBlockItemBase l_item in this)
                  l_item.Accept(a_visitor);

              a_visitor.VisitEnd(this);
          }
      }

      #endregion
  }
}
