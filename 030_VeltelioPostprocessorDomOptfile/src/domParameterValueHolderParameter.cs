/*
 * Makes a parameter's value a reference to another domParameterBase. The reference is held in
 * m_Reference and is exposed three ways: through Value, through the explicit
 * IReferring<domParameterBase>.Reference and through the read-only
 * IParameterValueHolderRO.Reference. Both interface views read and write through Value, so they
 * always agree with the field. The constructor assigns through the interface, which goes through
 * the Value setter and so already raises a Value notification.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Parameter value holder parameter
    /// </summary>
    public class domParameterValueHolderParameter : domParameterValueHolderBase, IReferring<domParameterBase>, IParameterValueHolderRO
    {
        /// <summary>
        /// Reference to parameter
        /// </summary>
        protected domParameterBase m_Reference;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="a_parameter">parameter</param>
        public domParameterValueHolderParameter(domParameterBase a_parameter)
        {
            ((IReferring<domParameterBase>)this).Reference = a_parameter;
        }
        #region implementing domElement<IParameterValueHolderRO,IOptfileVisitor>
        /// <summary>
        /// Double dispatch definition
        /// </summary>
        /// <param name="a_visitor">visitor</param>
        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
            // Dispatches to the visitor method for parameter references.
            a_visitor.VisitParameterValueHolderParameter(this);
        }
        #endregion
        #region implementing IParameterValueHolder
        /// <summary>
        /// Type
        /// </summary>
        [Comparable]
        public override eParameterValueHolderType Type
        {
            // Returns the Parameter kind, so holders of this class are told apart from expression
            // and function holders.
            get { return eParameterValueHolderType.Parameter; }
        }
        #endregion
        #region implementing IReferring<domParameterBase>
        /// <summary>
        /// Reference to parameter
        /// </summary>
        [Comparable]
        domParameterBase IReferring<domParameterBase>.Reference
        {
            // Reads through Value, so this view reflects whatever the Value setter last stored.
            get { return Value as domParameterBase; }
            // Routed through Value so the as-cast and the notification apply here too.
            set { Value = value; }
        }
        #endregion
        #region implementing IParameterValueHolderRO
        /// <summary>
        /// Reference to parameter
        /// </summary>
        IParameterRO IParameterValueHolderRO.Reference
        {
            // Read-only view of the same reference; it is null when no parameter is stored.
            get { return Value as IParameterRO; }
        }

        /// <summary>
        /// Reference to parameter
        /// </summary>
        [Comparable]
        public override object Value
        {
            get { return m_Reference; }
            set
            {
                // Any object that is not a domParameterBase is stored as null without error; the
                // notification is still sent.
                m_Reference = value as domParameterBase;
                Notify(CreateNotification(eAction.Value, this));
            }
        }
        #endregion
        #region implementing domElement<domParameterValueHolderParameter,IOptfileVisitor>
        public override object Clone()
        {
            return Clone<domParameterValueHolderParameter>();
        }
        #endregion
        #region  implementing domElement
        public override eContext Context
        {
            get { return eContext.Parameter; }
        }
        #endregion
    }
}
