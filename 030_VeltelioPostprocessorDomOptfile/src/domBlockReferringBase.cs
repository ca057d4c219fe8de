/*
 * Base for a block that stands for exactly one item pointing at another optfile element. The block
 * acts as its own single item: Count is 1, the indexer, GetAt and the enumerator all return the
 * block itself, and splitting or copying yields either a clone or a fresh block. Rename,
 * reference, remove, replace and position-change notifications from the optfile context are
 * collapsed into one ItemHasChanged raised for this block, so listeners only learn that this item
 * changed. Cloning shares the referenced element but gives each copy its own position object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public abstract class domBlockReferringBase<R> : domBlock, IBlockReferring, IReferring<R> where R : class
    {
        /// <summary>
        /// Each instance gets its own position object, parented to the block through ItemPosition.
        /// </summary>
        protected domBlockItemPosition m_Position = new domBlockItemPosition();

        private static System.Collections.ObjectModel.Collection<domNotificationId> s_updateNotifications = new System.Collections.ObjectModel.Collection<domNotificationId>(new[] 
          { 
              new domNotificationId(eContext.Optfile, eAction.Rename),
              new domNotificationId(eContext.Optfile, eAction.Reference),
              new domNotificationId(eContext.Optfile, eAction.Remove),
              new domNotificationId(eContext.Optfile, eAction.Replace),
              new domNotificationId(eContext.Optfile, eAction.ItemPositionHasChanged)
          });
        protected object m_oReference;
        protected domBlockReferringBase()
        {
        }

        public override void Assign(domBlock a_other)
        {
            domBlockReferringBase<R> other = a_other as domBlockReferringBase<R>;
            base.Assign(a_other);

            m_oReference = other.Reference;
        }

        #region IBlockReferring Members

        public virtual R Reference
        {
            get { return m_oReference as R; }
            // Only a domNamedElement<IOptfileVisitor> is kept, and any other value stores null.
            set { m_oReference = value as domNamedElement<IOptfileVisitor>; Notify(CreateNotification(eAction.Reference, this)); }
        }

        #endregion

        #region IReferring Members

        object IReferring.Reference
        {
            get
            {
                return Reference;
            }
            set
            {
                // A value that is not an R becomes null.
                Reference = value as R;
            }
        }

        #endregion

        public domBlock ParentBlock
        {
            get { return this; }
        }

        /// <summary>
        /// Turns the block's index into a location in the parent aggregator and removes the
        /// one-location range loc..loc. It does nothing when the parent is not an IBlockAggregator.
        /// </summary>
        public void RemoveItselfFromParent()
        {
            IBlockAggregator list = TopParentList as IBlockAggregator;
            if (null == list) return;
            var loc = list.IndexToLocation(Index);

            list.RemoveRange(loc, loc);
        }

        /// <summary>
        /// Clamps to the item's two edges, so -3 gives 0, 0 gives 0 and 5 gives 1.
        /// </summary>
        public override int GetTrueItemPisition(int a_pos)
        {
            return Math.Min(Math.Max(0, a_pos), 1);
        }

        /// <summary>
        /// The whole item is the smallest unit, so any range copies the entire block.
        /// </summary>
        public override domBlock CopyRange(int a_start, int a_end)
        {
            return Clone() as domBlock;
        }

        /// <summary>
        /// Splitting at or before 0 leaves nothing on the left, so a fresh block from the factory
        /// is returned; any later index keeps the whole item on the left.
        /// </summary>
        public override domBlock GetLeft(int a_index)
        {
            if (Math.Max(0, a_index) == 0)
                return domFactory<domBlockListFactory>.Instance.CreateBlock();
            return Clone() as domBlock;
        }

        public override domBlock GetRight(int a_index)
        {
            // Mirrors GetLeft, so an index of 1 or more gives a fresh block on the right, while 0
            // or below gives a clone.
            if (Math.Min(1, a_index) == 1)
                return domFactory<domBlockListFactory>.Instance.CreateBlock();
            return Clone() as domBlock;
        }

        public override bool Equals(domBlock a_other)
        {
            return Equals(a_other as IBlockItem);
        }

        public override bool IsEmpty
        {
            get { return false; }
        }

        public int Index { get { return Parent.IndexOf(this); } }
        /// <summary>
        /// Unlike the public Index, this returns -1 when the block has no parent.
        /// </summary>
        int IBlockItem.Index
        {
            get
            {
                return Parent == null ? -1 : Parent.Items.IndexOf(this);
            }
        }

        public IBlockAggregator TopParentList
        {
            get { return Parent as IBlockAggregator; }
        }

        public virtual bool IsBlockNumber
        {
            get { return false; }
        }

        public virtual bool IsColumn
        {
            get { return false; }
        }

        public virtual bool IsNestedText
        {
            get { return false; }
        }

        public override bool IsConditionMarker
        {
            get { return false; }
        }

        public override bool IsComplete
        {
            get { return true; }
        }

        public virtual bool IsParameter
        {
            get { return false; }
        }

        public virtual bool IsParameterAssigned
        {
            get { return false; }
        }

        public virtual bool IsStructure
        {
            get { return false; }
        }

        public virtual bool IsText
        {
            get { return false; }
        }

        public eBlockItemPosition PositionType
        {
            get { return eBlockItemPosition.Inline; }
            // Fixed Inline and 0, with the setters ignored; the real position lives in
            // ItemPosition.
            set { }
        }

        public int PositionValue
        {
            get { return 0; }
            set { }
        }

        public domBlockItemPosition ItemPosition
        {
            get { return m_Position; }
            set 
            {
                m_Position = value;
                // Reparenting makes the position's change notifications point at this block.
                m_Position.Parent = this;
            }
        }

        public bool Equals(IBlockItem a_other)
        {
            var other = a_other as domBlockReferringBase<R>;
            if (null == other)
                return false;
            // Compares the referenced elements by identity, not by value.
            if (m_oReference != other.Reference)
                return false;
            if (!Position.Equals(other.Position))
                return false;
            return base.Equals(a_other);
        }

        /// <summary>
        /// Hides the base Parent, so a parent that is not an IBlockAggregator reads as null.
        /// </summary>
        public new IBlockAggregator Parent
        {
            get { return base.Parent as IBlockAggregator; }
            set { base.Parent = value; }
        }

        public string Position2D
        {
            // Adds one to Position and appends :1.
            get { return string.Format("{0}:1", Position + 1); }
        }

        public override int Count
        {
            get { return 1; }
        }



        public override IBlockItem this[int index]
        {
            get
            {
                return this;
            }
            set
            {
            }
        }

        public override IEnumerator<IBlockItem> GetEnumerator()
        {
            yield return this;
        }

        internal override IBlockItem GetAt(int a_iIndex)
        {
            return this;
        }

        public override void Notify(INotification a_notification)
        {
            if (s_updateNotifications.Contains(a_notification.Id))
                base.Notify(CreateNotification(eAction.ItemHasChanged, this));
            else
                base.Notify(a_notification);
        }

        /// <summary>
        /// Shallow copy but for the position: the clone shares m_oReference with the original and
        /// gets its own copy of the m_Position object.
        /// </summary>
        public override object Clone()
        {
            domBlockReferringBase<R> other = MemberwiseClone() as domBlockReferringBase<R>;
            // Going through the ItemPosition setter parents the copied position to the clone
            // rather than to the original.
            other.ItemPosition = m_Position.Clone() as domBlockItemPosition;
            return other as IChild;
        }
    }
}
