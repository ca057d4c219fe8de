/*
 * Each notification carries a context and an action, stored together in a domNotificationId, plus
 * optional parameters. The id struct sorts by context and then by action, and counts two ids as
 * equal when both fields match. That ordering is what lets domNotificationManager use ids as keys
 * in its sorted handler list.
 */
using System;
using System.ComponentModel;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    public class domNotification : INotification
    {
        private domNotificationId m_id;

        private object[] m_parameters;

        /// <param name="a_context"></param>
        /// <param name="a_action"></param>
        public domNotification(eContext a_context, eAction a_action)
        {
            // m_id is a struct held by value, so these assignments fill this notification's own
            // copy without calling the struct's constructor.
            m_id.Context = a_context;
            m_id.Action = a_action;
        }

        public eAction Action
        {
            get { return m_id.Action; }
            set { m_id.Action = value; } 
        }

        public eContext Context
        {
            get { return m_id.Context; }
            set { m_id.Context = value; }
        }

        public domNotificationId Id
        {
            // This returns a copy of the struct, so changing Context or Action on the result
            // leaves this notification unchanged; use the Action and Context setters instead.
            get { return m_id; }
        }

        public object[] Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value; }
        }


    }

    [Serializable]
    [TypeConverter(typeof(domNotificationIdConverter))]
    public struct domNotificationId: IComparable<domNotificationId>, IEquatable<domNotificationId>
    {
        private eContext m_context;
        private eAction m_action;

        /// <summary>
        /// None is not assigned here, so it holds the default value of both enums, and any id built
        /// from those defaults equals None.
        /// </summary>
        public static domNotificationId None;

        public domNotificationId(eContext a_context, eAction a_action)
        {
            m_context = a_context;
            m_action = a_action;
        }

        public eContext Context
        {
            get { return m_context; }
            set { m_context = value; }
        }

        public eAction Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        public override string ToString()
        {
            return m_context.ToString() + "." + m_action.ToString();
        }

        /// <summary>
        /// Context decides first; e.g. with context C1 before C2, (C1, A2) sorts before (C2, A1)
        /// whatever the actions are.
        /// </summary>
        public int CompareTo(domNotificationId a_other)
        {
            if (m_context != a_other.m_context)
            {
                return m_context.CompareTo(a_other.m_context);
            }

            if (m_action != a_other.m_action)
            {
                return m_action.CompareTo(a_other.m_action);
            }

            return 0;
        }

        public static bool operator ==(domNotificationId a_one, domNotificationId a_two)
        {
            return a_one.Equals(a_two);
        }

        public static bool operator !=(domNotificationId a_one, domNotificationId a_two)
        {
            return !a_one.Equals(a_two);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public bool Equals(domNotificationId a_other)
        {
            if (m_context != a_other.m_context)
            {
                return false;
            }

            if (m_action != a_other.m_action)
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object a_other)
        {
            // Null and boxed values of any other type compare unequal; a boxed id is unboxed and
            // compared field by field.
            if (!(a_other is domNotificationId))
            {
                return false;
            }

            return Equals((domNotificationId)a_other);
        }
    }
}
