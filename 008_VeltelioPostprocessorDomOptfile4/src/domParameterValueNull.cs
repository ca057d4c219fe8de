/*
 * Marks a parameter with no value type. It reports IsNull, Type None and the UI name "none", and
 * its Equals ignores all initialisation settings. Clone asks the parameter factory for a new None
 * value rather than copying this one.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domParameterValueNull : domParameterValueBase
    {
        #region Constructors

        public domParameterValueNull()
        {
        }

        #endregion Constructors

        #region Methods

        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }

        #endregion Methods

        #region Properties

        public override bool IsNull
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
                return eValueType.None;
            }
        }

        [Comparable]
        public override string UiName
        {
            get
            {
                return "none";
            }
        }

        #endregion Properties

        #region IEquatable Members

        public override bool Equals(IParameterValue a_other)
        {
            // Any value whose IsNull is true matches, whatever its notes, order or initial value.
            return a_other.IsNull;
        }

        #endregion IEquatable Members

        #region Clone

        public override object Clone()
        {
            return domFactory<domParameterFactory>.Instance.CreateParameterValue(eValueType.None);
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
