/*
 * Holds a function as text. It works like the expression holder but has no UI text: the
 * constructor stores the string without a notification, the Value setter keeps only strings and
 * notifies, and Reset only raises a reset notification. The field is protected, so subclasses can
 * write it directly, which skips the notification.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domParameterValueHolderFunction : domParameterValueHolderBase
    {
        #region Member variables

        protected string m_Value;

        #endregion Member variables

        #region Constructors

        public domParameterValueHolderFunction(string a_sValue)
        {
            m_Value = a_sValue;
        }

        #endregion Constructors

        #region Methods

        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
            a_visitor.Visit(this);
        }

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
                return eParameterValueHolderType.Function;
            }
        }

        [Comparable]
        public override object Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                // A non-string value is stored as null through the as cast.
                m_Value = value as string;
                Notify(CreateNotification(eAction.Value, this));
            }
        }

        #endregion Properties

        #region Clone

        public override object Clone()
        {
            domParameterValueHolderFunction clone = base.Clone<domParameterValueHolderFunction>();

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
