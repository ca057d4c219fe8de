/*
 * A real-valued parameter value marked as a duration: it reports eValueType.Duration and
 * IsDuration, defaults to 0.0f and visits itself with a single visitor call. It extends the base
 * equality with an object.Equals comparison of the initial values, which treats two nulls as equal
 * and a null and a non-null as different.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;
namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domParameterValueDuration : domParameterValueReal
    {
        public domParameterValueDuration() { }

        [Comparable]
        public override object DefaultValue
        {
            get
            {
                return 0.0f;
            }
        }

        public override bool Equals(IParameterValueRO a_other)
        {
            if (!base.Equals(a_other))
            {
                return false;
            }
            return object.Equals(m_InitialValue, a_other.InitialValue);
        }

        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.VisitParameterValueDuration(this);
        }

        #region IParameterValueRO Members
        [Comparable]
        public override eValueType Type
        {
            get { return eValueType.Duration; }
        }

        public override bool IsDuration
        {
            get
            {
                return true;
            }
        }
        #endregion
    }
}
