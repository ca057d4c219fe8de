/*
 * A real value tagged as a duration. It keeps Real's invariant-culture parsing and IsReal, and
 * adds IsDuration, its own Type and its own UI name. Because Type is Duration, a search by value
 * type Real does not return it.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domParameterValueDuration : domParameterValueReal
    {
        #region IEquatable Members

        public override bool Equals(IParameterValue a_other)
        {
            // base here is the real value's Equals, which already includes the initial value
            // comparison.
            if (!base.Equals(a_other))
            {
                return false;
            }

            return object.Equals(m_InitialValue, a_other.InitialValue);
        }

        #endregion IEquatable Members

        #region Methods

        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }

        #endregion Methods

        #region Properties

        [Comparable]
        public override eValueType Type
        {
            get
            {
                return eValueType.Duration;
            }
        }

        public override bool IsDuration
        {
            get
            {
                return true;
            }
        }

        [Comparable]
        public override string UiName
        {
            get
            {
                return "duration";
            }
        }

        #endregion Properties
    }
}
