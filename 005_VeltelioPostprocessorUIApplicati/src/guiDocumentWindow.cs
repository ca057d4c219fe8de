using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Base of the document views. A document window shows one document (an element of the option
    /// file or an output) on a document page of a guiToolWindowsManager.
    /// </summary>
    public class guiDocumentWindow : UserControl, INotificationListner, IModificationObject
    {
        #region Fields

        private object m_document;
        private object m_documentSelection;
        private bool m_bCanBeClosed = true;
        private domNotificationHandlerList m_handlers;
        private IModificationManager m_modifier;
        protected guiControlPageBase m_dockPage;
        protected Dom.Application.IApplication m_application;

        #endregion Fields

        #region Events

        public event EventHandler SearchStarted;
        public event ParameterizedEventHandler<eSearchResultType> SearchFinished;

        #endregion Events

        #region Constructors

        public guiDocumentWindow(object a_document)
        {
            m_document = a_document;
            m_application = guiGlobal.Instance.Application;
            if (m_application != null)
            {
                m_modifier = m_application.ModificationManager;
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The shown document.
        /// </summary>
        public virtual object Document
        {
            get { return m_document; }
        }

        /// <summary>
        /// The part of the document that is selected (navigation keeps it).
        /// </summary>
        public virtual object DocumentSelection
        {
            get { return m_documentSelection; }
            set { m_documentSelection = value; }
        }

        /// <summary>
        /// Selected text; it seeds the search toolbar.
        /// </summary>
        public virtual string SelectedText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Menu of the document, merged into the main menu while the document is active.
        /// </summary>
        public virtual MenuStrip MenuStrip
        {
            get { return null; }
        }

        /// <summary>
        /// The page that shows the document. A page of a document that cannot be closed gets no
        /// close button.
        /// </summary>
        public virtual guiControlPageBase DockPage
        {
            get { return m_dockPage; }
            set
            {
                m_dockPage = value;
                ApplyCanBeClosed();
                if (m_dockPage != null && !string.IsNullOrEmpty(Text))
                {
                    m_dockPage.Text = Text;
                }
            }
        }

        /// <summary>
        /// False for a document that stays open when all windows are closed.
        /// </summary>
        public bool CanBeClosed
        {
            get { return m_bCanBeClosed; }
            set
            {
                m_bCanBeClosed = value;
                ApplyCanBeClosed();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (m_dockPage != null)
                {
                    m_dockPage.Text = value;
                }
            }
        }

        #endregion Properties

        #region Methods

        private void ApplyCanBeClosed()
        {
            guiDocumentPage page = m_dockPage as guiDocumentPage;
            if (page != null)
            {
                page.CanBeClosed = m_bCanBeClosed;
            }
        }

        /// <summary>
        /// Starts a search of the text in the document; the result comes with SearchFinished.
        /// </summary>
        public virtual void Find(string a_searchString, uicSearchSettings a_settings)
        {
            OnSearchStarted(EventArgs.Empty);
        }

        public virtual void CancelSearch()
        {
        }

        public virtual void Accept(IDocumentVisitor a_visitor)
        {
        }

        protected virtual void OnSearchStarted(EventArgs a_args)
        {
            if (SearchStarted != null)
            {
                SearchStarted(this, a_args);
            }
        }

        protected virtual void OnSearchFinished(uicParameterizedEventArgs<eSearchResultType> a_args)
        {
            if (SearchFinished != null)
            {
                SearchFinished(this, a_args);
            }
        }

        protected void AttachMenuItemClickEvent(ToolStripMenuItem a_menuItem, EventHandler a_handler)
        {
            a_menuItem.Click += a_handler;
        }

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
