/*
 * String parameter value. Parse and AssignInitialValue both keep the text as given. DefaultValue
 * is the empty string. Equals adds a by-value comparison of initial values to the base check.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domParameterValueString : domParameterValueBase
    {
        public domParameterValueString()
            : base()
        {
        }

        public override void Accept(IOptfileVisitor a_visitor)
        {
            // Dispatches to the string-specific visitor method.
            a_visitor.VisitParameterValueString(this);
        }

        public override object Parse(string a_value)
        {
            // Returns the input text unchanged, so unlike the integer and real parsers it gives
            // null only for a null input. A null input throws instead.
            return a_value.ToString();
        }

        public override bool IsString
        {
            get { return true; }
        }

        #region implementing domElement
        [Comparable]
        public override eValueType Type
        {
            get { return eValueType.String; }
        }
        #endregion
        #region implementing IParameterValueRO
        public override bool Equals(IParameterValueRO a_other)
        {
            // The base check short-circuits first; only then are initial values compared.
            if (!(base.Equals(a_other)))
            {
                return false;
            }

            // Compared by value, so two equal strings in different instances match.
            return object.Equals(this.m_InitialValue, a_other.InitialValue);
        }
        #endregion

        /// <summary>
        /// Default value of the parameter.
        /// </summary>
        public override object DefaultValue
        {
            // Empty string rather than null, so a default string value is never null.
            get { return string.Empty; }
        }
        #region implementing domElement
        public override object Clone()
        {
            return Clone<domParameterValueString>();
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
            // Uses the object's ToString, so a number 5 is stored as "5"; a null argument throws.
            InitialValue = a_value.ToString();
        }
    }
}
