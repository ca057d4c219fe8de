/*
 * Describes one table column: its caption, alignment, prefix, postfix, sort order, totals flag,
 * and a value holder that supplies both the column's data and its identity. Each setter stores the
 * value and then raises a change notification tagged with the matching eAction. Visitors reach the
 * value holder through the column's Accept, while Assign, Equals and Clone copy or compare the
 * column's own settings and defer to the base class for the rest.
 */
using System;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domColumn : domBlockItemBase, IColumnRO
    {
        #region Data

        private eHorisontalAlignment m_Alignment = eHorisontalAlignment.Right;
        private String m_Caption = String.Empty;
        private bool m_OutputTotal;
        private eSortBy m_sortBy = eSortBy.None;
        protected IColumnValueHolder m_ValueHolder = new domColumnValueHolderNull();
        private String m_Postfix = String.Empty;
        private String m_Prefix = String.Empty;

        #endregion

        #region Constructor

        public domColumn() : base()
        {
        }

        #endregion

        [ListElementIdentifierAttribute]
        public override string Id { get { return ValueHolder.Id; } }

        /// <summary>
        /// When VisitColumnStart returns false, both the value holder and VisitColumnEnd are
        /// skipped.
        /// </summary>
        public override void Accept(IOptfileVisitorOfBlockList a_visitor)
        {
            if (a_visitor.VisitColumnStart(this))
            {
                ValueHolder.Accept(a_visitor);
                a_visitor.VisitColumnEnd(this);
            }
        }
        #region Properties

        [ComparableAttribute()]
        public eHorisontalAlignment Alignment
        {
            get { return m_Alignment; }
            set 
            {
                m_Alignment = value;
                Notify(CreateNotification(eAction.Alignment, this));
            }
        }
        [ComparableAttribute()]
        public String Caption
        {
            get { return m_Caption; }
            set
            {
                m_Caption = value;
                Notify(CreateNotification(eAction.Caption, this));
            }
        }
        [ComparableAttribute()]
        public eSortBy SortBy
        {
            get { return m_sortBy; }
            set
            {
                m_sortBy = value;
                Notify(CreateNotification(eAction.SortBy, this));
            }
        }
        [ComparableAttribute()]
        public IColumnValueHolder ValueHolder
        {
            get { return m_ValueHolder; }
            // The caption is reset to the new holder's default only when both the old and new
            // holders exist and their types differ; that reset raises its own Caption notification
            // before the ValueHolder notification.
            set
            {
                if (value != null && m_ValueHolder != null && value.Type != m_ValueHolder.Type)
                {
                    Caption = value.DefaultColumnCaption;
                }

                m_ValueHolder = value;
                // The column adopts the holder as its child by becoming its Parent.
                m_ValueHolder.Parent = this;
               
                Notify(CreateNotification(eAction.ValueHolder, this));
            }
        }

        public override bool IsColumn { get { return true; } }
        /// <summary>
        /// The display name is a resource prefix plus the 1-based position, so Index 0 gives the
        /// prefix followed by "1".
        /// </summary>
        public String Name { get { return Strings.s71133134 + Convert.ToString(Index + 1); } }
        [ComparableAttribute()]
        public bool OutputTotal
        {
            get { return m_OutputTotal; }
            set 
            {
                m_OutputTotal = value;
                Notify(CreateNotification(eAction.OutputTotal, this));
            }
        }
        [ComparableAttribute()]
        public String Postfix
        {
            get { return m_Postfix; }
            set
            {
                m_Postfix = value;
                Notify(CreateNotification(eAction.Postfix, this));
            }
        }
        [ComparableAttribute()]
        public String Prefix
        {
            get { return m_Prefix; }
            set
            {
                m_Prefix = value;
                Notify(CreateNotification(eAction.Prefix, this));
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Copies only the column's own settings; the value holder is not copied here, and Clone
        /// handles it separately.
        /// </summary>
        public override void Assign(domBlockItemBase a_other)
        {
            domColumn other = a_other as domColumn;

            base.Assign(a_other);

            m_Alignment = other.Alignment;
            m_Caption = other.Caption;
            m_OutputTotal = other.OutputTotal;
            m_Postfix = other.Postfix;
            m_Prefix = other.Prefix;
            m_sortBy = other.SortBy;
        }
        /// <summary>
        /// Compares prefix, postfix, totals flag, caption and alignment, stops at the first
        /// difference, and then defers to the base comparison.
        /// </summary>
        public override Boolean Equals(IBlockItem a_other)
        {
            domColumn other = a_other as domColumn;
            if (other == null) return false;

            if (!m_Prefix.Equals(other.m_Prefix))
                return false;
            if (!m_Postfix.Equals(other.m_Postfix))
                return false;
            if (!m_OutputTotal.Equals(other.m_OutputTotal))
                return false;
            if (!m_Caption.Equals(other.m_Caption))
                return false;
            if (!m_Alignment.Equals(other.m_Alignment))
                return false;

            return base.Equals(a_other);
        }
        public override Object Clone()
        {
            domColumn instance = base.Clone<domColumn>();
            // The value holder is cloned and assigned through the property, so the copy gets its
            // own holder whose Parent is the new column.
            instance.ValueHolder = (m_ValueHolder as ICloneable).Clone() as IColumnValueHolder;

            return instance;
        }

        #endregion

		public override eContext Context {
			get {
				return eContext.Column;
			}
		}
    }
}
