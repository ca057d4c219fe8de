/*
 * A value chosen from a named set of states: the state list's keys are the allowed values, and the
 * initial value is stored as a key string. Parse upper-cases its input before checking the keys,
 * while the InitialValue setter checks the text as given and ignores anything that is not a key.
 * DefaultValue is the first key, Equals compares keys without regard to case, and IsEmpty also
 * looks at each state. The state list belongs to this value: its Parent is set whenever it is
 * assigned, including on clone.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domParameterValueGroup : domParameterValueBase
    {
        #region Member variables

        private domGroupStateList m_States;

        #endregion Member variables

        #region Constructors

        public domParameterValueGroup()
        {
            // Goes through the setter so the new list gets this value as Parent.
            States = new domGroupStateList();
        }

        #endregion Constructors

        #region Methods

        public override void Accept(IOptfileVisitor a_visitor)
        {
            if (a_visitor.VisitStart(this))
            {
                m_States.Accept(a_visitor);
                a_visitor.VisitEnd(this);
            }
        }

        /// <summary>
        /// Example: with a key "ON", input "on" returns "ON". With only a key "On" the same input
        /// returns null, since only the upper-cased form is looked up.
        /// </summary>
        public override object Parse(string a_value)
        {
            if (m_States.ContainsKey(a_value.ToUpper()))
            {
                return a_value.ToUpper();
            }

            return null;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Empty only when uninitialised and every state has no value and is protected; a single
        /// state with a value or without protection makes it non-empty. With no states it is empty
        /// whenever uninitialised.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                if (IsInitialised)
                {
                    return false;
                }

                foreach (domGroupState state in m_States.Values)
                {
                    if (!string.IsNullOrEmpty(state.Value))
                    {
                        return false;
                    }

                    if (!state.IsProtected)
                    {
                        return false;
                    }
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

        [Comparable]
        public domGroupStateList States
        {
            get
            {
                return m_States;
            }
            // Private, so only the constructor and Clone replace the list.
            private set
            {
                m_States = value;
                m_States.Parent = this;

                Notify(CreateNotification(eAction.States, this));
            }
        }

        [Comparable]
        public override eValueType Type
        {
            get
            {
                return eValueType.Group;
            }
        }

        [Comparable]
        public override string UiName
        {
            get
            {
                return "group";
            }
        }

        #endregion Properties

        #region IEquatable Members

        public override bool Equals(IParameterValue a_other)
        {
            if (!base.Equals(a_other))
            {
                return false;
            }

            // The same reference, including both being null, counts as equal.
            if (m_InitialValue == a_other.InitialValue)
            {
                return true;
            }

            if (m_InitialValue == null || a_other.InitialValue == null)
            {
                return false;
            }

            // Example: "On" and "ON" are equal here.
            return m_InitialValue.ToString().Equals(a_other.InitialValue.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        #endregion IEquatable Members

        #region Methods

        [Comparable]
        public override object DefaultValue
        {
            get
            {
                // Gives the key of the first state. With no states, MoveNext fails
                // and Current gives null.
                IEnumerator<string> enumerator = m_States.Keys.GetEnumerator();
                enumerator.MoveNext();

                return enumerator.Current;
            }
        }

        [Comparable]
        public override object InitialValue
        {
            get
            {
                return base.InitialValue;
            }
            set
            {
                // No upper-casing here, unlike Parse. A value that is not a key leaves the field
                // unchanged and sends no notification, and a null value throws at ToString.
                if (m_States.ContainsKey(value.ToString()))
                {
                    m_InitialValue = value.ToString();
                    Notify(CreateNotification(eAction.InitialValue, this));
                }
            }
        }

        #endregion Methods

        #region Clone

        public override object Clone()
        {
            domParameterValueGroup clone = base.Clone<domParameterValueGroup>();
            // The cloned list is assigned through the setter, so it gets the clone as Parent.
            clone.States = m_States.Clone() as domGroupStateList;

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
