using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Base of the property grids of the editor (item properties, settings pages). Shows the
    /// properties in the order the proxies' converters give, and keeps the selected proxy
    /// registered for the notifications it listens to while it is shown.
    /// </summary>
    public class guiPropertyGridBase : PropertyGrid
    {
        #region Fields

        private INotificationListner m_selectedListener;

        #endregion Fields

        #region Constructors

        public guiPropertyGridBase()
        {
            // Categories, each in the order of the converter (PropertyOrderAttribute), not alphabetical.
            this.PropertySort = PropertySort.Categorized;
        }

        #endregion Constructors

        #region Methods

        protected override void OnSelectedObjectsChanged(EventArgs e)
        {
            INotificationListner listener = this.SelectedObject as INotificationListner;
            if (listener != m_selectedListener)
            {
                INotificationManager manager = NotificationManager;
                if (manager != null && m_selectedListener != null)
                {
                    manager.Unregister(m_selectedListener);
                }
                m_selectedListener = listener;
                if (manager != null && m_selectedListener != null)
                {
                    manager.Register(m_selectedListener);
                }
            }
            base.OnSelectedObjectsChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_selectedListener != null && NotificationManager != null)
            {
                NotificationManager.Unregister(m_selectedListener);
                m_selectedListener = null;
            }
            base.Dispose(disposing);
        }

        private static INotificationManager NotificationManager
        {
            get
            {
                Dom.Application.IApplication application = guiGlobal.Instance.Application;
                return application == null ? null : application.NotificationManager;
            }
        }

        #endregion Methods
    }
}
