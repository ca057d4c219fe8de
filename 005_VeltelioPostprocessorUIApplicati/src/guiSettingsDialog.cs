/*
 * Builds the modal settings window, with a tree of pages on the left and a panel on the right that
 * hosts the chosen page. The constructor fills the tree from consecutive ranges of eSettings and
 * tags each leaf node with its value. Choosing a node, or setting SelectedSetting, goes through
 * ShowPage, which raises SettingsSelecting and then asks GetPage for a control. GetPage builds
 * dedicated page controls once and caches them in m_pages, while grid pages reuse one of the two
 * shared grids with a new selected object. The cached pages and both grids are disposed with the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// The settings dialog: a tree of pages on the left, the chosen page on the right. Either the
    /// option file's pages (InfoGeneral…ProgramSupportedCycles) or the application's (general and
    /// script editor). Option file pages are shown in a guiSettingsGrid or as a
    /// page control; their edits are undoable commands.
    /// </summary>
    public class guiSettingsDialog : Form
    {
        #region Fields

        /// <summary>
        /// Leaf nodes carry their eSettings in Tag, and group nodes have no Tag.
        /// </summary>
        private TreeView m_tree;
        /// <summary>
        /// Holds at most one child, the page being shown, which SelectedPage reads as Controls[0].
        /// </summary>
        private Panel m_pagePanel;
        private Button m_buttonClose;
        /// <summary>
        /// Shared grid for every option file page that has no control of its own; GetPage points it
        /// at a page through SelectedSetting.
        /// </summary>
        private guiSettingsGrid m_grid;
        /// <summary>
        /// Shared grid for application pages; GetPage gives it a new proxy object each time one of
        /// these pages is shown.
        /// </summary>
        private guiPropertyGridBase m_applicationGrid;
        /// <summary>
        /// Page controls that GetPage builds once and keeps across page changes; Dispose frees
        /// them. The two grids are never stored here.
        /// </summary>
        private Dictionary<eSettings, Control> m_pages = new Dictionary<eSettings, Control>();
        /// <summary>
        /// Starts at None, so the first real choice is never skipped by the same-setting check in
        /// ShowPage.
        /// </summary>
        private eSettings m_setting = eSettings.None;

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised when a page is chosen, before it is shown.
        /// </summary>
        public event guiSettingsSelectingEventHandler SettingsSelecting;

        #endregion Events

        #region Constructors

        /// <summary>
        /// Pages are added as inclusive ranges of eSettings, so each range relies on the enum
        /// listing a group's pages consecutively, e.g. Initialisation through MachineKinematics.
        /// </summary>
        public guiSettingsDialog(bool a_bApplicationSettings)
        {
            InitializeComponent();
            if (a_bApplicationSettings)
            {
                this.Text = Strings.sSettings;
                // Only the pages with settings to show: the others (interface, element explorers,
                // debug view, function templates, shortcut keys, block list) have none.
                AddPages(m_tree.Nodes, eSettings.PostprocessorGeneral, eSettings.PostprocessorGeneral);
                AddPages(m_tree.Nodes, eSettings.ScriptEditor, eSettings.ScriptEditor);
            }
            else
            {
                this.Text = Strings.sOptionFileSettings;
                AddPages(AddGroup(Strings.sInformation), eSettings.InfoGeneral, eSettings.InfoRevisionHistory);
                AddPages(AddGroup(Strings.sProgramGeneration), eSettings.Initialisation, eSettings.MachineKinematics);
                AddPages(AddGroup(Strings.sFormats), eSettings.FormatGeneral, eSettings.FormatStringVariables);
                AddPages(m_tree.Nodes, eSettings.ProgramSupportedCycles, eSettings.ProgramSupportedCycles);
            }
            m_tree.ExpandAll();
            // Group nodes have no Tag and are ignored, so clicking a group keeps the current page.
            m_tree.AfterSelect += (a_sender, a_args) =>
            {
                if (a_args.Node.Tag is eSettings)
                {
                    ShowPage((eSettings)a_args.Node.Tag);
                }
            };
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The page shown.
        /// </summary>
        public eSettings SelectedSetting
        {
            get { return m_setting; }
            set
            {
                // Selecting the node raises AfterSelect, which already shows the page, and the
                // ShowPage call below then returns early. When no node matches, that call alone
                // shows the page.
                TreeNode node = FindNode(m_tree.Nodes, value);
                if (node != null)
                {
                    m_tree.SelectedNode = node;
                }
                ShowPage(value);
            }
        }

        /// <summary>
        /// The page control shown (a settings grid or a page control).
        /// </summary>
        public Control SelectedPage
        {
            get { return m_pagePanel.Controls.Count == 0 ? null : m_pagePanel.Controls[0]; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Shows the dialog on the page; option file pages and application pages have their own
        /// dialog.
        /// </summary>
        public static DialogResult ShowSettings(IWin32Window a_owner, eSettings a_setting)
        {
            // Application pages are the eSettings values from PostprocessorGeneral upward, so this
            // comparison picks the page set. For example, ScriptEditor gives the application
            // dialog and FormatGeneral gives the option file dialog.
            using (guiSettingsDialog dialog = new guiSettingsDialog(a_setting >= eSettings.PostprocessorGeneral))
            {
                dialog.SelectedSetting = a_setting;
                return dialog.ShowDialog(a_owner);
            }
        }

        private void ShowPage(eSettings a_setting)
        {
            // Choosing the same setting again does nothing: the event is not raised and the page
            // is not rebuilt.
            if (a_setting == m_setting)
            {
                return;
            }
            m_setting = a_setting;
            if (SettingsSelecting != null)
            {
                // Raised after m_setting changes but before GetPage, so handlers run before the
                // page's control is created or repointed.
                SettingsSelecting(this, a_setting);
            }
            Control page = GetPage(a_setting);
            // Clear only detaches the old page; cached pages stay in m_pages and the grids stay in
            // their fields.
            m_pagePanel.Controls.Clear();
            if (page != null)
            {
                page.Dock = DockStyle.Fill;
                m_pagePanel.Controls.Add(page);
            }
        }

        /// <summary>
        /// The control showing the page: a page control where the page has one, else a grid
        /// showing the page's proxy (nothing for a page with neither).
        /// </summary>
        private Control GetPage(eSettings a_setting)
        {
            Control page;
            // A cached page control comes back as it was left.
            if (m_pages.TryGetValue(a_setting, out page))
            {
                return page;
            }
            switch (a_setting)
            {
                case eSettings.InfoRevisionHistory:
                    page = new guiSettingsRevisionHistory();
                    break;
                case eSettings.MachineKinematics:
                    page = new guiSettingsMachineKinematics();
                    break;
                case eSettings.FormatSubstitutions:
                    page = new guiSettingsFormatSubstitutions();
                    break;
                case eSettings.PostprocessorGeneral:
                    // A new proxy is made for each visit, and the grid itself is never put in
                    // m_pages.
                    m_applicationGrid.SelectedObject = new guiSettingsPostprocessorGeneralProxy();
                    return m_applicationGrid;
                case eSettings.ScriptEditor:
                    m_applicationGrid.SelectedObject = new guiSettingsScriptEditorProxy();
                    return m_applicationGrid;
                default:
                    // An application setting with no case here gets an empty panel.
                    if (a_setting >= eSettings.PostprocessorGeneral)
                    {
                        return null;
                    }
                    // For example, InfoGeneral points the grid at that page; if this leaves no
                    // SelectedObject, the panel stays empty.
                    m_grid.SelectedSetting = a_setting;
                    return m_grid.SelectedObject == null ? null : m_grid;
            }
            // Only the three page-control cases reach this line, and the lookup above means the
            // key is not present yet.
            m_pages.Add(a_setting, page);
            return page;
        }

        /// <summary>
        /// Adds an untagged top-level node and returns its child collection for AddPages.
        /// </summary>
        private TreeNodeCollection AddGroup(string a_sText)
        {
            return m_tree.Nodes.Add(a_sText).Nodes;
        }

        /// <summary>
        /// Adds one tagged node per value from a_first to a_last inclusive, labelled with the
        /// value's localised description; equal bounds add a single node.
        /// </summary>
        private static void AddPages(TreeNodeCollection a_nodes, eSettings a_first, eSettings a_last)
        {
            for (eSettings setting = a_first; setting <= a_last; setting++)
            {
                TreeNode node = a_nodes.Add(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eSettings), setting));
                node.Tag = setting;
            }
        }

        /// <summary>
        /// Searches depth-first, checking each parent before its children, and returns the first
        /// node whose Tag equals a_setting, or null.
        /// </summary>
        private static TreeNode FindNode(TreeNodeCollection a_nodes, eSettings a_setting)
        {
            foreach (TreeNode node in a_nodes)
            {
                if (node.Tag is eSettings && (eSettings)node.Tag == a_setting)
                {
                    return node;
                }
                TreeNode found = FindNode(node.Nodes, a_setting);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cached pages that are not on screen are no longer children of the form, so
                // base.Dispose would not reach them.
                foreach (Control page in m_pages.Values)
                {
                    page.Dispose();
                }
                // Both grids are disposed whether or not either was ever shown.
                m_grid.Dispose();
                m_applicationGrid.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The page panel is added first and the bottom bar last, because WinForms docks from the
        /// last added control to the first. The bar therefore takes the bottom, the tree the left,
        /// and the Fill panel what remains. The close button returns OK and is both the accept and
        /// the cancel button, so Enter and Esc also close the dialog. Its position comes from the
        /// bar's initial width, and the right anchor keeps it at the right edge when the bar
        /// resizes.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tree = new TreeView();
            this.m_pagePanel = new Panel();
            this.m_buttonClose = new Button();
            this.m_grid = new guiSettingsGrid();
            this.m_applicationGrid = new guiPropertyGridBase();
            Panel bottom = new Panel();
            this.SuspendLayout();
            this.m_tree.Dock = DockStyle.Left;
            this.m_tree.Width = 200;
            this.m_tree.HideSelection = false;
            this.m_pagePanel.Dock = DockStyle.Fill;
            this.m_buttonClose.Text = Strings.sClose;
            this.m_buttonClose.DialogResult = DialogResult.OK;
            this.m_buttonClose.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = this.m_buttonClose.Height + 12;
            bottom.Controls.Add(this.m_buttonClose);
            this.m_buttonClose.Location = new Point(bottom.Width - this.m_buttonClose.Width - 6, 6);
            this.Controls.Add(this.m_pagePanel);
            this.Controls.Add(this.m_tree);
            this.Controls.Add(bottom);
            this.AcceptButton = this.m_buttonClose;
            this.CancelButton = this.m_buttonClose;
            this.ClientSize = new Size(720, 480);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion Methods
    }
}
