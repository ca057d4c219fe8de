using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Page of a document window, with the tab menu of the Window menu: close this, close all,
    /// close all but this, open a new window.
    /// </summary>
    public class guiDocumentPage : guiControlPageBase
    {
        #region Fields

        private ToolStripMenuItem m_menuItemCloseThis;

        #endregion Fields

        #region Events

        public event EventHandler MenuItemCloseThis;
        public event EventHandler MenuItemCloseAll;
        public event EventHandler MenuItemCloseAllButThis;
        public event EventHandler MenuItemOpenNewWindow;

        #endregion Events

        #region Constructors

        public guiDocumentPage()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            m_menuItemCloseThis = new ToolStripMenuItem(Strings.sCloseActive, null, (sender, args) => Raise(MenuItemCloseThis));
            menu.Items.Add(m_menuItemCloseThis);
            menu.Items.Add(new ToolStripMenuItem(Strings.sCloseAll, null, (sender, args) => Raise(MenuItemCloseAll)));
            menu.Items.Add(new ToolStripMenuItem(Strings.sCloseAllButActive, null, (sender, args) => Raise(MenuItemCloseAllButThis)));
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(new ToolStripMenuItem(Strings.sCreateEmptyWindow, null, (sender, args) => Raise(MenuItemOpenNewWindow)));
            TabPageContextMenuStrip = menu;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// False for a page that stays open: no close button, "close" disabled in the tab menu.
        /// </summary>
        public bool CanBeClosed
        {
            get { return CloseButton; }
            set
            {
                CloseButton = value;
                CloseButtonVisible = value;
                m_menuItemCloseThis.Enabled = value;
            }
        }

        #endregion Properties

        #region Methods

        private void Raise(EventHandler a_handler)
        {
            // The tab menu acts on the page it was opened on, so the page is made active first.
            Activate();
            if (a_handler != null)
            {
                a_handler(this, EventArgs.Empty);
            }
        }

        #endregion Methods
    }
}
