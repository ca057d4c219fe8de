namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Fundamental;
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Keeps a table's columns in a block item list that admits only columns, or parameters usable
    /// in tables, and turns such parameters into columns when items are replaced. Adds and removes
    /// inside the list are reported upward as a single update of the list itself. Visitors see the
    /// columns bracketed by a start call and an end call.
    /// </summary>
    public class domColumnList : domBlockItemList
    {
        /// <summary>
        /// These are the two notification ids, list add and list remove, that Notify rewrites into
        /// an update.
        /// </summary>
        private static Collection<domNotificationId> s_updateNotifications = new Collection<domNotificationId>(new domNotificationId[] { new domNotificationId(eContext.BlockItemList, eAction.Add), new domNotificationId(eContext.BlockItemList, eAction.Remove) });

        public override object Clone()
        {
            return domCloner.CloneArrayList<domColumnList, IBlockItem>(this);
        }

        /// <summary>
        /// Only the column bounds are used, and they are clamped to the list. For example, start -2
        /// and end 10 on three columns copy indexes 0 to 2, and a start past the end yields an
        /// empty list. Each item is cloned into the new list.
        /// </summary>
        public override IBlockAggregator CopyRange(int a_startRow, int a_startColumn, int a_endRow, int a_endColumn)
        {
            domColumnList list = domFactory<domBlockListFactory>.Instance.CreateColumnList();
            for (int i = Math.Max(0, a_startColumn); i <= Math.Min(a_endColumn, base.Count - 1); i++)
            {
                list.Add(this[i].Clone() as IBlockItem);
            }
            return list;
        }

        public override IBlockAggregator CreateNew()
        {
            return new domColumnList();
        }

        public override void Notify(INotification a_notification)
        {
            if (s_updateNotifications.Contains(a_notification.Id))
            {
                // Listeners learn that this list changed as a whole, with the list as the payload,
                // instead of hearing which item was added or removed.
                base.Notify(base.CreateNotification(eAction.Update, new object[] { this }));
            }
            else
            {
                base.Notify(a_notification);
            }
        }

        /// <summary>
        /// Throws unless the list is attached and the replacement is also a column list. The
        /// replacement is passed to Become, the Replace notification names both this list and the
        /// replacement, and the replacement is returned.
        /// </summary>
        public override IBlockAggregator ReplaceItself(IBlockAggregator a_obj, bool a_notify = true)
        {
            if (base.Parent == null)
            {
                throw new Exception("Parent of a domColumnList is null");
            }
            if (!(a_obj is domColumnList))
            {
                throw new Exception("An argument has incorrect type.");
            }
            base.Become(a_obj as domColumnList);
            if (a_notify)
            {
                base.Notify(base.CreateNotification(eAction.Replace, new object[] { this, a_obj }));
            }
            return a_obj;
        }

        protected override void AssignActions()
        {
            base.AssignActions();
            // The pre-add check accepts a column outright. Otherwise it accepts only a parameter
            // item whose referenced parameter has a table usage other than None.
            base.m_preAdd = delegate (IBlockItem a_item) {
                if (!(a_item is domColumn))
                {
                    return a_item.IsParameter && ((a_item as domBlockItemParameter).Reference.TableUsage != eTableUsage.None);
                }
                return true;
            };
        }

        public override void Accept(IOptfileVisitorOfBlockList a_visitor)
        {
            // If the start visit returns false, the columns and the end visit are both skipped.
            if (a_visitor.VisitColumnListStart(this))
            {
                foreach (IBlockItem item in this)
                {
                    (item as domBlockItemBase).Accept(a_visitor);
                }
                a_visitor.VisitColumnListEnd(this);
            }
        }

        /// <summary>
        /// Uses the same acceptance as the pre-add check. A column passes through unchanged, a
        /// table-usable parameter item is rebuilt as a column around its parameter, and anything
        /// else yields null.
        /// </summary>
        protected override IBlockItem ReplaceItem(IBlockItem a_item)
        {
            if (a_item.IsColumn)
            {
                return a_item;
            }
            if (a_item.IsParameter && ((a_item as domBlockItemParameter).Reference.TableUsage != eTableUsage.None))
            {
                return domFactory<domBlockListFactory>.Instance.CreateColumn((a_item as IReferring).Reference as domParameterBase);
            }
            return null;
        }

        public override eContext Context
        {
            get
            {
                return eContext.BlockItemList;
            }
        }
    }
}
