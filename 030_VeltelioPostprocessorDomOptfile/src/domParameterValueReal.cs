/*
 * Real-number parameter value. Parse accepts either '.' or ',' as the decimal mark by normalizing
 * to the current culture's separator before calling Double.TryParse. AssignInitialValue delegates
 * conversion to domValueConverter. DefaultValue is 0.0, and Equals adds an initial-value
 * comparison to the base check.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;
using System.Linq;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domParameterValueReal : domParameterValueBase
    {
        public domParameterValueReal()
            : base()
        {
        }

        [Comparable]
        public override object DefaultValue
        {
            // Boxed double 0.0, marked Comparable so it takes part in comparisons.
            get { return 0.0; }
        }

        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.VisitParameterValueReal(this);
        }

        /// <summary>
        /// Parses string value to double. Creates string value from real value.
        /// </summary>
        /// <param name="a_value"></param>
        /// <returns></returns>
        public override object Parse(string a_value)
        {
            double result;
            // Reads the currency decimal separator of the current culture, not the number decimal
            // separator.
            var separatorSource = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
            // Picks the other common mark. With "." as the source, "," is the target, and the
            // other way round.
            var separatorTarget = separatorSource == "." ? "," : ".";
            // Rewrites the foreign mark into the culture's own before parsing. For example, with
            // "," as the separator, "1.5" becomes "1,5" and parses to 1.5; failure returns null,
            // and a null input throws on Replace.
            if (Double.TryParse(a_value.Replace(separatorTarget, separatorSource), out result))
            {
                return result;
            }
            return null;
        }

        public override bool IsReal
        {
            get { return true; }
        }

        #region implementing domElement
        [Comparable]
        public override eValueType Type
        {
            get { return eValueType.Real; }
        }
        #endregion
        #region implementing IParameterValueRO
        public override bool Equals(IParameterValueRO a_other)
        {
            // Base equality has to hold before the initial values are compared.
            if (!(base.Equals(a_other)))
            {
                return false;
            }

            // Compares the boxed initial values by value after base equality passes.
            return object.Equals(this.m_InitialValue, a_other.InitialValue);
        }
        #endregion
        #region implementing domElement
        public override object Clone()
        {
            return Clone<domParameterValueReal>();
        }
        #endregion

        #region  implementing domElement
        public override eContext Context
        {
            get { return eContext.Parameter; }
        }
        #endregion

        /// <summary>
        /// Assigns initial value to parameter taking into account type.
        /// </summary>
        public override void AssignInitialValue(object a_value)
        {
            // The stored type is whatever domValueConverter.ConvertToDouble returns.
            InitialValue = domValueConverter.ConvertToDouble(a_value);
        }
    }
}
