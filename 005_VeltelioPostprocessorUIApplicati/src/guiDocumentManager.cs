using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Manager of one side of the main window (editor or post-processor): its documents and its
    /// tool windows, found by their ids (the Tags of the View menu items).
    /// </summary>
    public class guiDocumentManager : guiToolWindowsManager<guiDocumentWindow>
    {
        #region Fields

        private Dictionary<string, guiToolWindow> m_toolWindows = new Dictionary<string, guiToolWindow>();

        #endregion Fields

        #region Constructors

        public guiDocumentManager(DockPanel a_dockPanel)
        {
            DockPanel = a_dockPanel;
        }

        #endregion Constructors

        #region Properties

        public guiToolWindow this[string a_sId]
        {
            get
            {
                guiToolWindow window;
                return m_toolWindows.TryGetValue(a_sId, out window) ? window : null;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Registers a tool window under its id; its page keeps the id in saved layouts.
        /// </summary>
        public void Add(guiToolWindow a_window)
        {
            m_toolWindows[a_window.Id] = a_window;
            a_window.DockPage.Id = a_window.Id;
        }

        public bool IsVisible(string a_sId)
        {
            guiControlPageBase page = this[a_sId].DockPage;
            return page.DockPanel != null && !page.IsHidden;
        }

        /// <summary>
        /// Shows the window where it was last, or at its default place the first time.
        /// </summary>
        public void Show(string a_sId)
        {
            guiToolWindow window = this[a_sId];
            if (window.DockPage.DockPanel == null)
            {
                window.DockPage.Show(DockPanel, window.DefaultDockState);
            }
            else
            {
                window.DockPage.Show();
            }
        }

        public void Hide(string a_sId)
        {
            this[a_sId].DockPage.Hide();
        }

        public void Toggle(string a_sId)
        {
            if (IsVisible(a_sId))
            {
                Hide(a_sId);
            }
            else
            {
                Show(a_sId);
            }
        }

        /// <summary>
        /// Shows the element in the document window already open for it, or in a new one.
        /// </summary>
        public guiDocumentWindow OpenDocument<E>(E a_element, DocumentWindowCreator<E> a_creator) where E : class
        {
            foreach (guiDocumentWindow document in Documents.Values)
            {
                if (document.Document == a_element)
                {
                    document.DockPage.Activate();
                    return document;
                }
            }
            return AddDocument(a_creator(a_element));
        }

        public void SaveLayout(string a_sFile)
        {
            DockPanel.SaveAsXml(a_sFile);
        }

        public void LoadLayout(string a_sFile, DeserializeDockContent a_deserializeDockContent)
        {
            DockPanel.LoadFromXml(a_sFile, a_deserializeDockContent);
        }

        /// <summary>
        /// Documents back into the document area, tool windows back to their default places.
        /// </summary>
        public override void ResetLayout()
        {
            base.ResetLayout();
            foreach (guiToolWindow window in m_toolWindows.Values)
            {
                if (window.DockPage.DockPanel != null)
                {
                    window.DockPage.DockState = window.DefaultDockState;
                }
            }
        }

        #endregion Methods
    }
}
