using System;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Controls.GeneralControls;
using WeifenLuo.WinFormsUI.Docking;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Keeps the document windows shown on one DockPanel, each on its own document page. Documents
    /// are kept by their page, so two windows of one element (or of none) can be open at once.
    /// Pages whose document cannot be closed survive Clear and the "close" commands.
    /// </summary>
    public class guiToolWindowsManager<T> where T : guiDocumentWindow
    {
        #region Fields

        private DockPanel m_dockPanel;
        private Dictionary<object, T> m_documents = new Dictionary<object, T>();

        #endregion Fields

        #region Events

        public event ParameterizedEventHandler<guiDocumentWindow> DocumentOpened;
        public event ParameterizedEventHandler<guiDocumentWindow> ActiveDocumentChanged;
        public event ParameterizedEventHandler<guiDocumentPage> DocumentPageCreated;
        public event ParameterizedEventHandler<guiDocumentPage> DocumentPageClosed;

        #endregion Events

        #region Properties

        /// <summary>
        /// The panel that shows the pages; it gets the docking theme when it has none yet.
        /// </summary>
        public DockPanel DockPanel
        {
            get { return m_dockPanel; }
            set
            {
                if (m_dockPanel != null)
                {
                    m_dockPanel.ActiveDocumentChanged -= DockPanel_ActiveDocumentChanged;
                }
                m_dockPanel = value;
                if (m_dockPanel != null)
                {
                    if (!(m_dockPanel.Theme is DockPanelSuiteTheme))
                    {
                        m_dockPanel.Theme = new DockPanelSuiteTheme();
                    }
                    m_dockPanel.ActiveDocumentChanged += DockPanel_ActiveDocumentChanged;
                }
            }
        }

        /// <summary>
        /// The open documents by their page.
        /// </summary>
        public IDictionary<object, T> Documents
        {
            get { return m_documents; }
        }

        /// <summary>
        /// The page shown in the active document pane (read from the pane: under Mono the panel's
        /// ActiveDocument does not follow the pages shown).
        /// </summary>
        public guiDocumentPage ActiveDocumentPage
        {
            get
            {
                DockPane pane = m_dockPanel == null ? null : m_dockPanel.ActiveDocumentPane;
                return pane == null ? null : pane.ActiveContent as guiDocumentPage;
            }
        }

        public T ActiveDocument
        {
            get
            {
                guiDocumentPage page = ActiveDocumentPage;
                T document;
                return page != null && m_documents.TryGetValue(page, out document) ? document : null;
            }
        }

        /// <summary>
        /// All document pages of the panel, with or without a document.
        /// </summary>
        protected IEnumerable<guiDocumentPage> DocumentPages
        {
            get { return m_dockPanel == null ? Enumerable.Empty<guiDocumentPage>() : m_dockPanel.Documents.OfType<guiDocumentPage>().ToList(); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Shows the document on the page GetDocumentPage gives; a page's previous document is
        /// closed. A null document opens an empty page.
        /// </summary>
        public virtual T AddDocument(T a_document)
        {
            guiDocumentPage page = GetDocumentPage();
            T previous;
            if (m_documents.TryGetValue(page, out previous))
            {
                if (previous == a_document)
                {
                    page.Activate();
                    return a_document;
                }
                m_documents.Remove(page);
                page.Content = null;
                OnDocumentClosed(previous);
            }
            if (a_document != null)
            {
                page.Content = a_document;
                a_document.DockPage = page;
                m_documents[page] = a_document;
            }
            page.Show(m_dockPanel, DockState.Document);
            if (a_document != null)
            {
                Raise(DocumentOpened, a_document);
            }
            return a_document;
        }

        /// <summary>
        /// The page the next document is shown on: the active page while it is empty, else a new one.
        /// </summary>
        protected virtual guiDocumentPage GetDocumentPage()
        {
            guiDocumentPage page = ActiveDocumentPage;
            if (page != null && page.Content == null)
            {
                return page;
            }
            return CreateDocumentPage();
        }

        protected guiDocumentPage CreateDocumentPage()
        {
            guiDocumentPage page = new guiDocumentPage();
            page.FormClosed += (sender, args) => OnDocumentPageClosed(page);
            // A page becomes visible when its tab is selected or it is opened.
            page.VisibleChanged += (sender, args) =>
            {
                if (page.Visible && page == ActiveDocumentPage)
                {
                    Raise(ActiveDocumentChanged, ActiveDocument);
                }
            };
            Raise(DocumentPageCreated, page);
            return page;
        }

        private void OnDocumentPageClosed(guiDocumentPage a_page)
        {
            T document;
            if (m_documents.TryGetValue(a_page, out document))
            {
                m_documents.Remove(a_page);
                OnDocumentClosed(document);
            }
            Raise(DocumentPageClosed, a_page);
        }

        protected virtual void CloseDocumentPage(guiDocumentPage a_page)
        {
            a_page.Close();
        }

        /// <summary>
        /// A closed document hears no more notifications.
        /// </summary>
        protected virtual void OnDocumentClosed(T a_document)
        {
            if (guiGlobal.Instance.Application != null)
            {
                guiGlobal.Instance.Application.NotificationManager.Unregister(a_document);
            }
        }

        /// <summary>
        /// Closes every document page except those that cannot be closed.
        /// </summary>
        public virtual void Clear()
        {
            CloseAllDocumentPages(null);
        }

        public void CloseAllDocumentPages(guiDocumentPage a_except)
        {
            foreach (guiDocumentPage page in DocumentPages)
            {
                if (page != a_except && page.CanBeClosed)
                {
                    CloseDocumentPage(page);
                }
            }
        }

        public void CloseActiveDocumentPage()
        {
            guiDocumentPage page = ActiveDocumentPage;
            if (page != null && page.CanBeClosed)
            {
                CloseDocumentPage(page);
            }
        }

        /// <summary>
        /// Puts every document page back into the document area.
        /// </summary>
        public virtual void ResetLayout()
        {
            foreach (guiDocumentPage page in DocumentPages)
            {
                page.DockState = DockState.Document;
            }
        }

        public void Find(string a_searchString, uicSearchSettings a_settings)
        {
            if (ActiveDocument != null)
            {
                ActiveDocument.Find(a_searchString, a_settings);
            }
        }

        public void CancelSearch()
        {
            if (ActiveDocument != null)
            {
                ActiveDocument.CancelSearch();
            }
        }

        private void DockPanel_ActiveDocumentChanged(object a_sender, EventArgs a_args)
        {
            Raise(ActiveDocumentChanged, ActiveDocument);
        }

        private void Raise<E>(ParameterizedEventHandler<E> a_handler, E a_element)
        {
            if (a_handler != null)
            {
                a_handler(this, new uicParameterizedEventArgs<E>(a_element));
            }
        }

        #endregion Methods
    }
}
