using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Follows whether the option file differs from its last loaded or saved state: the state is
    /// the current modification command, recorded when the file is activated, saved or updated.
    /// </summary>
    public class guiOptionFileStatusController : INotificationListner
    {
        #region Types

        public enum eType
        {
            redraw,
            modified,
            closeFileNodeWindow,
            updateComparisonTuple
        }

        #endregion Types

        #region Fields

        protected PropertyGetter<LinkedListNode<IModificationCommand>> m_currentMCGetter;
        private LinkedListNode<IModificationCommand> m_savedMC;
        private eType m_modeChange = eType.redraw;
        private domNotificationHandlerList m_handlers = new domNotificationHandlerList();

        #endregion Fields

        #region Events

        public event EventHandler OnStatusChanged;

        #endregion Events

        #region Constructors

        /// <summary>
        /// Registers itself with the notification manager of guiGlobal's application, which must be set.
        /// </summary>
        public guiOptionFileStatusController()
        {
            m_handlers.Add(eContext.Optfile, eAction.Save, OptfileSaved);
            m_handlers.Add(eContext.Optfile, eAction.Activate, OptfileActivated);
            m_handlers.Add(eContext.ModificationManager, eAction.Update, a_notification => SetMode(eType.modified));
            m_handlers.Add(eContext.ModificationManager, eAction.Undo, a_notification => SetMode(eType.redraw));
            m_handlers.Add(eContext.ModificationManager, eAction.Redo, a_notification => SetMode(eType.redraw));
            guiGlobal.Instance.Application.NotificationManager.Register(this);
        }

        public guiOptionFileStatusController(PropertyGetter<LinkedListNode<IModificationCommand>> a_currentMCGetter)
            : this()
        {
            m_currentMCGetter = a_currentMCGetter;
        }

        #endregion Constructors

        #region Properties

        public eType ModeChange
        {
            get { return m_modeChange; }
        }

        public domNotificationHandlerList Handlers
        {
            get { return m_handlers; }
        }

        #endregion Properties

        #region Methods

        protected virtual void OptfileActivated(INotification a_notification)
        {
            OptfileUpdated();
        }

        protected virtual void OptfileSaved(INotification a_notification)
        {
            OptfileUpdated();
        }

        /// <summary>
        /// The option file is as it is now stored: its current state becomes the clean one.
        /// </summary>
        public void OptfileUpdated()
        {
            m_savedMC = m_currentMCGetter == null ? null : m_currentMCGetter();
            SetMode(eType.redraw);
        }

        /// <summary>
        /// True when undo or redo has led away from the state last loaded or saved.
        /// </summary>
        public bool IsChangedOnUndo()
        {
            LinkedListNode<IModificationCommand> current = m_currentMCGetter == null ? null : m_currentMCGetter();
            return current != m_savedMC;
        }

        private void SetMode(eType a_mode)
        {
            m_modeChange = a_mode;
            if (OnStatusChanged != null)
            {
                OnStatusChanged(this, EventArgs.Empty);
            }
        }

        #endregion Methods
    }
}
