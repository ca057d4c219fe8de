/*
 * Holds a literal value of any type. The constructor stores it without a notification, while the
 * Value setter stores and notifies. Reset sends a reset notification without changing the stored
 * value, leaving any response to listeners.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domParameterValueHolderExplicit : domParameterValueHolderBase
    {
        #region Member variables

        private object m_Value;

        #endregion Member variables

        #region Constructors

        public domParameterValueHolderExplicit(object a_value)
        {
            m_Value = a_value;
        }

        #endregion Constructors

        #region Methods

        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
            a_visitor.Visit(this);
        }

        /// <summary>
        /// m_Value is left as it is; only listeners hear of the reset.
        /// </summary>
        public void Reset()
        {
            Notify(CreateNotification(eAction.ResetValueHolder, this));
        }

        #endregion Methods

        #region Properties

        [Comparable]
        public override eParameterValueHolderType Type
        {
            get
            {
                return eParameterValueHolderType.Explicit;
            }
        }

        [Comparable]
        public override object Value
        {
            get
            {
                return m_Value;
            }
            // Any object is accepted as is, with no conversion.
            set
            {
                m_Value = value;
                Notify(CreateNotification(eAction.Value, this));
            }
        }

        #endregion Properties

        #region Clone

        public override object Clone()
        {
            domParameterValueHolderExplicit clone = base.Clone<domParameterValueHolderExplicit>();

            return clone;
        }

        #endregion Clone

        #region Properties

        public override eContext Context
        {
            get
            {
                return eContext.Parameter;
            }
        }

        #endregion Properties
    }
}
