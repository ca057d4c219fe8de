/*
 * A date value variant that reports the Time type, visits itself as a time value, and clones as
 * its own type.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domParameterValueTime : domParameterValueDate
    {
        #region IParameterValueBaseRO
        [Comparable]
        public override eValueType Type
        {
            get
            {
                return eValueType.Time;
            }
        }

        public override object DefaultValue
        {
            get
            {
                // Evaluated on each read, so two reads return different moments.
                return System.DateTime.Now;
            }
        }
        #endregion

        #region IElement
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // Leaf element: the visitor is called once and nothing beneath it is visited.
            a_visitor.VisitParameterValueTime(this);
        }
        #endregion

        #region System.Object
        public override object Clone()
        {
            return base.Clone<domParameterValueTime>();
        }
        #endregion
    }
}
