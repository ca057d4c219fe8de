/*
 * Holds a reference to another parameter. Reference and Value are two views of the same field:
 * Reference reads Value cast to a parameter and writes through Value, whose setter keeps only
 * parameter objects and notifies. Unlike the other holders, the constructor assigns through this
 * path, so a notification is raised while the object is being built.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domParameterValueHolderParameter : domParameterValueHolderBase, IReferring<domParameterBase>
    {
        #region Member variables

        private domParameterBase m_Reference;

        #endregion Member variables

        #region Constructors

        public domParameterValueHolderParameter(domParameterBase a_parameter)
            : base()
        {
            // Passes through the Value setter, so the value notification fires here.
            Reference = a_parameter;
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
        public override eParameterValueHolderType Type
        {
            get
            {
                return eParameterValueHolderType.Parameter;
            }
        }

        [Comparable]
        public domParameterBase Reference
        {
            get
            {
                return Value as domParameterBase;
            }
            set
            {
                Value = value;
            }
        }

        [Comparable]
        public override object Value
        {
            get
            {
                return m_Reference;
            }
            set
            {
                // Anything that is not a domParameterBase is stored as null.
                m_Reference = value as domParameterBase;
                Notify(CreateNotification(eAction.Value, this));
            }
        }

        #endregion Properties

        #region Clone

        public override object Clone()
        {
            domParameterValueHolderParameter clone = base.Clone<domParameterValueHolderParameter>();

            return clone;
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
