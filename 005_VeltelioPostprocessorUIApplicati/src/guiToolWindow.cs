using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Fundamental;
using WeifenLuo.WinFormsUI.Docking;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Base of the tool windows and explorers. Each has its own page, made before the window's
    /// InitializeComponent runs, and an id that the View menu and saved layouts use.
    /// </summary>
    public class guiToolWindow : UserControl, INotificationListner, IModificationObject
    {
        #region Fields

        protected guiControlPageBase m_dockPage;
        protected string m_sId;
        protected Dom.Application.IApplication m_application;
        private DockState m_defaultDockState = DockState.DockLeft;
        private domNotificationHandlerList m_handlers;
        private IModificationManager m_modifier;

        #endregion Fields

        #region Constructors

        public guiToolWindow()
        {
            m_dockPage = new guiToolPage();
            m_application = guiGlobal.Instance.Application;
            if (m_application != null)
            {
                m_modifier = m_application.ModificationManager;
            }
        }

        #endregion Constructors

        #region Properties

        public string Id
        {
            get { return m_sId; }
            set { m_sId = value; }
        }

        /// <summary>
        /// Where the window docks when no saved layout places it.
        /// </summary>
        public DockState DefaultDockState
        {
            get { return m_defaultDockState; }
            set { m_defaultDockState = value; }
        }

        public guiControlPageBase DockPage
        {
            get { return m_dockPage; }
        }

        public Icon Icon
        {
            get { return m_dockPage.Icon; }
            set { m_dockPage.Icon = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                m_dockPage.Text = value;
            }
        }

        public virtual string SelectedText
        {
            get { return string.Empty; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Adds the notification handlers of the window to Handlers; called on the first read of Handlers.
        /// </summary>
        public virtual void InitializeNotificationHandlers()
        {
        }

        #endregion Methods

        #region INotificationListner

        public virtual domNotificationHandlerList Handlers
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
