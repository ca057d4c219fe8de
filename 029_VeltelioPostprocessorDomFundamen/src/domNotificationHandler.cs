/*
 * Pairs a handler delegate with an id made of a context and an action. Handlers are kept in a
 * SortedList keyed by that id. Both Add overloads key the entry by Id, and SortedList.Add throws
 * when a key is already present, so each context-action pair holds at most one handler.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    public class domNotificationHandler
    {
        private domNotificationId m_id;
        private HandlerMethod m_handler;
        /// <param name="a_context"></param>
        /// <param name="a_action"></param>
        /// <param name="a_handler"></param>
        public domNotificationHandler(eContext a_context, eAction a_action, HandlerMethod a_handler)
        {
            m_id.Context = a_context;
            m_id.Action = a_action;
            m_handler = a_handler;
        }
        public domNotificationId Id { get { return m_id; } }
        public HandlerMethod Handler { get { return m_handler; } }
    }

    public class domNotificationHandlerList : System.Collections.Generic.SortedList<domNotificationId, domNotificationHandler>
    {
        /// <param name="a_handler"></param>
        public void Add(domNotificationHandler a_handler) { this.Add(a_handler.Id, a_handler); }
        /// <param name="a_context"></param>
        /// <param name="a_action"></param>
        /// <param name="a_handler"></param>
        public void Add(eContext a_context, eAction a_action, HandlerMethod a_handler)
        { Add(new domNotificationHandler(a_context, a_action, a_handler)); }
    }
}
