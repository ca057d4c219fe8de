/*
 * A real-number value: Parse reads text as a double, and Equals adds an initial value comparison
 * to the base settings check. It is also the base of the duration value, which inherits both.
 */
using System;
using System.Globalization;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domParameterValueReal : domParameterValueBase
    {
        #region Methods

        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }

        #endregion Methods

        #region Properties

        public override bool IsReal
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
                return eValueType.Real;
            }
        }

        [Comparable]
        public override string UiName
        {
            get
            {
                return "real";
            }
        }

        #endregion Properties

        #region IEquatable Members

        public override bool Equals(IParameterValue a_other)
        {
            if (!base.Equals(a_other))
            {
                return false;
            }

            // Boxed doubles compare by value, but a boxed int 1 does not equal a boxed double 1.0;
            // two nulls are equal.
            return object.Equals(m_InitialValue, a_other.InitialValue);
        }

        #endregion IEquatable Members

        #region Methods

        /// <summary>
        /// Float plus AllowThousands accepts signs, decimals, exponents and comma group separators.
        /// Examples: "1,234.5" gives 1234.5, "1.5e3" gives 1500, and "abc" gives null.
        /// </summary>
        public override object Parse(string a_value)
        {
            double parsed;
            // Parsed with the invariant culture, so the decimal separator does not depend on
            // locale settings.
            if (double.TryParse(a_value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsed))
            {
                return parsed;
            }

            return null;
        }

        #endregion Methods

        #region Clone

        public override object Clone()
        {
            domParameterValueReal clone = base.Clone<domParameterValueReal>();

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
