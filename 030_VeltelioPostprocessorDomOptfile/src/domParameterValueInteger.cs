/*
 * Integer parameter value. Parse turns text into a boxed int, and AssignInitialValue converts any
 * object to Int32 before storing it. Equals adds an initial-value comparison to the base check.
 * IsInteger and Type mark the value kind for callers.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domParameterValueInteger : domParameterValueBase
    {
        public domParameterValueInteger()
            : base()
        {
        }

        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.VisitParameterValueInteger(this);
        }

        public override object Parse(string a_value)
        {
            int result;
            // Uses the current culture; a string that is not an integer or that overflows gives
            // null. For example "42" gives 42, while "4.2" and "3000000000" give null.
            if (Int32.TryParse(a_value, out result))
            {
                return result;
            }
            return null;
        }

        public override bool IsInteger
        {
            get { return true; }
        }

        #region implementing domElement
        [Comparable]
        public override eValueType Type
        {
            get { return eValueType.Integer; }
        }
        #endregion
        #region implementing IParameterValueRO
        public override bool Equals(IParameterValueRO a_other)
        {
            // The base check must pass first; this short-circuits before initial values are
            // compared.
            if (!(base.Equals(a_other)))
            {
                return false;
            }

            // Base equality must hold first; then initial values are compared by value with
            // object.Equals on the boxed values.
            return object.Equals(this.m_InitialValue, a_other.InitialValue);
        }
        #endregion
        #region implementing domElement
        public override object Clone()
        {
            return Clone<domParameterValueInteger>();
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
            // Convert.ToInt32 rounds a double to the nearest even number (2.5 becomes 2, 3.5
            // becomes 4), turns null into 0 and throws FormatException for non-numeric text.
            InitialValue = Convert.ToInt32(a_value);
        }
    }
}
