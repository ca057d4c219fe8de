/*
 * An integer value. It parses text with int.TryParse, compares the initial value with
 * object.Equals after the base settings check, and keeps the base default of a boxed 0. Parse
 * returns null on failure, so callers can tell an invalid entry from a parsed zero.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domParameterValueInteger : domParameterValueBase
    {
        #region Methods

        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }

        #endregion Methods

        #region Properties

        public override bool IsInteger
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
                return eValueType.Integer;
            }
        }

        [Comparable]
        public override string UiName
        {
            get
            {
                return "integer";
            }
        }

        #endregion Properties

        #region IEquatable Members

        public override bool Equals(IParameterValue a_other)
        {
            if (base.Equals(a_other) == false)
            {
                return false;
            }

            // object.Equals compares boxed values by type and value, so a boxed int 5 and a boxed
            // long 5 differ; two nulls are equal.
            return object.Equals(m_InitialValue, a_other.InitialValue);
        }

        #endregion IEquatable Members

        #region Methods

        public override object Parse(string a_value)
        {
            int parsed;
            // Uses the current culture and integer style. Examples: "42" gives 42, while "4.2", ""
            // and "3000000000" (beyond int range) each give null.
            if (int.TryParse(a_value, out parsed))
            {
                return parsed;
            }

            return null;
        }

        #endregion Methods

        #region Clone

        public override object Clone()
        {
            domParameterValueInteger clone = base.Clone<domParameterValueInteger>();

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
