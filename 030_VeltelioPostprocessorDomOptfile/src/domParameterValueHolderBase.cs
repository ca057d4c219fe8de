/*
 * Abstract base for block items that hold a parameter value: subclasses supply Value and Clone.
 * From these the base derives an Id taken from the parent, a Reference when the value is itself a
 * parameter, and a UiValue that passes straight through to Value.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public abstract class domParameterValueHolderBase : 
                                            domElement<domBlockItemBase,IOptfileVisitorOfBlockItem>, 
                                            IParameterValueHolder, IParameterValueHolderRO
    {
        #region IParameterValueHolder Members
        [Comparable]
        public abstract object Value { get; set; }
        #endregion

        public abstract override object Clone();

        public virtual bool IsNull
        {
            get { return false; }
        }
        public virtual string Id
        {
            get 
            {
                // Empty string when the holder has no parent.
                return Parent == null ? string.Empty : Parent.Id;
            }
        }

        [Comparable]
        public virtual eParameterValueHolderType Type
        {
            get { return eParameterValueHolderType.Null; }
        }

        public virtual IParameterRO Reference
        {
            // Null when Value is not an IParameterRO, for instance a plain number.
            get { return Value as IParameterRO; }
        }
        [Comparable]
        public virtual object UiValue
        {
            get
            {
                return Value;
            }
            set
            {
                Value = value;
            }
        }

        public virtual eContext OwnersContext
        {
            get
            {
                return eContext.Parameter;
            }
        }

        public virtual void Assign(domParameterValueHolderBase a_other)
        {
            // Copies only between holders of the same Type; a mismatch returns silently and leaves
            // this holder unchanged. The copy goes through this holder's Value setter, so any
            // notification it raises still fires.
            if(Type != a_other.Type) return;
            Value = a_other.Value;
        }
    }
}
