/*
 * Main window of a post-processor program that has two sides, an editor side and a post-processor
 * side. Each side is a tab with its own dock panel and document manager. The constructor creates
 * the domain application and publishes it through guiGlobal, builds the tool windows of both
 * sides, registers each window with the notification and modification managers, then starts a new
 * session and restores the saved layouts. Menu and toolbar actions mostly become
 * modification-manager commands through domModificationManagerEx.ExecuteCommand, and the domain
 * answers with notifications that close documents, re-watch files, retitle the window and
 * re-enable commands. OpenElement sends each element to a view on the matching side, and the
 * navigation manager records activated documents for back and forward.
 */
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Session;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Utilities;
using WeifenLuo.WinFormsUI.Docking;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public partial class guiMainForm : System.Windows.Forms.Form, INotificationListner, INavigationClient, IModificationObject
    {
        #region Fields
        /// <summary>
        /// Maps a saved tool window id to the dock page of that window on either side.
        /// CreateToolWindows sets it, and LoadLayout passes it to the managers, so it must exist
        /// before any layout is loaded.
        /// </summary>
        private DeserializeDockContent m_deserializeDockContent;

        /// <summary>
        /// Created in the constructor and handed to the application as its Prompter, so the domain
        /// can ask questions with this form as owner.
        /// </summary>
        private guiPrompter m_prompter = null;
        /// <summary>
        /// Manager of the editor tab's dock panel. It holds the explorers, property windows,
        /// preview, find results and integrity list, plus the option-file element documents.
        /// </summary>
        private guiDocumentManager m_editorToolWindowsManager;
        /// <summary>
        /// Manager of the post-processor tab's dock panel. It holds the session explorer, the debug
        /// parameter values, the message list and the output views.
        /// </summary>
        private guiDocumentManager m_postProcessorToolWindowsManager;
        /// <summary>
        /// The only search toolbar. guiSearchToolbarController places it on document pages, and a
        /// closing page removes it from its controls so that it outlives that page.
        /// </summary>
        private uicSearchToolBar m_searchToolBar = null;
        /// <summary>
        /// Supplies SelectedCldataFiles for the process commands and is reloaded after CLDATA files
        /// are added.
        /// </summary>
        private guiExplorerOfSession m_explorerOfSession = null;

        private guiPropertyWindow m_pwItem = null;
        private guiPropertyWindow m_pwItemReference = null;
        private guiPropertyWindow m_pwDebugParameters = null;
        /// <summary>
        /// Shows the command of the most recently activated guiCommandView; OnActiveDocumentChanged
        /// sets it.
        /// </summary>
        private guiPreviewWindow m_previewWindow = null;
        private guiFindResultsWindow m_findResultsWindow = null;
        private guiCheckResultMessageList m_integrityListWindow = null;
        private guiSettingsDialog m_settingsDialog = null;
        /// <summary>
        /// Created on first use by the Replace menu item and kept, so its replace-all handler is
        /// attached only once.
        /// </summary>
        private guiReplaceDialog m_replaceDialog = null;

        /// <summary>
        /// Its status change re-enables commands and retitles the window; after undo and redo it is
        /// asked whether the option file differs from its saved state.
        /// </summary>
        private guiOptionFileStatusController m_controllerOptionFile = null;
        /// <summary>
        /// IsChanged puts the "*" on the session part of the title and decides whether closing asks
        /// to save the session.
        /// </summary>
        private guiSessionStatusController m_controllerSession = null;
        /// <summary>
        /// Restarted with Watch after every load and save so it follows the current files; stopped
        /// in OnFormClosed.
        /// </summary>
        private guiFileSystemWatcher m_fileSystemWatcher = null;

        /// <summary>
        /// Keeps the history of activated documents for back and forward; this form is its
        /// INavigationClient and does the actual moves in Navigate.
        /// </summary>
        private guiNavigationManager m_navigationManager = null;
        /// <summary>
        /// Stays false while the constructor runs. OnFilesChanged, reached through the
        /// constructor's SessionNew, therefore skips clearing managers and history during
        /// construction.
        /// </summary>
        private bool m_isGuiInitialised = false;

        /// <summary>
        /// Gate for merging a probing option file. It is checked both when enabling the menu item
        /// and again in the handler.
        /// </summary>
        private readonly Func<bool> isProbingSupportOffUnderPreviewMode;
        #endregion

        #region INotificationListnerImplementation
        private bool m_bIsSessionFileLoaded = false;
        #endregion

        #region ShownFireFox
        /// <summary>
        /// OnShown handles the command-line files only on its first call.
        /// </summary>
        private bool m_bShownFired = false;
        #endregion
        private System.Windows.Forms.Control m_keyPressedControl = null;
        /// <summary>
        /// One-shot request. OpenElement reads and resets it, so only the next element opened gets
        /// a fresh page instead of the page already showing it.
        /// </summary>
        private bool m_openInNewWindowNext = false;

        /// <summary>
        /// Windows message sent to each top-level window when the user logs off or shuts down; a
        /// zero reply refuses the end of session.
        /// </summary>
        const int WM_QUERYENDSESSION = 0x0011;
        private DockPanel m_dockPanelEditor;

        /// <summary>
        /// Set once the save prompt has been answered, so a later OnFormClosing after WndProc (or
        /// the reverse) does not ask a second time.
        /// </summary>
        private bool m_bClosing = false;
        private System.Windows.Forms.TabPage m_tabPageEditor;

        private System.Windows.Forms.TabPage m_tabPagePostProcessor;
        private System.Windows.Forms.TabControl m_tabControlPostProcessorOrEditor;
        private DockPanel m_dockPanelPostProcessor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemTools;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSettings;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemHelpAbout;
        private System.Windows.Forms.MenuStrip m_mainMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemExit;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStrip m_mainToolBar;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemHelpGettingStarted;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemHelpContents;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemHelpWhatsNew;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemHelpAccount;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemHelpCompanyOnWeb;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemHelpCompanyHomePage;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemCreateWindow;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSplit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemCloseActiveWindow;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemCloseAllWindows;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemCloseAllButActiveWindow;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemResetLayout;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemOptionFileReport;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemIntegrityChecks;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemView;
        /// <summary>
        /// Side menu of the editor tab; it is never shown itself, and MergeSideMenu merges its
        /// items into m_mainMenu while the editor tab is selected.
        /// </summary>
        private System.Windows.Forms.MenuStrip m_menuEditor;
        /// <summary>
        /// Side menu of the post-processor tab, merged into m_mainMenu while that tab is selected.
        /// </summary>
        private System.Windows.Forms.MenuStrip m_menuPostProcessor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemToolsPostProcessor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemProcess;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemProcessAll;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemProcessAsDebug;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemFilePostProcessor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemNewPostProcessor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemOpenPostProcessor;
        private System.Windows.Forms.OpenFileDialog m_openOptionFileDialog;
        private System.Windows.Forms.OpenFileDialog m_importOptionFileDialog;
        private System.Windows.Forms.OpenFileDialog m_mergeProbingOptionFileDialog;
        private System.Windows.Forms.SaveFileDialog m_saveOptionFileDialog;
        private System.Windows.Forms.SaveFileDialog m_saveSessionFolderDialog;
        private System.Windows.Forms.SaveFileDialog m_exportOptionFileDialog;
        private System.Windows.Forms.OpenFileDialog m_openSessionFileDialog;
        private System.Windows.Forms.SaveFileDialog m_saveSessionFileDialog;
        private System.Windows.Forms.OpenFileDialog m_openCldataFileDialog;
        private System.Windows.Forms.FolderBrowserDialog m_selectFolderDialog;
        private System.Windows.Forms.ToolStrip m_documentToolBar;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSaveSession;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSaveSessionAs;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSaveSessionFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemImportPostProcessor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemExportPostProcessor;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem26;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemMergeProbingOptionFile;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem27;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSessionProperties;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemPostProcessorOptfileInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemAddCLDATAFile;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemAddCLDATAFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemRecentSession;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemViewPostProcessor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSwitchToEditor;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSessionExplorer;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemOutputList;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemParametersValues;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemIntegrityList;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemRecentCLDATAFile;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemNewSession;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem18;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemOpenSessionFile;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemOpenSessionFolder;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemFileEditor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemEditEditor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemViewEditor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemToolEditor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemNewEditor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemOpenEditor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSaveEditor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSaveAsEditor;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem21;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem25;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemUndo;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem20;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemFindEverywhere;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemReplace;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemNewOptionFile;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemOpenOptionFile;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemBackward;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemForward;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem17;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSwitchToPostProcessor;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem22;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemCommands;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemTexts;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemHelpDocuments;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemParameters;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemStructures;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemTables;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemFormats;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemScript;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem23;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemItemProperties;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemItemReferenceProperties;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSaveOptionFileAs;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemSaveOptionFile;
        private System.Windows.Forms.ToolStripButton m_toolItemOptFileNew;
        private System.Windows.Forms.ToolStripButton m_toolItemOptFileLoad;
        private System.Windows.Forms.ToolStripButton m_toolItemOptFileSave;
        private System.Windows.Forms.ToolStripButton m_toolItemIntegrityChecks;
        private System.Windows.Forms.ToolStripButton m_toolItemBackward;
        private System.Windows.Forms.ToolStripButton m_toolItemForward;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton m_toolItemSessionNew;
        private System.Windows.Forms.ToolStripButton m_toolItemSessionLoad;
        private System.Windows.Forms.ToolStripButton m_toolItemSessionSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton m_toolItemCldataAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton m_toolItemProcess;
        private System.Windows.Forms.ToolStripButton m_toolItemProcessAll;
        /// <summary>
        /// Split button: the button part undoes one step, and its drop-down lists the undo sequence
        /// so several steps can be undone at once.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton m_toolItemUndo;
        private System.Windows.Forms.ToolStripSplitButton m_toolItemRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem24;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemExportEditor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemImportEditor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemRecentEditor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemRecentOptionFile;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemWindow;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemPreviewWindow;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemFindResultsWindow;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemEditPostProcessor;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_toolItemOptfileSettings;
        private System.Windows.Forms.ToolStripMenuItem optionFilePropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemConfiguration;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton m_toolItemFind;
        /// <summary>
        /// Status bar control. It follows the modification manager, is registered for notifications
        /// and is fed processing progress from the processor's thread.
        /// </summary>
        private guiStatusControl m_statusControl;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemFind;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemFindNext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// HtmlHelp entry of the HTML Help control; ShowHelp calls it with the window handle, the
        /// help path and one of the HH_ commands below.
        /// </summary>
        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelp")]
        private static extern IntPtr HtmlHelp(IntPtr hWndCaller, string helpFile, int command, int data);

        #region Fields of the code-behind
        /// <summary>
        /// The one domain application of this window; m_application.Session and its OptfileMain are
        /// read throughout without checking the application itself.
        /// </summary>
        private domApplication m_application = null;
        /// <summary>
        /// Maps notification context and action to the handlers filled in
        /// InitialiseNotificationHandlers; the notification manager reaches them through the
        /// Handlers property.
        /// </summary>
        private domNotificationHandlerList m_handlers = new domNotificationHandlerList();
        /// <summary>
        /// Controllers (status, search toolbar) that follow the active document; Update passes them
        /// a document, and Clear drops the one they follow.
        /// </summary>
        private guiDocumentControllerCollection m_documentController = new guiDocumentControllerCollection();
        /// <summary>
        /// Side menu merged into m_mainMenu at present; null until the first MergeSideMenu, which
        /// then does not revert anything.
        /// </summary>
        private MenuStrip m_mergedMenu = null;
        private guiSearchToolbarController m_searchToolbarController = null;
        /// <summary>
        /// Kept so that opening a parameter can select its node in this explorer.
        /// </summary>
        private guiExplorerOfParameters m_explorerOfParameters = null;
        /// <summary>
        /// Single output view. It is made again when it was never made or its page has been closed
        /// and disposed it.
        /// </summary>
        private guiOutputView m_outputView = null;
        private guiDebugOutputView m_debugOutputView = null;
        #endregion

        #region Constructors
        public guiMainForm()
        {
            // Must run first: every designer control, the dock panels and menu items included, is
            // used by the steps below.
            InitializeComponent();
            // No preview (licence) mode exists in this build, so probing support is never off.
            isProbingSupportOffUnderPreviewMode = () => false;

            // The application comes first: the windows created below read it through guiGlobal.
            m_application = new domApplication();
            // Published before any window is made, because windows read the application through
            // guiGlobal.
            guiGlobal.Instance.Application = m_application;
            m_application.Prompter = m_prompter = new guiPrompter(this);

            // Command prototypes of the editor views.
            m_application.ModificationManager.Prototypes.Add(new guiTextViewChangeCommand());
            m_application.ModificationManager.Prototypes.Add(new guiPTCommandViewChangeCommand());
            m_application.ModificationManager.Prototypes.Add(new Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit.CommandWrapper());

            // Both managers exist before CreateToolWindows adds windows to them, and
            // CreateToolWindows also sets m_deserializeDockContent, which LoadLayout needs further
            // down.
            m_editorToolWindowsManager = CreateToolWindowsManager(m_dockPanelEditor);
            m_postProcessorToolWindowsManager = CreateToolWindowsManager(m_dockPanelPostProcessor);
            CreateToolWindows();

            // The status control follows the undo state and receives notifications like any
            // registered window.
            m_statusControl.Modifier = m_application.ModificationManager;
            m_application.NotificationManager.Register(m_statusControl);
            // The search toolbar must exist before guiSearchToolbarController.Create receives it
            // two lines below.
            InitialiseSearchToolBar();
            m_documentController.Controllers.Add(guiDocumentStatusController.Create(m_statusControl));
            // m_searchToolbarController is assigned here; UpdateCommandsEnabling reads its
            // CanSearch, and the first enabling pass runs after this point.
            m_documentController.Controllers.Add(m_searchToolbarController = guiSearchToolbarController.Create(m_searchToolBar));

            // The controllers register themselves through guiGlobal, which is set above.
            m_controllerOptionFile = new guiOptionFileStatusController(() => m_application.ModificationManager.Current);
            // An option-file status change both re-enables commands and retitles the window.
            m_controllerOptionFile.OnStatusChanged += m_controllerOptionFile_OnStatusChanged;
            m_controllerSession = new guiSessionStatusController();
            m_controllerSession.OnStatusChanged += (sender, args) => SetTitleApplication();

            // The navigation manager calls back into this form's Navigate and CurrentLocation, and
            // each history change refreshes the back and forward buttons.
            m_navigationManager = new guiNavigationManager(this);
            m_navigationManager.Changed += (sender, args) => UpdateNavigationButtons();
            m_fileSystemWatcher = new guiFileSystemWatcher(this, m_application);

            // The handler table is filled before the form registers itself, and both happen before
            // SessionNew further down.
            InitialiseNotificationHandlers();
            m_application.NotificationManager.Register(this);

            // Designer texts are Strings keys.
            guiLocaliser.LocaliseControl(this);
            // Merges the menu of whichever tab the designer left selected; tab changes merge again
            // later.
            MergeSideMenu();

            // A session (with its option file) always exists, many windows read it unguarded.
            SessionNew();

            // Layouts are restored only now, after every tool window exists, so each saved id can
            // be matched to a dock page.
            LoadLayout(m_editorToolWindowsManager, guiSettings.EditorLayoutFile);
            LoadLayout(m_postProcessorToolWindowsManager, guiSettings.PostProcessorLayoutFile);

            // Enabling and title reflect the new session; m_isGuiInitialised is set last, so only
            // file changes after construction close documents.
            UpdateCommandsEnabling();
            SetTitleApplication();
            m_isGuiInitialised = true;
        }
        #endregion

        #region Tool windows
        /// <summary>
        /// Wires one side's manager: opening or activating a document goes to
        /// OnActiveDocumentChanged, and each document page gets the Window-menu handlers for its
        /// context menu while it lives.
        /// </summary>
        private guiDocumentManager CreateToolWindowsManager(DockPanel a_dockPanel)
        {
            guiDocumentManager manager = new guiDocumentManager(a_dockPanel);
            manager.DocumentOpened += (sender, args) => OnActiveDocumentChanged(args.Element);
            manager.ActiveDocumentChanged += (sender, args) => OnActiveDocumentChanged(args.Element);
            // A page's context-menu items are hooked when the page is made and unhooked when it
            // closes, with the same handlers in both places.
            manager.DocumentPageCreated += (sender, args) => SetDocumentPageHandlers(args.Element);
            manager.DocumentPageClosed += (sender, args) => ResetDocumentPageHandlers(args.Element);
            // The one search toolbar is taken off a closed page, so that it is not disposed with it.
            manager.DocumentPageClosed += (sender, args) => args.Element.Controls.Remove(m_searchToolBar);
            return manager;
        }

        /// <summary>
        /// Creates the tool windows of both sides; their ids are the Tags of the View menu items.
        /// </summary>
        private void CreateToolWindows()
        {
            // Editor side.
            AddExplorer(new guiExplorerOfCommands());
            AddExplorer(m_explorerOfParameters = new guiExplorerOfParameters());
            AddExplorer(new guiExplorerOfStructures());
            AddExplorer(new guiExplorerOfTables());
            AddExplorer(new guiExplorerOfFormats());
            AddExplorer(new guiExplorerOfText());
            // Help documents are shown two ways: ViewWebDoc opens a browser view in the page
            // already showing the document (never a new page), while OpenForEdit goes through
            // OpenElement to the editing view.
            guiExplorerOfHelpDocuments explorerOfHelpDocuments = new guiExplorerOfHelpDocuments();
            explorerOfHelpDocuments.ViewWebDoc += (sender, args) => OpenDocumentForElement<domHelpDocument>(
                m_editorToolWindowsManager, args.Element, false, a_obj => new guiHelpDocumentWebBrowserView(a_obj));
            explorerOfHelpDocuments.OpenForEdit += (sender, args) => OpenElement(args.Element);
            AddExplorer(explorerOfHelpDocuments);
            AddExplorer(new guiExplorerOfScript());

            // Each property window is given its id and the text of its View menu item as caption.
            m_pwItem = new guiPropertyWindow("ItemProperties", m_menuItemItemProperties.Text);
            AddToolWindow(m_editorToolWindowsManager, m_pwItem);
            m_pwItemReference = new guiPropertyWindow("ItemReferenceProperties", m_menuItemItemReferenceProperties.Text);
            AddToolWindow(m_editorToolWindowsManager, m_pwItemReference);

            m_previewWindow = new guiPreviewWindow();
            AddToolWindow(m_editorToolWindowsManager, m_previewWindow);

            m_findResultsWindow = new guiFindResultsWindow();
            m_findResultsWindow.OpenDocument += (sender, args) => OpenElement(args.Element);
            AddToolWindow(m_editorToolWindowsManager, m_findResultsWindow);

            m_integrityListWindow = new guiCheckResultMessageList();
            m_integrityListWindow.OpenDocument += (sender, args) => OpenElement(args.Element);
            // The integrity list's help request passes its element as a topic string; anything
            // that is not a string becomes null, and ShowHelp then shows the contents.
            m_integrityListWindow.OpenHelp += (sender, args) => ShowHelp(args.Element as string);
            AddToolWindow(m_editorToolWindowsManager, m_integrityListWindow);

            // Post-processor side.
            m_explorerOfSession = new guiExplorerOfSession();
            m_explorerOfSession.OpenDocument += (sender, args) => OpenElement(args.Element);
            AddToolWindow(m_postProcessorToolWindowsManager, m_explorerOfSession);

            m_pwDebugParameters = new guiPropertyWindow("DebugParametersValues", m_menuItemParametersValues.Text);
            AddToolWindow(m_postProcessorToolWindowsManager, m_pwDebugParameters);

            guiMessageList messageList = new guiMessageList();
            messageList.OpenDocument += (sender, args) => OpenElement(args.Element);
            AddToolWindow(m_postProcessorToolWindowsManager, messageList);

            // Looks up a saved id on the editor side first, then the post-processor side; an id
            // neither side has gives null.
            m_deserializeDockContent = a_sId =>
            {
                guiToolWindow window = m_editorToolWindowsManager[a_sId] ?? m_postProcessorToolWindowsManager[a_sId];
                return window == null ? null : window.DockPage;
            };
        }

        /// <summary>
        /// Every explorer opens through OpenElement; for "open in new window" it raises the
        /// one-shot flag first, so that OpenElement adds a fresh page.
        /// </summary>
        private void AddExplorer(guiExplorerBase a_explorer)
        {
            a_explorer.OpenDocument += (sender, args) => OpenElement(args.Element);
            a_explorer.OpenDocumentInNewWindow += (sender, args) =>
            {
                m_openInNewWindowNext = true;
                OpenElement(args.Element);
            };
            AddToolWindow(m_editorToolWindowsManager, a_explorer);
        }

        /// <summary>
        /// Gives the window the shared modification manager, registers it for notifications, and
        /// only then adds it to the side's manager.
        /// </summary>
        private void AddToolWindow(guiDocumentManager a_manager, guiToolWindow a_window)
        {
            a_window.Modifier = m_application.ModificationManager;
            m_application.NotificationManager.Register(a_window);
            a_manager.Add(a_window);
        }

        /// <summary>
        /// Docks the windows as saved last, or each at its default place.
        /// </summary>
        private void LoadLayout(guiDocumentManager a_manager, string a_sFile)
        {
            // A saved layout file is restored as is. With none, each tool window that belongs to
            // this manager is shown at its default place.
            if (File.Exists(a_sFile))
            {
                a_manager.LoadLayout(a_sFile, m_deserializeDockContent);
            }
            else
            {
                foreach (ToolStripMenuItem item in ToolWindowMenuItems)
                {
                    // The menu items cover both sides, so ids of the other side are null here and
                    // skipped; each side shows only its own windows.
                    if (a_manager[item.Tag as string] != null)
                    {
                        a_manager.Show(item.Tag as string);
                    }
                }
            }
        }

        /// <summary>
        /// CreateDirectory makes any missing folders of the settings path and does nothing when the
        /// folder already exists.
        /// </summary>
        private void SaveLayout(guiDocumentManager a_manager, string a_sFile)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(a_sFile));
            a_manager.SaveLayout(a_sFile);
        }

        /// <summary>
        /// The View menu items of both sides that show a tool window (their Tag is its id).
        /// </summary>
        private IEnumerable<ToolStripMenuItem> ToolWindowMenuItems
        {
            get
            {
                // Named one by one: merging moves the items of a side menu into the main menu.
                return new ToolStripMenuItem[] { m_menuItemCommands, m_menuItemParameters, m_menuItemStructures,
                    m_menuItemTables, m_menuItemFormats, m_menuItemTexts, m_menuItemHelpDocuments, m_menuItemScript,
                    m_menuItemItemProperties, m_menuItemItemReferenceProperties, m_menuItemIntegrityList,
                    m_menuItemPreviewWindow, m_menuItemFindResultsWindow, m_menuItemSessionExplorer,
                    m_menuItemParametersValues, m_menuItemOutputList };
            }
        }

        /// <summary>
        /// The side that has the tool window of that id.
        /// </summary>
        private guiDocumentManager GetManagerOfToolWindow(string a_sId)
        {
            // The editor side is asked first, so an id present on both sides resolves to the
            // editor manager; an unknown id gives null and the callers do nothing.
            if (m_editorToolWindowsManager[a_sId] != null) return m_editorToolWindowsManager;
            if (m_postProcessorToolWindowsManager[a_sId] != null) return m_postProcessorToolWindowsManager;
            return null;
        }

        private bool IsEditorSelected
        {
            get { return m_tabControlPostProcessorOrEditor.SelectedTab == m_tabPageEditor; }
        }

        /// <summary>
        /// The manager of the selected side.
        /// </summary>
        private guiDocumentManager ActiveManager
        {
            // The Window menu, search, CurrentLocation and the page context menus act on this
            // manager, which follows the selected tab.
            get { return IsEditorSelected ? m_editorToolWindowsManager : m_postProcessorToolWindowsManager; }
        }
        #endregion

        #region Documents
        /// <summary>
        /// Called for every opened or activated document on either side. A null document, when none
        /// is active, reaches the controllers but adds no history entry.
        /// </summary>
        private void OnActiveDocumentChanged(guiDocumentWindow a_document)
        {
            m_documentController.Update(a_document);
            UpdateCommandsEnabling();
            if (a_document != null)
            {
                // Each activation is recorded as a location, which is what back and forward move
                // through.
                m_navigationManager.Add(new guiLocation(a_document));
            }
            // The preview follows the command shown.
            if (a_document is guiCommandView)
            {
                m_previewWindow.Command = ((guiCommandView)a_document).Command;
            }
        }

        /// <summary>
        /// The page's context-menu items run the same handlers as the Window menu, which act on
        /// ActiveManager's active page.
        /// </summary>
        private void SetDocumentPageHandlers(guiDocumentPage a_page)
        {
            a_page.MenuItemCloseThis += CloseActiveWindowHandler;
            a_page.MenuItemCloseAll += CloseAllWindowsHandler;
            a_page.MenuItemCloseAllButThis += CloseAllButActiveHandler;
            a_page.MenuItemOpenNewWindow += OpenNewWindowHandler;
        }

        /// <summary>
        /// Removes exactly the delegates SetDocumentPageHandlers added; method-group delegates of
        /// the same method and target compare equal, so the -= takes them off.
        /// </summary>
        private void ResetDocumentPageHandlers(guiDocumentPage a_page)
        {
            a_page.MenuItemCloseThis -= CloseActiveWindowHandler;
            a_page.MenuItemCloseAll -= CloseAllWindowsHandler;
            a_page.MenuItemCloseAllButThis -= CloseAllButActiveHandler;
            a_page.MenuItemOpenNewWindow -= OpenNewWindowHandler;
        }

        /// <summary>
        /// Opens the document of an element on its side: the page already showing it, or a new
        /// one when "new window" was asked for. Returns null for elements no document shows.
        /// </summary>
        private guiDocumentWindow OpenElement(object a_element)
        {
            // A find result opens its element, with its position selected where it has one; a
            // block item, the document of the command, structure or table holding it, with the
            // item selected.
            if (a_element is domFindTextInfo)
            {
                // Recursion opens the inner element. The new-window flag is not read before this
                // point, so a pending new-window request applies to the inner element.
                guiDocumentWindow document = OpenElement(((domFindTextInfo)a_element).Element);
                if (document != null && ((domFindTextInfo)a_element).Position != null)
                {
                    document.DocumentSelection = ((domFindTextInfo)a_element).Position;
                }
                return document;
            }
            if (a_element is domBlockItemBase)
            {
                // The parent of the block item's top list is the command, structure or table that
                // holds it, and that element is opened. Its document then selects the item itself.
                guiDocumentWindow document = OpenElement((((domBlockItemBase)a_element).TopParentList as IChild).Parent);
                if (document != null)
                {
                    document.DocumentSelection = a_element;
                }
                return document;
            }
            // Read and reset before any branch below, so even parameters, settings pages and
            // outputs use up a pending new-window request.
            bool bNewWindow = m_openInNewWindowNext;
            m_openInNewWindowNext = false;

            // A parameter is shown in its explorer, a settings page in the settings dialog.
            if (a_element is domParameterBase)
            {
                // Parameters have no document; the editor tab is selected, the parameter explorer
                // shown and its node selected, and null returned so no selection is set.
                m_tabControlPostProcessorOrEditor.SelectedTab = m_tabPageEditor;
                m_editorToolWindowsManager.Show(guiExplorerOfParameters.DefaultId);
                m_explorerOfParameters.SelectNodeByTag(a_element);
                return null;
            }
            if (a_element is eSettings)
            {
                guiSettingsDialog.ShowSettings(this, (eSettings)a_element);
                return null;
            }
            // Outputs ignore the new-window request and always reuse the one output (or debug)
            // view.
            if (a_element is domOutputFileBase)
            {
                return OpenOutputFile((domOutputFileBase)a_element);
            }
            // A script function is shown in the script.
            if (a_element is domFunction)
            {
                // A function has no document of its own; the option file's script is opened
                // instead, and nothing inside it is selected here.
                a_element = m_application.Optfile.Script;
            }

            // Each try returns null unless the element is of that type, so the chain falls through
            // to the first matching type; an element of none of them gives null.
            guiDocumentManager editor = m_editorToolWindowsManager;
            return OpenDocumentForElement<domCommandBase>(editor, a_element, bNewWindow, a_obj => new guiCommandView(a_obj))
                ?? OpenDocumentForElement<domStructure>(editor, a_element, bNewWindow, a_obj => new guiStructureView(a_obj))
                ?? OpenDocumentForElement<domTable>(editor, a_element, bNewWindow, a_obj => new guiTableView(a_obj))
                ?? OpenDocumentForElement<domFormat>(editor, a_element, bNewWindow, a_obj => new guiFormatView(a_obj))
                ?? OpenDocumentForElement<domText>(editor, a_element, bNewWindow, a_obj => new guiTextView(a_obj))
                ?? OpenDocumentForElement<domHelpDocument>(editor, a_element, bNewWindow, a_obj => new guiHelpDocumentView(a_obj))
                ?? OpenDocumentForElement<domScript>(editor, a_element, bNewWindow, a_obj => new guiScriptView(a_obj));
        }

        /// <summary>
        /// Outputs are shown in the one output view (debug outputs in the one debug view).
        /// </summary>
        private guiDocumentWindow OpenOutputFile(domOutputFileBase a_outputFile)
        {
            // Outputs always switch to the post-processor tab, whichever side asked.
            m_tabControlPostProcessorOrEditor.SelectedTab = m_tabPagePostProcessor;
            if (a_outputFile.IsDebug)
            {
                // A page closed by the user disposes its view, so IsDisposed sends control to a
                // new view, registered like any other document.
                if (m_debugOutputView == null || m_debugOutputView.IsDisposed)
                {
                    m_debugOutputView = new guiDebugOutputView();
                    // Only the debug view forwards its open requests, which go back through
                    // OpenElement.
                    m_debugOutputView.OpenDocument += (sender, args) => OpenElement(args.Element);
                    RegisterDocument(m_debugOutputView);
                }
                // The one view is pointed at the new output, so an output shown before is replaced
                // instead of opened beside it.
                m_debugOutputView.OutputFile = a_outputFile;
                return ShowOutputView(m_debugOutputView);
            }
            if (m_outputView == null || m_outputView.IsDisposed)
            {
                m_outputView = new guiOutputView();
                RegisterDocument(m_outputView);
            }
            m_outputView.OutputFile = a_outputFile;
            return ShowOutputView(m_outputView);
        }

        /// <summary>
        /// Activates the page of an output view already open, else shows the view on a page.
        /// </summary>
        private guiDocumentWindow ShowOutputView(guiDocumentWindow a_view)
        {
            // A view not yet among the manager's documents is added on a new page; one already
            // there just has its page activated.
            if (!m_postProcessorToolWindowsManager.Documents.Values.Contains(a_view))
            {
                return m_postProcessorToolWindowsManager.AddDocument(a_view);
            }
            a_view.DockPage.Activate();
            return a_view;
        }

        /// <summary>
        /// Opens the element in the manager with the creator; a new page when asked for, else the
        /// page already showing the element. Null when the element is not an E.
        /// </summary>
        private guiDocumentWindow OpenDocumentForElement<E>(guiDocumentManager a_manager, object a_element, bool a_bNewWindow, DocumentWindowCreator<E> a_creator) where E : class
        {
            // A failed cast returns null, which lets OpenElement's chain try the next type.
            E element = a_element as E;
            if (element == null) return null;

            // The tab of the manager used is selected before opening, so the document shows at
            // once.
            m_tabControlPostProcessorOrEditor.SelectedTab = a_manager == m_editorToolWindowsManager ? m_tabPageEditor : m_tabPagePostProcessor;
            // A new window always creates a view; otherwise the manager's OpenDocument is given a
            // factory for the element, and Create registers any view it makes.
            return a_bNewWindow ? a_manager.AddDocument(Create(element, a_creator)) : a_manager.OpenDocument(element, a_obj => Create(a_obj, a_creator));
        }

        /// <summary>
        /// Every created view passes through RegisterDocument, so it shares the undo manager and
        /// receives notifications.
        /// </summary>
        private guiDocumentWindow Create<E>(E a_element, DocumentWindowCreator<E> a_creator)
        {
            guiDocumentWindow document = a_creator(a_element);
            RegisterDocument(document);
            return document;
        }

        private void RegisterDocument(guiDocumentWindow a_document)
        {
            a_document.Modifier = m_application.ModificationManager;
            m_application.NotificationManager.Register(a_document);
        }
        #endregion

        #region Notifications, title and enabling
        private void InitialiseNotificationHandlers()
        {
            // A new or loaded session and an activated option file both mean another set of files,
            // and both go to OnFilesChanged.
            m_handlers.Add(eContext.Application, eAction.Session, OnFilesChanged);
            m_handlers.Add(eContext.Optfile, eAction.Activate, OnFilesChanged);
            // Renaming or a change of the dirty state of the option file only needs the title
            // rewritten.
            m_handlers.Add(eContext.Optfile, eAction.Rename, a_notification => SetTitleApplication());
            m_handlers.Add(eContext.Optfile, eAction.IsDirty, a_notification => SetTitleApplication());
            // Parameters is an object array whose first entry is the Exception; only its message
            // is shown.
            m_handlers.Add(eContext.ModificationManager, eAction.Exception, a_notification =>
                ShowError((((object[])a_notification.Parameters)[0] as Exception).Message));
            // Processing reports from its own thread: step and number of steps.
            m_handlers.Add(eContext.Processor, eAction.Progress, a_notification =>
            {
                // Progress notifications arrive on the processor's thread, so BeginInvoke queues
                // the status update on the UI thread. The two values are unboxed as int there.
                object[] parameters = (object[])a_notification.Parameters;
                BeginInvoke(new MethodInvoker(() => m_statusControl.OnProcessingProgress((int)parameters[0], (int)parameters[1])));
            });
            // Completion is marshalled to the UI thread the same way.
            m_handlers.Add(eContext.Processor, eAction.Completed, a_notification =>
                BeginInvoke(new MethodInvoker(m_statusControl.OnProcessingComplete)));
        }

        /// <summary>
        /// Another session or option file is loaded: documents of the old one are closed, the new
        /// files are watched.
        /// </summary>
        private void OnFilesChanged(INotification a_notification)
        {
            // Skipped during construction; afterwards both sides' documents, the followed document
            // and the history are dropped, since they belong to the old files.
            if (m_isGuiInitialised)
            {
                m_editorToolWindowsManager.Clear();
                m_postProcessorToolWindowsManager.Clear();
                m_documentController.Clear();
                m_navigationManager.Clear();
            }
            // Watching, enabling and title run on every call, construction included, so the first
            // session is watched at once.
            m_fileSystemWatcher.Watch();
            UpdateCommandsEnabling();
            SetTitleApplication();
        }

        private void m_controllerOptionFile_OnStatusChanged(object sender, EventArgs e)
        {
            UpdateCommandsEnabling();
            SetTitleApplication();
        }

        /// <summary>
        /// Program name, then the option file ("*" when it has unsaved changes) and the session.
        /// </summary>
        private void SetTitleApplication()
        {
            // Guards against calls before the application or its session exist, for example from
            // the controllers' status events.
            if (m_application == null || m_application.Session == null) return;

            domOptfile optfile = m_application.Session.OptfileMain;
            // A file never saved shows its name, a saved one its full path; no option file gives
            // an empty text.
            string sOptfile = optfile == null ? string.Empty : (optfile.File == null ? optfile.Name : optfile.File.FullName);
            string sSession = m_application.Session.File == null ? m_application.Session.Name : m_application.Session.File.FullName;
            // Option file D:\jobs\mill.pmopt with unsaved changes and an unsaved, unchanged
            // session "Session1" give "<program title> - [D:\jobs\mill.pmopt*] - [Session1]".
            Text = string.Format("{0} - [{1}{2}] - [{3}{4}]", domApplicationVersion.BuildTitle(null),
                sOptfile, optfile != null && optfile.IsDirty ? "*" : string.Empty,
                sSession, m_controllerSession != null && m_controllerSession.IsChanged ? "*" : string.Empty);
        }

        private void UpdateCommandsEnabling()
        {
            // Called from event handlers that can fire before the application exists.
            if (m_application == null) return;

            // AtStart means nothing to undo, AtEnd nothing to redo; menu item and toolbar button
            // are set together.
            m_toolItemUndo.Enabled = m_menuItemUndo.Enabled = !m_application.ModificationManager.AtStart;
            m_toolItemRedo.Enabled = m_menuItemRedo.Enabled = !m_application.ModificationManager.AtEnd;
            m_menuItemMergeProbingOptionFile.Enabled = !isProbingSupportOffUnderPreviewMode();
            // Processing is allowed as soon as the session has any CLDATA file; a null session
            // counts as none.
            bool bHasCldata = m_application.Session != null && m_application.Session.CldataFiles.Count > 0;
            m_toolItemProcessAll.Enabled = m_menuItemProcessAll.Enabled = bHasCldata;
            // Process (as debug) runs the CLDATA files selected in the session explorer.
            m_toolItemProcess.Enabled = m_menuItemProcess.Enabled = m_menuItemProcessAsDebug.Enabled = bHasCldata;
            // Find and find-next follow whether the search controller can search in the active
            // document.
            m_menuItemFind.Enabled = m_menuItemFindNext.Enabled = m_searchToolbarController.CanSearch;
            UpdateNavigationButtons();
        }

        private void UpdateNavigationButtons()
        {
            m_toolItemBackward.Enabled = m_menuItemBackward.Enabled = m_navigationManager.CanBack;
            m_toolItemForward.Enabled = m_menuItemForward.Enabled = m_navigationManager.CanForward;
        }

        private void ShowError(string a_sMessage)
        {
            // The product name serves as the caption of every error box.
            MessageBox.Show(this, a_sMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        #region Overrides
        protected override void OnShown(EventArgs e)
        {
            // Base first, so Shown subscribers run before the command-line files are opened.
            base.OnShown(e);
            if (m_bShownFired) return;
            m_bShownFired = true;

            // Files given on the command line: sessions, session folders, option files, CLDATA.
            List<string> cldataFiles = new List<string>();
            // Each argument is sorted: an existing folder opens as a session folder, .pmp as a
            // session, .pmopt or .pmoptz as an option file, anything else as CLDATA. For "job.PMP
            // part.nc" the session opens, then part.nc is added.
            foreach (string sArgument in uCommandLineParser.Inst.Arguments)
            {
                // The extension is lowered, so ".PMP" matches; no extension gives an empty string,
                // which counts as CLDATA. The folder test comes first, so a folder named like a
                // session file opens as a folder.
                string sExtension = Path.GetExtension(sArgument).ToLowerInvariant();
                if (Directory.Exists(sArgument))
                {
                    SessionOpenFolder(sArgument);
                }
                else if (sExtension == ".pmp")
                {
                    SessionOpen(sArgument);
                }
                else if (sExtension == ".pmopt" || sExtension == ".pmoptz")
                {
                    OptionFileOpen(sArgument);
                }
                else
                {
                    cldataFiles.Add(sArgument);
                }
            }
            if (cldataFiles.Count > 0)
            {
                // All CLDATA arguments go in one CldataAdd call after the loop, so they land in
                // the session opened by an earlier argument whatever their order.
                CldataAdd(cldataFiles);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Once confirmed, by WndProc or an earlier close, no second prompt; a cancel keeps the
            // form open and leaves m_bClosing false, so the next close asks again.
            if (!m_bClosing && !ConfirmCloseFiles())
            {
                e.Cancel = true;
                return;
            }
            m_bClosing = true;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Order at close: stop watching files, end the process controller, then write both
            // layouts to the settings files.
            m_fileSystemWatcher.Stop();
            m_application.TerminateProcessController();
            SaveLayout(m_editorToolWindowsManager, guiSettings.EditorLayoutFile);
            SaveLayout(m_postProcessorToolWindowsManager, guiSettings.PostProcessorLayoutFile);
            base.OnFormClosed(e);
        }

        protected override void WndProc(ref Message m)
        {
            // Log off or shut down: the same save prompt as on closing; a cancel refuses to end.
            if (m.Msg == WM_QUERYENDSESSION)
            {
                if (!m_bClosing && !ConfirmCloseFiles())
                {
                    // Zero is the refusing reply; returning before base.WndProc keeps the default
                    // handling from answering otherwise.
                    m.Result = IntPtr.Zero;
                    return;
                }
                // Marks the prompt as answered, so the FormClosing that follows a permitted end
                // does not ask again.
                m_bClosing = true;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Asks to save the option file and the session when they have unsaved changes; false
        /// when the user cancels.
        /// </summary>
        private bool ConfirmCloseFiles()
        {
            // The && stops at the option file: if that prompt or its save dialog is cancelled, the
            // session is not asked about.
            return ConfirmCloseOptionFile() && ConfirmCloseSession();
        }

        private bool ConfirmCloseOptionFile()
        {
            domOptfile optfile = m_application.Session.OptfileMain;
            // No option file, or one without unsaved changes, closes without a prompt.
            if (optfile == null || !optfile.IsDirty) return true;

            switch (MessageBox.Show(this, optfile.File == null ? optfile.Name : optfile.File.FullName, Strings.sSaveOptionFile,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    // Yes saves; a Save As dialog cancelled by the user makes this false and so
                    // aborts the close.
                    return OptionFileSave();
                case DialogResult.No:
                    return true;
                // Cancel, and any other result, keeps the files open.
                default:
                    return false;
            }
        }

        private bool ConfirmCloseSession()
        {
            // Asked only when the session controller reports changes; Yes goes through
            // SessionSave, which may end in a cancelled Save As.
            if (!m_controllerSession.IsChanged) return true;

            switch (MessageBox.Show(this, m_application.Session.File == null ? m_application.Session.Name : m_application.Session.File.FullName,
                Strings.sSaveSession, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    return SessionSave();
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region INotificationListner, IModificationObject, INavigationClient
        public domNotificationHandlerList Handlers
        {
            get { return m_handlers; }
        }

        public IModificationManager Modifier
        {
            // Always the application's manager; the setter ignores any value it is given.
            get { return m_application.ModificationManager; }
            set { }
        }

        public guiLocation CurrentLocation
        {
            // The selected side's active document, which may be null when no document is open.
            get { return new guiLocation(ActiveManager.ActiveDocument); }
        }

        /// <summary>
        /// Goes to the location: its side, its tool page or document, its selection.
        /// </summary>
        public void Navigate(guiLocation a_location)
        {
            // The side is chosen first, so ActiveManager below is the manager of that side.
            m_tabControlPostProcessorOrEditor.SelectedTab = a_location.Tab == guiLocation.eTab.PostProcessor ? m_tabPagePostProcessor : m_tabPageEditor;
            if (a_location.PageType == guiLocation.ePageType.Tool)
            {
                // Tool pages are found by their id on that side's manager.
                ActiveManager.Show(a_location.PageId);
            }
            else if (a_location.Document != null)
            {
                // Documents are reopened through OpenElement, so a pending new-window request is
                // used up here too; the saved selection is restored when there was one.
                guiDocumentWindow document = OpenElement(a_location.Document);
                if (document != null && a_location.Selection != null)
                {
                    document.DocumentSelection = a_location.Selection;
                }
            }
        }
        #endregion

        #region Side switching (tabs, menus)
        /// <summary>
        /// Merges the side menu of the selected tab into the main menu.
        /// </summary>
        private void MergeSideMenu()
        {
            // The merged strip is named: Mono's RevertMerge(target) throws when nothing is merged.
            if (m_mergedMenu != null)
            {
                // Undoes the previous side's merge before merging the other, so the two side menus
                // are never merged at once.
                ToolStripManager.RevertMerge(m_mainMenu, m_mergedMenu);
            }
            m_mergedMenu = IsEditorSelected ? m_menuEditor : m_menuPostProcessor;
            ToolStripManager.Merge(m_mergedMenu, m_mainMenu);
        }

        private void m_tabControlPostProcessorOrEditor_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // The leaving side's documents are no longer the ones the controllers follow.
            m_documentController.Clear();
        }

        private void m_tabControlPostProcessorOrEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // m_application is still null while InitializeComponent runs in the constructor, and
            // tab events raised then are ignored.
            if (m_application == null) return;
            MergeSideMenu();
            // After the menu swap the controllers follow the active document of the side just
            // selected.
            m_documentController.Update(ActiveManager.ActiveDocument);
            UpdateCommandsEnabling();
        }

        private void SwitchToPostProcessorHandler(object sender, EventArgs e)
        {
            m_tabControlPostProcessorOrEditor.SelectedTab = m_tabPagePostProcessor;
        }

        private void SwitchToEditorHandler(object sender, EventArgs e)
        {
            m_tabControlPostProcessorOrEditor.SelectedTab = m_tabPageEditor;
        }
        #endregion

        #region View menu
        private void SwitchToolWindowVisibilityHandler(object sender, EventArgs e)
        {
            // The item's Tag is the tool window id; an id on neither side does nothing.
            string sId = (sender as ToolStripItem).Tag as string;
            guiDocumentManager manager = GetManagerOfToolWindow(sId);
            if (manager == null) return;
            // Toggle hides a shown window and shows a hidden one; Show in the handler below only
            // ever shows.
            manager.Toggle(sId);
        }

        private void ShowToolWindowHandler(object sender, EventArgs e)
        {
            string sId = (sender as ToolStripItem).Tag as string;
            guiDocumentManager manager = GetManagerOfToolWindow(sId);
            if (manager == null) return;
            manager.Show(sId);
        }

        private void m_menuItemView_DropDownOpening(object sender, EventArgs e)
        {
            // Windows not made in this build have no item to switch.
            foreach (ToolStripMenuItem item in ToolWindowMenuItems)
            {
                // Each item is re-checked at every opening, so Checked always matches the window's
                // visibility at that moment.
                guiDocumentManager manager = GetManagerOfToolWindow(item.Tag as string);
                item.Enabled = manager != null;
                item.Checked = manager != null && manager.IsVisible(item.Tag as string);
            }
        }
        #endregion

        #region Window menu
        private void OpenNewWindowHandler(object sender, EventArgs e)
        {
            // An empty page; the next document opened goes there.
            ActiveManager.AddDocument(null);
        }

        private void OpenSplitTextWindowHandler(object sender, EventArgs e)
        {
            // A second view of the active document, on its own page.
            guiDocumentWindow document = ActiveManager.ActiveDocument;
            // Nothing to split without an active document.
            if (document == null) return;
            m_openInNewWindowNext = true;
            // The raised flag makes OpenElement add a fresh page with a second view of the same
            // element instead of activating the existing page.
            OpenElement(document.Document);
        }

        private void CloseActiveWindowHandler(object sender, EventArgs e)
        {
            ActiveManager.CloseActiveDocumentPage();
        }

        private void CloseAllWindowsHandler(object sender, EventArgs e)
        {
            // With every page gone the controllers no longer follow any document.
            ActiveManager.Clear();
            m_documentController.Clear();
        }

        private void CloseAllButActiveHandler(object sender, EventArgs e)
        {
            // The active page is passed as the one to keep.
            ActiveManager.CloseAllDocumentPages(ActiveManager.ActiveDocumentPage);
        }

        private void ResetLayoutHandler(object sender, EventArgs e)
        {
            ActiveManager.ResetLayout();
        }

        private void m_menuItemWindow_DropDownOpening(object sender, EventArgs e)
        {
            // Closing needs a page, and splitting needs a document in it; a page can be empty
            // after OpenNewWindowHandler.
            bool bHasPage = ActiveManager.ActiveDocumentPage != null;
            m_menuItemSplit.Enabled = ActiveManager.ActiveDocument != null;
            m_menuItemCloseActiveWindow.Enabled = bHasPage;
            m_menuItemCloseAllWindows.Enabled = bHasPage;
            m_menuItemCloseAllButActiveWindow.Enabled = bHasPage;
        }
        #endregion

        #region Edit menu: undo, redo, find
        private void UndoHandler(object sender, EventArgs e)
        {
            m_application.ModificationManager.Undo();
            // Undo can lead back to the saved state.
            if (m_application.Session.OptfileMain != null)
            {
                // The option-file controller tells whether the state after undo differs from the
                // saved one, and the dirty flag, and with it the title's "*", follows.
                m_application.Session.OptfileMain.IsDirty = m_controllerOptionFile.IsChangedOnUndo();
            }
            UpdateCommandsEnabling();
        }

        private void RedoHandler(object sender, EventArgs e)
        {
            m_application.ModificationManager.Redo();
            if (m_application.Session.OptfileMain != null)
            {
                // After redo the dirty flag is recomputed with the same controller call as after
                // undo.
                m_application.Session.OptfileMain.IsDirty = m_controllerOptionFile.IsChangedOnUndo();
            }
            UpdateCommandsEnabling();
        }

        private void m_toolStripButtonUndo_DropDownOpening(object sender, EventArgs e)
        {
            // Rebuilt at each opening from the manager's undo sequence; each item shows a
            // command's Id.
            m_toolItemUndo.DropDownItems.Clear();
            foreach (IModificationCommand mc in m_application.ModificationManager.UndoSequence)
            {
                m_toolItemUndo.DropDownItems.Add(mc.Id);
            }
        }

        private void m_toolStripButtonRedo_DropDownOpening(object sender, EventArgs e)
        {
            m_toolItemRedo.DropDownItems.Clear();
            foreach (IModificationCommand mc in m_application.ModificationManager.RedoSequence)
            {
                m_toolItemRedo.DropDownItems.Add(mc.Id);
            }
        }

        private void toolStripButtonUndoRedo_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The n-th item of the list undoes (redoes) n+1 steps.
            ToolStripSplitButton button = sender as ToolStripSplitButton;
            // Each PerformButtonClick raises the button's click as if pressed; clicking the third
            // item (index 2) runs three clicks, so three steps.
            int nIndex = button.DropDownItems.IndexOf(e.ClickedItem);
            for (int i = 0; i <= nIndex; i++)
            {
                button.PerformButtonClick();
            }
        }

        private void m_menuItemEditEditor_DropDownOpening(object sender, EventArgs e)
        {
            // Re-evaluated on opening the Edit menu, in case the undo state changed without an
            // enabling pass.
            m_menuItemUndo.Enabled = !m_application.ModificationManager.AtStart;
            m_menuItemRedo.Enabled = !m_application.ModificationManager.AtEnd;
        }

        private void InitialiseSearchToolBar()
        {
            m_searchToolBar = new uicSearchToolBar();
            // Hidden until Find shows it. Closing it tells the controller it is no longer shown
            // and updates the controllers so they reflect that.
            m_searchToolBar.Visible = false;
            m_searchToolBar.Closed += (sender, args) =>
            {
                m_searchToolbarController.Shown = false;
                m_documentController.Update();
            };
            // Starting a search from the toolbar is the same as find-next, and cancelling stops
            // the search in the selected side's manager.
            m_searchToolBar.StartSearch += FindNextHandler;
            m_searchToolBar.CancelSearch += (sender, args) => ActiveManager.CancelSearch();
        }

        /// <summary>
        /// Find in the active document: shows the search toolbar on its page.
        /// </summary>
        private void FindHandler(object sender, EventArgs e)
        {
            // The controller is marked shown before Update, so the update places the toolbar on
            // the active page; focus then goes to its text.
            m_searchToolbarController.Shown = true;
            m_documentController.Update();
            m_searchToolBar.Focus();
        }

        /// <summary>
        /// Finds the next match of the toolbar's text; with no text, shows the toolbar.
        /// </summary>
        private void FindNextHandler(object sender, EventArgs e)
        {
            // With no text to look for, find-next opens the toolbar instead.
            if (string.IsNullOrEmpty(m_searchToolBar.Text))
            {
                FindHandler(sender, e);
                return;
            }
            ActiveManager.Find(m_searchToolBar.Text, m_searchToolBar.SearchSettings);
        }

        /// <summary>
        /// Find everywhere: the find dialog, results in the find results window.
        /// </summary>
        private void m_menuItemFind_Click(object sender, EventArgs e)
        {
            // The dialog is a shared instance, so the callback is replaced at each opening; it
            // captures the document active when the menu was used.
            guiFindDialog dialog = guiFindDialog.Instance;
            guiDocumentWindow document = ActiveManager.ActiveDocument;
            dialog.AllowSearchInCurrentDocument = document != null;
            dialog.OnFindAction = (a_sText, a_findFor, a_lookIn, a_settings) =>
            {
                // Only "current document" with a document open searches that document; every other
                // choice searches the option file.
                object source = a_lookIn == eLookIn.CurrentDocument && document != null ? document.Document : m_application.Optfile;
                // Results go to the find results window, which is then shown on the editor side.
                m_findResultsWindow.SetSearchResult(domTextFinder.Instance.Find(a_sText, a_settings, GetFindSources(a_findFor, source)));
                m_editorToolWindowsManager.Show(guiFindResultsWindow.DefaultId);
            };
            dialog.ShowDialog(this);
        }

        /// <summary>
        /// What to search: the whole source for text, else the option file's elements of the kind.
        /// </summary>
        private IEnumerable<object> GetFindSources(eFindFor a_findFor, object a_source)
        {
            domOptfile optfile = m_application.Optfile;
            // A single document is searched as a whole and the kind is ignored.
            if (a_source != optfile) return new object[] { a_source };
            switch (a_findFor)
            {
                // Command gives every command of the option file; ScriptFunction gives only its
                // script, and any kind not listed the option file itself.
                case eFindFor.Command: return optfile.Commands.Values.Cast<object>();
                case eFindFor.Parameter: return optfile.Parameters.Values.Cast<object>();
                case eFindFor.Structure: return optfile.Structures.Values.Cast<object>();
                case eFindFor.Table: return optfile.Tables.Values.Cast<object>();
                case eFindFor.Format: return optfile.Formats.Values.Cast<object>();
                case eFindFor.NestedText: return optfile.Texts.Values.Cast<object>();
                case eFindFor.ScriptFunction: return new object[] { optfile.Script };
                default: return new object[] { optfile };
            }
        }

        /// <summary>
        /// Replace: the replace dialog over the option file; what "replace all" changed is listed
        /// in the find results window.
        /// </summary>
        private void m_menuItemReplace_Click(object sender, EventArgs e)
        {
            // Made once; later uses keep the dialog and its handler and only refresh its item
            // lists before showing it.
            if (m_replaceDialog == null)
            {
                m_replaceDialog = new guiReplaceDialog();
                m_replaceDialog.OnReplaceAllDone += (a_sender, a_args) =>
                {
                    m_findResultsWindow.SetSearchResult(a_args.Element);
                    m_editorToolWindowsManager.Show(guiFindResultsWindow.DefaultId);
                };
            }
            m_replaceDialog.InitialiseItemComboboxes();
            m_replaceDialog.ShowDialog(this);
        }

        private void BackwardHandler(object sender, EventArgs e)
        {
            m_navigationManager.Back();
        }

        private void ForwardHandler(object sender, EventArgs e)
        {
            m_navigationManager.Forward();
        }
        #endregion

        #region File menu: option file
        private void OptionFileNewHandler(object sender, EventArgs e)
        {
            // Asks to save only the option file, not the session, before replacing it.
            if (!ConfirmCloseOptionFile()) return;
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.OptfileNew);
        }

        private void OptionFileOpenHandler(object sender, EventArgs e)
        {
            if (!ConfirmCloseOptionFile()) return;
            m_openOptionFileDialog.InitialDirectory = guiSettings.LastOptfileFolder;
            // A cancelled dialog leaves the current option file in place.
            if (m_openOptionFileDialog.ShowDialog(this) != DialogResult.OK) return;
            OptionFileOpen(m_openOptionFileDialog.FileName);
        }

        private void OptionFileOpen(string a_sPath)
        {
            // Folder and recent list are updated after the load command returns.
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.OptfileLoad, a_sPath);
            guiSettings.LastOptfileFolder = Path.GetDirectoryName(a_sPath);
            guiSettings.AddRecent("RecentOptfiles", a_sPath);
        }

        private void OptionFileSaveHandler(object sender, EventArgs e)
        {
            OptionFileSave();
        }

        private void OptionFileSaveAsHandler(object sender, EventArgs e)
        {
            OptionFileSaveAs();
        }

        /// <summary>
        /// Saves to the option file's own file, or asks for one when it has none; false when the
        /// user cancels.
        /// </summary>
        private bool OptionFileSave()
        {
            domOptfile optfile = m_application.Session.OptfileMain;
            // With no file yet, the result of Save As is returned, so a cancelled dialog reports
            // false to the close prompts.
            if (optfile.File == null) return OptionFileSaveAs();
            SaveOptionFile(optfile.File.FullName);
            return true;
        }

        private bool OptionFileSaveAs()
        {
            domOptfile optfile = m_application.Session.OptfileMain;
            // Starts in the folder of the file itself, or the last used folder for one never
            // saved, and proposes the option file's name.
            m_saveOptionFileDialog.InitialDirectory = optfile.File == null ? guiSettings.LastOptfileFolder : optfile.File.DirectoryName;
            m_saveOptionFileDialog.FileName = optfile.Name;
            if (m_saveOptionFileDialog.ShowDialog(this) != DialogResult.OK) return false;
            SaveOptionFile(m_saveOptionFileDialog.FileName);
            return true;
        }

        private void SaveOptionFile(string a_sPath)
        {
            domOptfile optfile = m_application.Session.OptfileMain;
            // The command gets the path and the option file; afterwards File, when set, is where
            // it was saved, and the folder and recent list are taken from it.
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.OptfileSave, a_sPath, optfile);
            if (optfile.File != null)
            {
                guiSettings.LastOptfileFolder = optfile.File.DirectoryName;
                guiSettings.AddRecent("RecentOptfiles", optfile.File.FullName);
            }
            // The watcher is restarted so it follows the file just written.
            m_fileSystemWatcher.Watch();
        }

        /// <summary>
        /// Imports a DuctPost option file, or a plain text one (by the filter chosen or a .txt
        /// extension).
        /// </summary>
        private void OptfileImportHandler(object sender, EventArgs e)
        {
            if (!ConfirmCloseOptionFile()) return;
            m_importOptionFileDialog.InitialDirectory = guiSettings.LastOptfileFolder;
            if (m_importOptionFileDialog.ShowDialog(this) != DialogResult.OK) return;

            string sPath = m_importOptionFileDialog.FileName;
            // FilterIndex counts from 1, so 2 is the second filter of the dialog; any .txt path,
            // in any case, is also read as plain text.
            if (m_importOptionFileDialog.FilterIndex == 2 || string.Equals(Path.GetExtension(sPath), ".txt", StringComparison.OrdinalIgnoreCase))
            {
                domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.OptfileImportPlainText, sPath);
                // The text it came from is shown, so the lines the importer reports can be looked up.
                OpenDocumentForElement<domOptfile>(m_postProcessorToolWindowsManager, m_application.Optfile, false,
                    a_optfile => new guiPTOptfileView(a_optfile, File.ReadAllText(sPath)));
            }
            else
            {
                // Second parameter: preview mode (none in this build).
                domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.OptfileImport, sPath, false);
            }
            // Recorded for either import kind; imports are not added to the recent list.
            guiSettings.LastOptfileFolder = Path.GetDirectoryName(sPath);
        }

        /// <summary>
        /// Exports the option file with the writer of the filter chosen.
        /// </summary>
        private void OptfileExportHandler(object sender, EventArgs e)
        {
            // One filter per export writer, in the writers' order (the index the export takes).
            List<string> filters = new List<string>();
            foreach (IOptfileWriter writer in domOptfileExportWriterList.AllInstances)
            {
                // Plain text writers get the .txt filter; every other writer is named by its
                // StringVersion with the .pmoptz pattern.
                filters.Add(writer is domPlainTextVisitor ? "Plain Text Files (*.txt)|*.txt" : writer.StringVersion + " (*.pmoptz)|*.pmoptz");
            }
            m_exportOptionFileDialog.Filter = string.Join("|", filters);
            m_exportOptionFileDialog.InitialDirectory = guiSettings.LastOptfileFolder;
            if (m_exportOptionFileDialog.ShowDialog(this) != DialogResult.OK) return;
            // FilterIndex counts from 1, the writer list from 0: three writers and the third
            // filter chosen give index 2.
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.OptfileExport,
                m_exportOptionFileDialog.FileName, m_application.Optfile, m_exportOptionFileDialog.FilterIndex - 1);
        }

        private void ProbingOptionFileMergeHandler(object sender, EventArgs e)
        {
            // Checked again here because the menu item's enabling is set only by
            // UpdateCommandsEnabling.
            if (isProbingSupportOffUnderPreviewMode()) return;
            m_mergeProbingOptionFileDialog.InitialDirectory = guiSettings.LastOptfileFolder;
            if (m_mergeProbingOptionFileDialog.ShowDialog(this) != DialogResult.OK) return;
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.ProbingOptfileMerge,
                m_mergeProbingOptionFileDialog.FileName);
        }

        /// <summary>
        /// Each of these three handlers opens the settings dialog at its own page.
        /// </summary>
        private void OptfileSettingsPropertiesHandler(object sender, EventArgs e)
        {
            guiSettingsDialog.ShowSettings(this, eSettings.ProgramGeneral);
        }

        private void OptfileInfoHandler(object sender, EventArgs e)
        {
            guiSettingsDialog.ShowSettings(this, eSettings.InfoGeneral);
        }

        private void PostProcessorPropertiesHandler(object sender, EventArgs e)
        {
            guiSettingsDialog.ShowSettings(this, eSettings.PostprocessorGeneral);
        }
        #endregion

        #region File menu: session, CLDATA, recent files
        private void SessionNewHandler(object sender, EventArgs e)
        {
            // New session asks about both files, unlike SessionNew itself, which the constructor
            // calls with nothing to save yet.
            if (!ConfirmCloseFiles()) return;
            SessionNew();
        }

        private void SessionNew()
        {
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.SessionNew);
        }

        private void SessionOpenHandler(object sender, EventArgs e)
        {
            if (!ConfirmCloseFiles()) return;
            m_openSessionFileDialog.InitialDirectory = guiSettings.LastSessionFolder;
            if (m_openSessionFileDialog.ShowDialog(this) != DialogResult.OK) return;
            SessionOpen(m_openSessionFileDialog.FileName);
        }

        private void SessionOpen(string a_sPath)
        {
            // The session path becomes the last folder's source and heads the recent sessions
            // list.
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.SessionLoad, a_sPath);
            guiSettings.LastSessionFolder = Path.GetDirectoryName(a_sPath);
            guiSettings.AddRecent("RecentSessions", a_sPath);
        }

        private void SessionOpenFolderHandler(object sender, EventArgs e)
        {
            if (!ConfirmCloseFiles()) return;
            m_selectFolderDialog.SelectedPath = guiSettings.LastSessionFolder;
            if (m_selectFolderDialog.ShowDialog(this) != DialogResult.OK) return;
            SessionOpenFolder(m_selectFolderDialog.SelectedPath);
        }

        /// <summary>
        /// A folder is stored as the last folder itself and in the same recent list as session
        /// files; RecentSessionHandler tells them apart when reopening.
        /// </summary>
        private void SessionOpenFolder(string a_sFolder)
        {
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.SessionLoadFolder, a_sFolder);
            guiSettings.LastSessionFolder = a_sFolder;
            guiSettings.AddRecent("RecentSessions", a_sFolder);
        }

        private void SessionSaveHandler(object sender, EventArgs e)
        {
            SessionSave();
        }

        /// <summary>
        /// Saves to the session's own file, or asks for one when it has none; false when the user
        /// cancels.
        /// </summary>
        private bool SessionSave()
        {
            // Without a file of its own the session goes through Save As, whose result, false when
            // cancelled, is passed on.
            if (m_application.Session.File == null) return SessionSaveAs();
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.SessionSave);
            // Re-watching follows the save.
            m_fileSystemWatcher.Watch();
            return true;
        }

        private void SessionSaveAsHandler(object sender, EventArgs e)
        {
            SessionSaveAs();
        }

        private bool SessionSaveAs()
        {
            m_saveSessionFileDialog.InitialDirectory = guiSettings.LastSessionFolder;
            m_saveSessionFileDialog.FileName = m_application.Session.Name;
            if (m_saveSessionFileDialog.ShowDialog(this) != DialogResult.OK) return false;
            // Save As writes the session alone.
            SaveSession(m_saveSessionFileDialog.FileName, eSessionType.eSessionOnly);
            return true;
        }

        private void SessionSaveFolderHandler(object sender, EventArgs e)
        {
            m_saveSessionFolderDialog.InitialDirectory = guiSettings.LastSessionFolder;
            m_saveSessionFolderDialog.FileName = m_application.Session.Name;
            if (m_saveSessionFolderDialog.ShowDialog(this) != DialogResult.OK) return;
            // The save dialog is used only to pick a path; the session is written together with
            // its files.
            SaveSession(m_saveSessionFolderDialog.FileName, eSessionType.eSessionAndFiles);
        }

        private void SaveSession(string a_sPath, eSessionType a_type)
        {
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.SessionSave, a_sPath, a_type);
            // For a session with its files the chosen path is itself the folder; for a session
            // alone its directory is kept.
            guiSettings.LastSessionFolder = a_type == eSessionType.eSessionAndFiles ? a_sPath : Path.GetDirectoryName(a_sPath);
            guiSettings.AddRecent("RecentSessions", a_sPath);
            m_fileSystemWatcher.Watch();
            SetTitleApplication();
        }

        private void SessionPropertiesHandler(object sender, EventArgs e)
        {
            // The dialog gets the session and the modification manager, and is disposed on leaving
            // the using block.
            using (guiSessionPropertiesDialog dialog = new guiSessionPropertiesDialog(m_application.Session, m_application.ModificationManager))
            {
                dialog.ShowDialog(this);
            }
        }

        private void CldataAddHandler(object sender, EventArgs e)
        {
            if (m_openCldataFileDialog.ShowDialog(this) != DialogResult.OK) return;
            // FileNames holds every file selected in the dialog.
            CldataAdd(m_openCldataFileDialog.FileNames);
        }

        private void CldataAdd(IList<string> a_files)
        {
            // The paths as a list, then the root folder (none: no folders are made).
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.CldataAdd,
                new List<string>(a_files), string.Empty);
            // Each added file goes to the recent CLDATA list.
            foreach (string sFile in a_files)
            {
                guiSettings.AddRecent("RecentCldataFiles", sFile);
            }
            // The session explorer is reloaded so the new files can be selected, and Process All
            // depends on their count.
            m_explorerOfSession.Reload();
            UpdateCommandsEnabling();
        }

        private void CldataAddFolderHandler(object sender, EventArgs e)
        {
            if (m_selectFolderDialog.ShowDialog(this) != DialogResult.OK) return;
            // A folder is handed to the domain as a path; what it adds is shown after the reload.
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.CldataAddFolder,
                m_selectFolderDialog.SelectedPath);
            m_explorerOfSession.Reload();
            UpdateCommandsEnabling();
        }

        private void CldataProcessSelectedHandler(object sender, EventArgs e)
        {
            // The explorer's selection is copied to a list and passed with the command.
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.ApplicationProcess,
                m_explorerOfSession.SelectedCldataFiles.ToList());
        }

        private void CldataProcessAllHandler(object sender, EventArgs e)
        {
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.ApplicationProcessAll);
        }

        private void CldataProcessAsDebugSelectedHandler(object sender, EventArgs e)
        {
            domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.ApplicationProcessAsDebug,
                m_explorerOfSession.SelectedCldataFiles.ToList());
        }

        /// <summary>
        /// Fills the recent option file, session and CLDATA menus with the files that still exist.
        /// </summary>
        private void m_menuItemFile_DropDownOpening(object sender, EventArgs e)
        {
            // The editor's and the post-processor's recent menus both list the recent option
            // files, each with the same handler.
            AddRecentMenuItems(m_menuItemRecentEditor, guiSettings.RecentOptfiles, RecentOptionFileHandler);
            AddRecentMenuItems(m_menuItemRecentOptionFile, guiSettings.RecentOptfiles, RecentOptionFileHandler);
            AddRecentMenuItems(m_menuItemRecentSession, guiSettings.RecentSessions, RecentSessionHandler);
            AddRecentMenuItems(m_menuItemRecentCLDATAFile, guiSettings.RecentCldataFiles, RecentCldataFileHandler);
        }

        private void AddRecentMenuItems(ToolStripMenuItem a_menu, IEnumerable<string> a_files, EventHandler a_clickHandler)
        {
            // Rebuilt at each opening. Paths that no longer exist as file or folder are left out,
            // and a menu left empty is disabled.
            a_menu.DropDownItems.Clear();
            foreach (string sFile in a_files)
            {
                if (File.Exists(sFile) || Directory.Exists(sFile))
                {
                    // The item text is the full path, which the click handlers read back.
                    ToolStripMenuItem item = new ToolStripMenuItem(sFile);
                    item.Click += a_clickHandler;
                    a_menu.DropDownItems.Add(item);
                }
            }
            a_menu.Enabled = a_menu.DropDownItems.Count > 0;
        }

        private void RecentOptionFileHandler(object sender, EventArgs e)
        {
            // Like opening an option file, only the option file is offered for saving.
            if (!ConfirmCloseOptionFile()) return;
            OptionFileOpen((sender as ToolStripItem).Text);
        }

        private void RecentSessionHandler(object sender, EventArgs e)
        {
            if (!ConfirmCloseFiles()) return;
            string sPath = (sender as ToolStripItem).Text;
            // A path that is now a folder reopens as a session folder, else as a session file.
            if (Directory.Exists(sPath))
            {
                SessionOpenFolder(sPath);
            }
            else
            {
                SessionOpen(sPath);
            }
        }

        private void RecentCldataFileHandler(object sender, EventArgs e)
        {
            // Adds the one file to the current session without any prompt.
            CldataAdd(new string[] { (sender as ToolStripItem).Text });
        }
        #endregion

        #region Tools menu
        private void OptionFileReportHandler(object sender, EventArgs e)
        {
            using (guiOptionFileReportDialog dialog = new guiOptionFileReportDialog())
            {
                dialog.ShowDialog(this);
            }
        }

        private void IntegrityChecksHandler(object sender, EventArgs e)
        {
            using (guiIntegrityChecksDialog dialog = new guiIntegrityChecksDialog())
            {
                // Only OK runs the checks; the integrity list is shown on the editor side and gets
                // the dialog's contents while the dialog is still undisposed.
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                m_tabControlPostProcessorOrEditor.SelectedTab = m_tabPageEditor;
                m_editorToolWindowsManager.Show(m_integrityListWindow.Id);
                m_integrityListWindow.RunIntegrityChecks(dialog.GetContents());
            }
        }
        #endregion

        #region Help menu
        /// <summary>
        /// Command numbers of the HTML Help API.
        /// </summary>
        private const int HH_DISPLAY_TOPIC = 0x0000;
        private const int HH_DISPLAY_TOC = 0x0001;

        /// <summary>
        /// The help file beside the program.
        /// </summary>
        private static string HelpFile
        {
            // The program's name with ".chm", in the program's own directory.
            get { return Path.Combine(domApplication.ApplicationDirectory, domApplicationVersion.Name + ".chm"); }
        }

        /// <summary>
        /// Shows the help file (at a topic, or its contents); where the help file or the HTML Help
        /// control is missing (as under Mono) the user is told so.
        /// </summary>
        private void ShowHelp(string a_sTopic)
        {
            try
            {
                if (!File.Exists(HelpFile))
                {
                    // A missing file becomes a FileNotFoundException, so the catch below reports
                    // it the same way as a missing HTML Help control.
                    throw new FileNotFoundException(null, HelpFile);
                }
                if (string.IsNullOrEmpty(a_sTopic))
                {
                    HtmlHelp(Handle, HelpFile, HH_DISPLAY_TOC, 0);
                }
                else
                {
                    // Compiled help addresses a page as file plus "::/" plus page:
                    // "x.chm::/GettingStarted.htm".
                    HtmlHelp(Handle, HelpFile + "::/" + a_sTopic, HH_DISPLAY_TOPIC, 0);
                }
            }
            catch (Exception exception)
            {
                // Only a missing help file or HTML Help control is shown to the user; any other
                // exception is thrown on.
                if (!(exception is FileNotFoundException || exception is DllNotFoundException || exception is EntryPointNotFoundException)) throw;
                MessageBox.Show(this, exception.Message, Strings.sHelp, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void PostProcessorHelpContentsHandler(object sender, EventArgs e)
        {
            ShowHelp(null);
        }

        private void PostProcessorHelpGettingStartedHandler(object sender, EventArgs e)
        {
            ShowHelp("GettingStarted.htm");
        }

        private void PostProcessorHelpWhatsNewHandler(object sender, EventArgs e)
        {
            ShowHelp("WhatsNew.htm");
        }

        private void VisitWebAccountHandler(object sender, EventArgs e)
        {
            VisitWebPage(guiSettings.WebAccountUrl);
        }

        private void VisitCompanyHomePageHandler(object sender, EventArgs e)
        {
            VisitWebPage(guiSettings.CompanyHomePageUrl);
        }

        private void VisitWebPage(string a_sUrl)
        {
            try
            {
                // A link given to Process.Start opens with the program the system has for it; a
                // failure to start arrives as a Win32Exception and is shown as an error.
                System.Diagnostics.Process.Start(a_sUrl);
            }
            catch (Win32Exception exception)
            {
                ShowError(exception.Message);
            }
        }

        private void AboutHandler(object sender, EventArgs e)
        {
            // The about dialog shows the form's icon and the about image from the program's
            // resources.
            using (guiAboutDialog dialog = new guiAboutDialog(Icon, Properties.Resources.AboutScreen))
            {
                dialog.ShowDialog(this);
            }
        }

        private void CloseProgramHandler(object sender, EventArgs e)
        {
            // Close runs OnFormClosing, so quitting from the menu asks about unsaved files like
            // any other close.
            Close();
        }
        #endregion
    }
}
