/*
 * Stores an expression string as a parameter's value and converts it between the stored form and
 * the form shown in the UI. To do the conversion it climbs the element tree: the object that
 * Parent references must be a domParameterBase, and that parameter's Parent must be a
 * domParameterList. The list's Parent then supplies the command list and the script language.
 * UiValue hands these, together with ParameterAccessCommand and the fixed "StandardResponse" name,
 * to domExpressionHelper, and writes results back through Value so that listeners are notified.
 * Visitors reach the holder through VisitParameterValueHolderExpression.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;
using System.Diagnostics;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Parameter value holder expression
    /// </summary>
    public class domParameterValueHolderExpression : domParameterValueHolderBase
    {
        /// <summary>
        /// Stored expression text; it is only ever a string, because every write converts its input
        /// first.
        /// </summary>
        string m_Value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="a_value">Expression</param>
        public domParameterValueHolderExpression(string a_value)
        {
            // Assigns the field directly instead of going through Value, so building a holder
            // raises no Value notification.
            m_Value = a_value;
        }
        #region implementing domElement<IParameterValueHolderRO,IOptfileVisitor>
        /// <summary>
        /// Double dispatch definition
        /// </summary>
        /// <param name="a_visitor">visitor</param>
        public override void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
            a_visitor.VisitParameterValueHolderExpression(this);
        }
        #endregion

        /// <summary>
        /// Parameter list, which contain referring parameter
        /// </summary>
        public virtual domParameterList ParametersList
        {
            get
            {
                // The as-casts give null when the tree does not have the expected shape; without
                // the debug asserts, that null fails with a NullReferenceException on the next
                // dereference.
                var parameterBase = Parent.Reference as domParameterBase;
                Debug.Assert(parameterBase != null, "parameterBase != null");
                var parameterList = parameterBase.Parent as domParameterList;
                Debug.Assert(parameterList != null, "parameterList != null");
                return parameterList;
            }
        }

        /// <summary>
        /// Expression command list
        /// </summary>
        public virtual domCommandList CommandList
        {
            get
            {
                // Walks the same path as ParametersList, then one level further to the list's
                // owner, whose Commands are returned.
                var parameterBase = Parent.Reference as domParameterBase;
                Debug.Assert(parameterBase != null, "parameterBase != null");
                var parameterList = parameterBase.Parent as domParameterList;
                Debug.Assert(parameterList != null, "parameterList != null");
                Debug.Assert(parameterList.Parent != null, "parameterList.Parent != null");
                Debug.Assert(parameterList.Parent.Commands != null, "parameterList.Parent.Commands != null");
                return parameterList.Parent.Commands;
            }
        }

        /// <summary>
        /// Returns the command to access parameters.
        /// </summary>
        public virtual string ParameterAccessCommand
        {
            // Passed to domExpressionHelper in both conversion directions; because it is virtual,
            // derived holders can supply another name.
            get { return "GetParam"; }
        }

        /// <summary>
        /// Reset
        /// </summary>
        public void Reset()
        {
            // Leaves m_Value unchanged and only sends a ResetExpression notification to listeners.
            Notify(CreateNotification(eAction.ResetExpression, this));
        }

        public bool IsReadyForPreview
        {
            get
            {
                return false;
            }
        }
        #region implementing IParameterValueHolder
        /// <summary>
        /// Type 
        /// </summary>       
        [Comparable]
        public override eParameterValueHolderType Type
        {
            get { return eParameterValueHolderType.Expression; }
        }

        /// <summary>
        /// Value for ui
        /// </summary>
        public override object UiValue
        {
            // Each read walks the parent chain several times, once per ParametersList and
            // CommandList access; Convert.ToString turns a null Value into an empty string.
            get { return domExpressionHelper.ConvertForUi(Convert.ToString(Value), ParametersList, CommandList, ParameterAccessCommand, ParametersList.Parent.Script.Language, "StandardResponse"); }
            // Assigns through Value, so a UI edit stores the converted text and raises a Value
            // notification.
            set { Value = domExpressionHelper.ConvertFromUi(Convert.ToString(value), ParametersList, CommandList, ParameterAccessCommand, ParametersList.Parent.Script.Language, "StandardResponse"); }
        }

        /// <summary>
        /// Value of parameter expression
        /// </summary>
        [Comparable]
        public override object Value
        {
            get { return m_Value; }
            set
            {
                // Convert.ToString stores null as an empty string; the notification is sent even
                // when the new text equals the old.
                m_Value = Convert.ToString(value);
                Notify(CreateNotification(eAction.Value, this));
            }
        }
        #endregion
        #region implementing domElement<IParameterValueHolderRO,IOptfileVisitor>
        public override object Clone()
        {
            return Clone<domParameterValueHolderExpression>();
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
