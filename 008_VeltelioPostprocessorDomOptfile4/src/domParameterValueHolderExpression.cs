/*
 * Holds an expression as text, together with a separate UI text. Value accepts only strings: the
 * setter casts with as, so any other object is stored as null, and it notifies listeners, while
 * the constructor assigns without notifying. UiValue is a plain field that changes without a
 * notification, so listeners hear only of Value changes. Reset raises a reset notification and
 * leaves both strings untouched.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domParameterValueHolderExpression : domParameterValueHolderBase
    {
        #region Member variables

        private string m_Value;
        /// <summary>
        /// Starts empty rather than null, independent of the expression passed to the constructor.
        /// </summary>
        private string m_UiValue = string.Empty;

        #endregion Member variables

        #region Constructors

        public domParameterValueHolderExpression(string a_value)
        {
            m_Value = a_value;
        }

        #endregion Constructors

        #region Methods

        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
            a_visitor.Visit(this);
        }

        public string ConvertForUi(string a_sValue)
        {
            return string.Empty;
        }

        public string ConvertFromUi(string a_sValue)
        {
            return string.Empty;
        }

        public void Reset()
        {
            Notify(CreateNotification(eAction.ResetValueHolder, this));
        }

        #endregion Methods

        #region Properties

        public bool IsReadyForPreview
        {
            get { return false; }
        }

        [Comparable]
        public override eParameterValueHolderType Type
        {
            get
            {
                return eParameterValueHolderType.Expression;
            }
        }

        [Comparable]
        public string UiValue
        {
            get
            {
                return m_UiValue;
            }
            // No notification here, unlike the Value setter.
            set
            {
                m_UiValue = value;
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
                // Example: setting 5 stores null, while setting "A+1" stores "A+1".
                m_Value = value as string;
                Notify(CreateNotification(eAction.Value, this));
            }
        }

        #endregion Properties

        #region Clone

        public override object Clone()
        {
            domParameterValueHolderExpression clone = base.Clone<domParameterValueHolderExpression>();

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
