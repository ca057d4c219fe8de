/*
 * A holder with no value: Value reads null, and the setter discards what it is given, so nothing
 * is stored or notified. Clone asks the block list factory for a new null holder instead of
 * copying this one, and Type comes from the base, which reports Null.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domParameterValueHolderNull : domParameterValueHolderBase
    {
        #region Constructors

        public domParameterValueHolderNull()
        {
        }

        #endregion Constructors

        #region Methods

        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
            a_visitor.Visit(this);
        }

        #endregion Methods

        #region Properties

        [Comparable]
        public override object Value
        {
            get
            {
                return null;
            }
            // Setting is accepted and ignored.
            set
            {
            }
        }

        #endregion Properties

        #region Clone

        public override object Clone()
        {
            return domFactory<domBlockListFactory>.Instance.CreateParameterValueHolderNull();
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
