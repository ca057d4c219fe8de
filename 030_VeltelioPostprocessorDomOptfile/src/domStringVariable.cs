/*
 * A named string value in the option file. It raises a notification only when the value actually
 * changes and visits as a single leaf.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domStringVariable : domIdentifiedElement<domStringVariableList, IOptfileVisitor>, IStringVariableRO
    {
        /// <summary>
        /// Starts as empty rather than null, so a variable built without a value reads "".
        /// </summary>
        protected string m_value = string.Empty;

        /// <summary>
        /// Parameterless form with an empty id.
        /// </summary>
        public domStringVariable()
            : base(string.Empty)
        {
        }

        public domStringVariable(string a_sId)
            : base(a_sId)
        {
        }

        public domStringVariable(string a_sId, string a_value)
            : this(a_sId)
        {
            // Assigned to the field directly, so construction raises no notification.
            m_value = a_value;
        }

        #region IStringVariableRO
        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // Ordinal string inequality; assigning an equal string raises nothing.
                if (m_value != value)
                {
                    m_value = value;

                    Notify(CreateNotification(eAction.Value, this));
                }
            }
        }
        #endregion

        #region IElement
        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.VisitStringVariable(this);
        }
        #endregion

        #region IIdentifiedElement
        public override eContext Context
        {
            get
            {
                return eContext.StringVariable;
            }
        }
        #endregion

        #region System.Object
        public override object Clone()
        {
            // Delegates to the generic base clone typed as domStringVariable.
            return base.Clone<domStringVariable>();
        }
        #endregion
    }
}
