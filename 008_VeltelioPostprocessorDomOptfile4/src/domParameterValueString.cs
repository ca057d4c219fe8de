/*
 * A text value. Parse keeps the input text, DefaultValue is an empty string rather than the base's
 * boxed 0, and Equals adds an initial value comparison to the base settings check.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domParameterValueString : domParameterValueBase
    {
        #region Constructors

        public domParameterValueString()
        {
        }

        #endregion Constructors

        #region Methods

        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }

        #endregion Methods

        #region Properties

        public override bool IsString
        {
            get
            {
                return true;
            }
        }

        [Comparable]
        public override eValueType Type
        {
            get
            {
                return eValueType.String;
            }
        }

        [Comparable]
        public override string UiName
        {
            get
            {
                return "string";
            }
        }

        #endregion Properties

        #region Methods

        public override object Parse(string a_value)
        {
            // ToString on a string returns the same text, so any text is accepted; a null input
            // throws.
            return a_value.ToString();
        }

        #endregion Methods

        #region IEquatable Members

        public override bool Equals(IParameterValue a_other)
        {
            if (!base.Equals(a_other))
            {
                return false;
            }

            // Text compares ordinally and with case, so "A" and "a" differ.
            return object.Equals(m_InitialValue, a_other.InitialValue);
        }

        #endregion IEquatable Members

        #region Methods

        public override object DefaultValue
        {
            // Because this is not null, Initialise with an initialisation type leaves the value
            // initialised, holding an empty string.
            get { return string.Empty; }
        }

        #endregion Methods

        #region Clone

        public override object Clone()
        {
            domParameterValueString clone = base.Clone<domParameterValueString>();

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
