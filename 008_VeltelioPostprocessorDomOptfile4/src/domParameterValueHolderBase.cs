/*
 * Base for the holders that supply a parameter value inside a block item, each deciding what its
 * Value is. Unless a subclass overrides them, holders report the Null holder type and IsNull as
 * false.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public abstract class domParameterValueHolderBase : domElement<domBlockItemBase, IOptfileVisitorOfBlockItem>, IParameterValueHolder
    {
        public abstract override object Clone();
        #region Methods

        [Comparable]
        public abstract object Value
        {
            get;
            set;
        }

        #endregion Methods

        #region Properties

        public virtual bool IsNull
        {
            get { return false; }
        }

        [Comparable]
        public virtual eParameterValueHolderType Type
        {
            get { return eParameterValueHolderType.Null; }
        }

        #endregion Properties
    }
}
