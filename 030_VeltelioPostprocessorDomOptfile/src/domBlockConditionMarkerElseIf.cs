/*
 * Models the else-if branch marker of a conditional block and keeps its condition in stored form,
 * converting to and from UI form through domExpressionHelper. The conversions need a parameter
 * list and a command list. These come from the nearest domOptfile ancestor when the marker is
 * attached to one, and otherwise from the lists given to the constructor. A script language is
 * also needed, taken from the parameter list's parent script. Changing the expression raises a
 * Replace notification, but only when the converted text actually differs.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domBlockConditionMarkerElseIf : domBlockConditionMarkerBase, IBlockConditionMarkerElseIfRO
    {
        /// <summary>
        /// The expression is stored as given, with no UI conversion and no notification, so callers
        /// must pass it already in stored form.
        /// </summary>
        public domBlockConditionMarkerElseIf(domParameterList a_parametersList, domCommandList a_commandList,
                    string a_expression = "false")
        {
            m_parametersList = a_parametersList;
            m_commandList    = a_commandList;
            m_expression     = a_expression;
        }

        public override void Accept(IOptfileVisitorOfBlockList a_visitor)
        {
            a_visitor.VisitBlockConditionMarkerElseIf(this);
        }

        public override string ToString()
        {
            // Shows the UI form, so an expression whose UI form is x > 1 prints as else if (x >
            // 1).
            return string.Format("else if ({0})", UiExpression);
        }

        #region Properties
        [Comparable]
        public string Expression
        {
            get { return m_expression; }
            set {
                // Converts from UI form before storing, and falls back to JScript when the parameter
                // list has no parent script.
                string expression = domExpressionHelper.ConvertFromUi(value, ParametersList, 
                                        CommandList, ParameterAccessCommand, 
                                        ParametersList.Parent != null ? ParametersList.Parent.Script.Language : eLanguage.JScript, 
                                        "StandardResponse");
                // Comparing after conversion means setting a UI string that maps to the current
                // stored value raises no notification.
                if (m_expression.Equals(expression))
                    return;
                m_expression = expression;
                Notify(CreateNotification(eAction.Replace, this));
            }
        }

        /// <summary>
        /// Like the Expression setter, the getter falls back to JScript when the parameter list has no
        /// parent script.
        /// </summary>
        public string UiExpression { 
            get { return domExpressionHelper.ConvertForUi(Expression, ParametersList, CommandList, 
                            ParameterAccessCommand, 
                            ParametersList.Parent != null ? ParametersList.Parent.Script.Language : eLanguage.JScript, 
                            "StandardResponse"); } 
            // The Expression setter converts the value from UI form.
            set { Expression = value; }
        }

        protected virtual string CommandAcceessCommand { get { return "StandardResponse"; } }
        /// <summary>
        /// With the default access command this composes StandardResponse("%pr( as the prefix.
        /// </summary>
        protected virtual string CommandPrefix { get { return CommandAcceessCommand + "(\"%pr("; } }

        /// <summary>
        /// Detached markers fall back to the constructor's list, so conversions still work before
        /// the marker is inserted into an optfile.
        /// </summary>
        public virtual domCommandList CommandList { 
            get { 
                    var opt = FindOptfile(Parent); 
                    return (opt != null) ? opt.Commands : m_commandList;
                }
        }
        public virtual domParameterList ParametersList { 
            get { 
                    var opt = FindOptfile(Parent); 
                    return (opt != null) ? opt.Parameters : m_parametersList;
                }
        }

        /// <summary>
        /// Walks up IChild parents recursively, starting from Parent. It returns the first
        /// domOptfile found, or null once the chain reaches an object that is not an IChild,
        /// including null.
        /// </summary>
        private domOptfile FindOptfile(object a_walker)
        {
            if (a_walker is domOptfile)
                return a_walker as domOptfile;
            var child = a_walker as IChild;
            if (child == null)
                return null;
            return FindOptfile(child.Parent);
        }

        protected virtual string ParameterAccessCommand { get { return "GetParam"; } }
        #endregion

        #region Data
        private domCommandList m_commandList;
        private domParameterList m_parametersList;

        private string m_expression = "false";
        #endregion
        #region Operations
        /// <summary>
        /// Copies the raw stored expression after the base state, bypassing the Expression setter,
        /// so no conversion or notification occurs.
        /// </summary>
        public void Assign(IBlockItem a_other)
        {
            var other = a_other as domBlockConditionMarkerElseIf;
            base.Assign(other);
            m_expression = other.Expression;
        }
        #endregion
    }
}
