/*
 * A parameter value restricted to a set of named states held in a domGroupStateList; the initial
 * value is the key of one of those states, stored as a string. Parse and the InitialValue setter
 * accept only existing keys, and DefaultValue falls back to the first state when the configured
 * default is not a key. Equals compares the states and then the chosen key, ignoring case. The
 * States setter reparents the list and notifies, and both the constructor and Clone go through it.
 */
using System;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domParameterValueGroup : 
        domParameterValueBase,
        IParameterValueGroupRO
    {
        private domGroupStateList m_States;
        string m_defaultValue = string.Empty;
        public domParameterValueGroup() { States = new domGroupStateList(); }

        public override void Accept(IOptfileVisitor a_visitor)
        {
            if (a_visitor.VisitParameterValueGroupStart(this))
            {
                m_States.Accept(a_visitor);
                a_visitor.VisitParameterValueGroupEnd(this);
            }
        }
        public override object Parse(string a_value)
        {
            // Accepts only existing state keys; any other text yields null, like the base Parse.
            if (m_States.ContainsKey(a_value))
            {
                return a_value;
            }
            return null;
        }

        public override bool IsEmpty
        {
            get
            {
                // Emptiness needs three things: the value is not initialised, and every state has
                // an empty value and is protected. Example: one unprotected state with no value
                // already makes the group non-empty.
                if (IsInitialised)
                {
                    return false;
                }
                foreach (var state in m_States.Values)
                {
                    if (!string.IsNullOrEmpty(state.Value))
                        return false;
                    if (!state.IsProtected)
                        return false;
                }
                return true;
            }
        }

        public override bool IsGroup
        {
            get
            {
                return true;
            }
        }

        #region IParameterValueRO Members
        [Comparable]
        public domGroupStateList States
        {
            get { return m_States; }
            set
            {
                m_States = value;
                m_States.Parent = this;
                Notify(CreateNotification(eAction.PROPERTY_CHANGED, new Object[] { this }));
            }
        }
        [Comparable]
        public override eValueType Type
        {
            get { return eValueType.Group; }
        }
        /// <summary>
        /// After the base metadata check, the other value must be a group with the same state keys
        /// and equal states. The initial keys then match by reference, fail when only one is null,
        /// or else compare as text ignoring case, so "On" equals "ON".
        /// </summary>
        public override bool Equals(IParameterValueRO a_other)
        {
            if (!base.Equals(a_other))
            {
                return false;
            }
            domParameterValueGroup other = a_other as domParameterValueGroup;
            if (other == null)
            {
                return false;
            }
            if (States.Count != other.States.Count)
            {
                return false;
            }
            foreach (string key in States.Keys)
            {
                if (!other.States.ContainsKey(key))
                {
                    return false;
                }
                if (!States[key].Equals(other.States[key]))
                {
                    return false;
                }
            }

            if (States.Count != other.States.Count)
            {
                return false;
            }
            if (m_InitialValue == a_other.InitialValue)
            {
                return true;
            }
            if (m_InitialValue == null || a_other.InitialValue == null)
            {
                return false;
            }
            return m_InitialValue.ToString().Equals(a_other.InitialValue.ToString(), StringComparison.OrdinalIgnoreCase);

        }

        [Comparable]
        public override object DefaultValue
        {
            // Returns the key set by SetDefaultNCBValue when a state has that key, otherwise the
            // Id of the first state enumerated, and null when there are no states; the base
            // Initialise(type) stores this result.
            get
            {
                if (m_States.ContainsKey(m_defaultValue))
                    return m_defaultValue;
                foreach (var item in m_States.Values)
                {
                    return item.Id;
                }
                return null;
            }
        }

        public void SetDefaultNCBValue(string a_defaultValue)
        {
            m_defaultValue = a_defaultValue;
        }
        #endregion

        #region IParameterValueRO Members


        [Comparable]
        public override object InitialValue
        {
            get
            {
                return base.InitialValue;
            }
            set
            {
                // This early return compares references, so an equal string held in a different
                // instance still goes on to the key check.
                if (m_InitialValue == value)
                    return;
                if (value == null)
                {
                    m_InitialValue = null;
                }
                else
                {
                    // A value that names no state is ignored silently: the old value stays and no
                    // notification is sent. Example: with states A and B, assigning C leaves the
                    // value as it was.
                    if (m_States.ContainsKey(value.ToString()))
                    {
                        m_InitialValue = value.ToString();
                    }
                    else
                    {
                        return;
                    }
                }
                Notify(CreateNotification(eAction.InitialValue, new Object[] { this }));
            }
        }

        public override object Clone()
        {
            // The cloned state list is assigned through States, so the copy gets its own list
            // whose Parent is the copy.
            var result = base.Clone<domParameterValueGroup>();
            result.States = m_States.Clone() as domGroupStateList;
            return result;
        }

        public override eContext Context
        {
            get
            {
                return eContext.MachineTool | eContext.Unit;
            }
        }
        #endregion

        public override void AssignInitialValue(object a_value)
        {
            // The cast throws InvalidCastException for an argument that is not a string; a string
            // then goes through the InitialValue key check.
            InitialValue = (string)a_value;
        }
    }
}
