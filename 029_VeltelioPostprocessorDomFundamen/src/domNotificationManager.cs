using System;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// Routes each notification to every handler registered for its id, and each question to the
    /// single handler registered for it.
    /// </summary>
    public class domNotificationManager: INotificationManager
    {
        private SortedList<domNotificationId, List<HandlerMethod>> m_handlerMethodList = new SortedList<domNotificationId, List<HandlerMethod>>();

        private SortedList<eQuestion, QuestionHandlerMethod> m_questionHandlerMethodList = new SortedList<eQuestion, QuestionHandlerMethod>();

        public domNotificationManager()
        {

        }

        /// <summary>
        /// A notification whose id has no handlers is dropped silently.
        /// </summary>
        public void Notify(INotification a_notification)
        {
            if (m_handlerMethodList.ContainsKey(a_notification.Id) == false)
            {
                return;
            }

            // Work backwards through the delegates so that the most recently added gets called first
            for (int i = m_handlerMethodList[a_notification.Id].Count-1; i >= 0; i--)
            {
                m_handlerMethodList[a_notification.Id][i](a_notification);    
            }
        }

        /// <summary>
        /// The question's Answer must already hold the default, since it comes back unchanged when
        /// no handler is registered or the handler does not set it.
        /// </summary>
        public virtual object Ask(IQuestion a_question)
        {
            // Check to see if we have a handler for the question
            if (m_questionHandlerMethodList.ContainsKey(a_question.Id) == false)
            {
                // No question handler registered for this question so return default response
                return a_question.Answer;        
            }

            // Get the handler to answer the question
            m_questionHandlerMethodList[a_question.Id](a_question);

            // Pass back the requested answer
            return a_question.Answer;
        }

        /// <summary>
        /// Null handlers and the None id are ignored. Registering the same delegate twice for one
        /// id adds it once, delegate equality meaning same method and same target.
        /// </summary>
        public void Register(domNotificationId a_id, HandlerMethod a_handlerMethod)
        {
            if (a_handlerMethod == null)
            {
                return;
            }

            // Check for none notifcation id
            if (a_id == domNotificationId.None)
            {
                return;
            }

            if (m_handlerMethodList.ContainsKey(a_id) == false)
            {
                m_handlerMethodList.Add(a_id, new List<HandlerMethod>());
            }

            // Check to see if we've already been registered
            if (m_handlerMethodList[a_id].Contains(a_handlerMethod))
            {
                return;
            }

            m_handlerMethodList[a_id].Add(a_handlerMethod);
        }

        public void Register(INotificationListner a_listner)
        {
            if (a_listner == null)
            {
                return;
            }

            foreach (domNotificationHandler notificationHandler in a_listner.Handlers.Values)
            {
                Register(notificationHandler.Id, notificationHandler.Handler);
            }

        }

        /// <summary>
        /// Only one handler per question: a second registration replaces the first.
        /// </summary>
        public void Register(eQuestion a_id, QuestionHandlerMethod a_handlerMethod)
        {
            if (m_questionHandlerMethodList.ContainsKey(a_id) == false)
            {
                m_questionHandlerMethodList.Add(a_id, a_handlerMethod);
            }
            else
            {
                m_questionHandlerMethodList[a_id] = a_handlerMethod;
            }
        }

        /// <summary>
        /// Removes only this listener's handlers; the id keeps its list, possibly empty, which
        /// Notify treats as having no handlers.
        /// </summary>
        public void Unregister(INotificationListner a_listner)
        {
            foreach (domNotificationHandler notificationHandler in a_listner.Handlers.Values)
            {
                if (m_handlerMethodList.ContainsKey(notificationHandler.Id))
                {
                    m_handlerMethodList[notificationHandler.Id].Remove(notificationHandler.Handler);
                }
            }
        }

        /// <summary>
        /// Drops every handler for the id, including ones registered by other listeners.
        /// </summary>
        public void Unregister(domNotificationId a_id)
        {
            if (m_handlerMethodList.ContainsKey(a_id) == false)
            {
                return;
            }

            m_handlerMethodList.Remove(a_id);
        }

        /// <summary>
        /// Removes all questions handlers providing an answer
        /// for the particular question.
        /// </summary>
        /// <param name="a_id"></param>
        public void Unregister(eQuestion a_id)
        {
            // Removing a question that has no handler does nothing.
            m_questionHandlerMethodList.Remove(a_id);
        }
    }
}
