/*
 * Describes a parameter whose value is a DateTime. It parses text into a date, supplies the
 * current time as the default, compares initial values by value and dispatches visitors to
 * VisitParameterValueDate.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    #region Date Parameter Value

    public class domParameterValueDate : domParameterValueBase
    {
        #region Constructors

        public domParameterValueDate()
        {
        }

        #endregion

        #region Operations

        public override bool Equals(IParameterValueRO a_other)
        {
            if (!base.Equals(a_other))
                return false;

            // Initial values are compared by value with object.Equals.
            return object.Equals(m_InitialValue, a_other.InitialValue);
        }

        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.VisitParameterValueDate(this);
        }
        #endregion
        #region Attributes

        [Comparable]
        public override eValueType Type { get { return eValueType.Date; } }

        public override object Parse(string a_value)
        {
            DateTime dt;
            // DateTime.TryParse uses the current culture. Unparseable text returns null rather
            // than throwing, so callers must check for null.
            if (DateTime.TryParse(a_value, out dt))
                return dt;

            return null;
        }

        /// <summary>
        /// Evaluated on every read, so two reads give different times.
        /// </summary>
        public override object DefaultValue { get { return DateTime.Now; } }
        #endregion

        #region Interface ICopyable

        public override object Clone()
        {
            return base.Clone<domParameterValueDate>();
        }

        #endregion Interface ICopyable

        #region Interface INotifierElement

        public override eContext Context { get { return eContext.Parameter; } }

        #endregion

        #region Interface IInitialValueOwner

        public override void AssignInitialValue(object a_value)
        {
            // The unboxing cast throws InvalidCastException for a non-DateTime value and
            // NullReferenceException for null.
            InitialValue = (DateTime)a_value;
        }

        #endregion Interface IInitialValueOwner
    }

    #endregion
}
