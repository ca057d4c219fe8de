/*
 * Stores a function text as a parameter's value and exposes it through Value. Unlike the
 * expression holder it does no UI conversion. Writes to Value notify listeners, and Reset only
 * sends a ResetExpression notification.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Parameter value holder function
    /// </summary>
    public class domParameterValueHolderFunction : domParameterValueHolderBase
    {
        /// <summary>
        /// value
        /// </summary>
        protected string m_Value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="a_sValue">parameter function</param>
        public domParameterValueHolderFunction(string a_sValue)
        {
            // Direct field assignment, so construction raises no Value notification.
            m_Value = a_sValue;
        }
        #region implementing domElement<IParameterValueHolderRO,IOptfileVisitor>
        /// <summary>
        /// Double dispatch definition
        /// </summary>
        /// <param name="a_visitor">visitor</param>
        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
            // Dispatches to the function-specific visitor method, so visitors can tell this holder
            // apart from the other holder kinds.
            a_visitor.VisitParameterValueHolderFunction(this);
        }
        #endregion
        /// <summary>
        /// Reset
        /// </summary>
        public void Reset()
        {
            // The stored function text is kept; only listeners are told to reset.
            Notify(CreateNotification(eAction.ResetExpression, this));
        }
        #region implementing IParameterValueHolder
        /// <summary>
        /// Type
        /// </summary>
        [Comparable]
        public override eParameterValueHolderType Type
        {
            get { return eParameterValueHolderType.Function; }
        }

        /// <summary>
        /// Method function
        /// </summary>
        ///  <value>Type :Object</value>
        [Comparable]
        public override object Value
        {
            get { return m_Value; }
            set
            {
                // value.ToString() throws on null, whereas the expression holder's
                // Convert.ToString stores null as an empty string.
                m_Value = value.ToString();
                Notify(CreateNotification(eAction.Value, this));
            }
        }
        #endregion
        #region implementing domElement<IParameterValueHolderRO,IOptfileVisitor>
        public override object Clone()
        {
            return Clone<domParameterValueHolderFunction>();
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
