/*
 * Parameter value with no type and no content. IsNull is true, Type is None and AssignInitialValue
 * ignores its input. Equality only asks whether the other value is also null.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domParameterValueNull : domParameterValueBase
    {
        public domParameterValueNull()
            : base()
        {
        }

        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.VisitParameterValueNull(this);
        }

        #region implementing IParameterValueRO
        /// <summary>
        /// Fixed to true; Equals below relies on the other side's IsNull.
        /// </summary>
        public override bool IsNull
        {
            get { return true; }
        }
        #endregion
        #region implementing domElement
        [Comparable]
        public override eValueType Type
        {
            // None marks this as the untyped value kind.
            get { return eValueType.None; }
        }
        #endregion
        #region implementing IParameterValueRO
        public override bool Equals(IParameterValueRO a_other)
        {
            // Skips base.Equals entirely, so any value reporting IsNull counts as equal, whatever
            // its other state; a null argument throws.
            return a_other.IsNull;
        }
        #endregion
        #region implementing domElement
        public override object Clone()
        {
            return Clone<domParameterValueNull>();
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
            // There is no initial value, do nothing
        }
    }
}
