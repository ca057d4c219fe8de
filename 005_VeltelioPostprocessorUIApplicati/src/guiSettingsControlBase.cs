using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Base of the settings pages that are controls (substitutions, machine kinematics). While the
    /// page is loaded it is registered for its notifications and shows the option file again after
    /// each change, undo and redo.
    /// </summary>
    public class guiSettingsControlBase : UserControl, INotificationListner, IModificationObject
    {
        #region Fields

        private domNotificationHandlerList m_handlers;
        private IModificationManager m_modifier;
        private bool m_bLoaded;
        private bool m_bRegistered;

        #endregion Fields

        #region Constructors

        public guiSettingsControlBase()
        {
            Dom.Application.IApplication application = guiGlobal.Instance.Application;
            if (application != null)
            {
                m_modifier = application.ModificationManager;
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Runs once, before the page is loaded the first time.
        /// </summary>
        protected virtual void FirstLoad()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!m_bLoaded)
            {
                m_bLoaded = true;
                FirstLoad();
            }
            base.OnLoad(e);
            Dom.Application.IApplication application = guiGlobal.Instance.Application;
            if (!m_bRegistered && application != null)
            {
                application.NotificationManager.Register(this);
                m_bRegistered = true;
            }
            ReloadSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_bRegistered)
            {
                guiGlobal.Instance.Application.NotificationManager.Unregister(this);
                m_bRegistered = false;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the page's handlers to Handlers; called on the first read of Handlers.
        /// </summary>
        protected virtual void InitializeNotificationHandlers()
        {
            Handlers.Add(eContext.ModificationManager, eAction.Update, ReloadSettings);
            Handlers.Add(eContext.ModificationManager, eAction.Undo, ReloadSettings);
            Handlers.Add(eContext.ModificationManager, eAction.Redo, ReloadSettings);
        }

        /// <summary>
        /// Shows the settings of the current option file.
        /// </summary>
        public virtual void ReloadSettings()
        {
        }

        public void ReloadSettings(INotification a_notification)
        {
            ReloadSettings();
        }

        #endregion Methods

        #region INotificationListner

        public domNotificationHandlerList Handlers
        {
            get
            {
                if (m_handlers == null)
                {
                    m_handlers = new domNotificationHandlerList();
                    InitializeNotificationHandlers();
                }
                return m_handlers;
            }
        }

        #endregion INotificationListner

        #region IModificationObject

        public IModificationManager Modifier
        {
            get { return m_modifier; }
            set { m_modifier = value; }
        }

        #endregion IModificationObject
    }
}
