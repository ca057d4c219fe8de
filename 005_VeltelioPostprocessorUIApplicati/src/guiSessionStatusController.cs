/*
 * Tracks whether the current session has unsaved changes by reacting to notifications from the
 * application's notification manager. The constructor fills a handler table that maps context and
 * action pairs to one of two private handlers, then registers the controller with the manager. One
 * handler clears the changed flag and the other sets it, and both raise OnStatusChanged so
 * listeners can read IsChanged and ModeChange.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public class guiSessionStatusController : INotificationListner
    {
        /// <summary>
        /// Each handler sets the flag and the mode together, so Updated always pairs with IsChanged
        /// false and Modified with true.
        /// </summary>
        public enum eType
        {
            Updated = 0x00,
            Modified = 0x01
        }

        protected bool m_isChanged;
        protected eType m_modeChange;
        private domNotificationHandlerList m_handlers = new domNotificationHandlerList();

        public guiSessionStatusController()
        {
            m_isChanged = false;
            m_modeChange = eType.Updated;
            // Comment, uncomment and session-restore actions in the application context return the
            // session to the unchanged state.
            Handlers.Add(eContext.Application, eAction.Commented, SessionUpdated);
            Handlers.Add(eContext.Application, eAction.Uncommented, SessionUpdated);
            Handlers.Add(eContext.Application, eAction.SessionRestored, SessionUpdated);
            // Loading a session, adding stock, and material, tailstock and chuck changes all mark
            // the session modified.
            Handlers.Add(eContext.Application, eAction.SessionLoaded, SessionModified);
            Handlers.Add(eContext.Material, eAction.Assigned, SessionModified);
            Handlers.Add(eContext.Application, eAction.StockAdded, SessionModified);
            Handlers.Add(eContext.Material, eAction.Value, SessionModified);
            Handlers.Add(eContext.Tailstock, eAction.Assigned, SessionModified);
            Handlers.Add(eContext.Tailstock, eAction.Value, SessionModified);
            Handlers.Add(eContext.Chuck, eAction.ButtToolpathChanged, SessionModified);
            Handlers.Add(eContext.Tailstock, eAction.Retracted, SessionModified);
            Handlers.Add(eContext.Tailstock, eAction.SetCenterHeightCalculationMode, SessionModified);
            guiGlobal.Instance.Application.NotificationManager.Register(this);
        }

        private void SessionUpdated(INotification a_notification)
        {
            m_isChanged = false;
            m_modeChange = eType.Updated;
            // The event fires on every matching notification, even when the state is already the
            // same, so two modifications in a row raise it twice.
            OnStatusChanged?.Invoke(this, EventArgs.Empty);
        }
        private void SessionModified(INotification a_notification)
        {
            m_isChanged = true;
            m_modeChange = eType.Modified;
            OnStatusChanged?.Invoke(this, EventArgs.Empty);
        }
        public bool IsChanged                 {get {return m_isChanged;}}
        public eType ModeChange                 {get {return m_modeChange;}}
        public event EventHandler OnStatusChanged;
        public virtual domNotificationHandlerList Handlers { get { return m_handlers; } }
    }
}
