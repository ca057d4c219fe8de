/*
 * Stands for a parameter holder with no value. Value always reads null and IsNull is true. Cloning
 * and visiting work the same way as for the other holder kinds.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// null value holder, min and max
    /// </summary>
    public class domParameterValueHolderNull : domParameterValueHolderBase
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        public domParameterValueHolderNull()
        {
        }
        #region implementing domElement<IParameterValueHolderRO,IOptfileVisitor>
        /// <summary>
        /// Double dispatch definition
        /// </summary>
        /// <param name="a_visitor">visitor</param>
        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
            // Dispatches to VisitParameterValueHolderNull so visitors can handle the empty case on
            // its own.
            a_visitor.VisitParameterValueHolderNull(this);
        }
        #endregion
        #region implementing IParameterValueHolder
        /// <summary>
        /// Value
        /// </summary>
        [Comparable]
        public override object Value
        {
            get { return null; }
            // Assignments are discarded and raise no notification, so Value stays null whatever is
            // written.
            set { }
        }

        /// <summary>
        /// Is null value
        /// </summary>
        public override bool IsNull
        {
            // Fixed to true, whatever is assigned to Value.
            get { return true; }
        }

        #endregion

        #region implementing domElement<IParameterValueHolderRO,IOptfileVisitor>
        public override object Clone()
        {
            return Clone<domParameterValueHolderNull>();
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
