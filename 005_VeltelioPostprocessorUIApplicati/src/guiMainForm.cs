using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Session;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using WeifenLuo.WinFormsUI.Docking;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public partial class guiMainForm : System.Windows.Forms.Form, INotificationListner, INavigationClient, IModificationObject
    {
        #region Fields
        /// <summary>
        /// DockPanel Suite calls this delegate once per persisted panel when a saved layout is
        /// loaded, passing the string stored for that panel. It turns each string back into a panel
        /// instance, so the strings written on save and those recognised here have to agree.
        /// </summary>
        private DeserializeDockContent m_deserializeDockContent;

        private guiPrompter m_prompter = null;
        /// <summary>
        /// These are two separate instances of the same manager type, so the editor and
        /// post-processor sides each keep their own set of windows.
        /// </summary>
        private guiDocumentManager m_editorToolWindowsManager;
        private guiDocumentManager m_postProcessorToolWindowsManager;
        private uicSearchToolBar m_searchToolBar = null;
        private guiExplorerOfSession m_explorerOfSession = null;

        /// <summary>
        /// These are three separate property window instances of one type, so item, item reference
        /// and debug parameters can each show a different object at the same time.
        /// </summary>
        private guiPropertyWindow m_pwItem = null;
        private guiPropertyWindow m_pwItemReference = null;
        private guiPropertyWindow m_pwDebugParameters = null;
        private guiPreviewWindow m_previewWindow = null;
        private guiFindResultsWindow m_findResultsWindow = null;
        private guiCheckResultMessageList m_integrityListWindow = null;
        private guiSettingsDialog m_settingsDialog = null;
        private guiReplaceDialog m_replaceDialog = null;

        private guiOptionFileStatusController m_controllerOptionFile = null;
        private guiSessionStatusController m_controllerSession = null;
        private guiFileSystemWatcher m_fileSystemWatcher = null;

        private guiNavigationManager m_navigationManager = null;
        private bool m_isGuiInitialised = false;

        /// <summary>
        /// Being readonly, this can only be assigned in a constructor or field initializer. Because
        /// it is a Func, the condition is evaluated anew on every call rather than fixed when the
        /// form is built.
        /// </summary>
        private readonly Func<bool> isProbingSupportOffUnderPreviewMode;
        #endregion

        #region INotificationListnerImplementation
        private bool m_bIsSessionFileLoaded = false;
        #endregion

        #region ShownFireFox
        private bool m_bShownFired = false;
        #endregion
        private System.Windows.Forms.Control m_keyPressedControl = null;
        private bool m_openInNewWindowNext = false;

        /// <summary>
        /// Windows sends this message to top-level windows at logoff or shutdown to ask whether the
        /// session may end. The value has to stay 0x0011 to match the Win32 message id.
        /// </summary>
        const int WM_QUERYENDSESSION = 0x0011;
        /// <summary>
        /// Two DockPanel surfaces exist side by side, along with two tab pages. A DockPanel shows
        /// only content docked to itself, so a panel added to one surface never appears on the
        /// other.
        /// </summary>
        private DockPanel m_dockPanelEditor;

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
        /// These menu strips sit beside m_mainMenu, one each for the editor and post-processor
        /// sides. A ToolStripItem belongs to only one strip at a time, and adding it to another
        /// removes it from the first. An item that both sides need therefore requires its own
        /// instance in each strip.
        /// </summary>
        private System.Windows.Forms.MenuStrip m_menuEditor;
        private System.Windows.Forms.MenuStrip m_menuPostProcessor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemToolsPostProcessor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemProcess;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemProcessAll;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemProcessAsDebug;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemFilePostProcessor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemNewPostProcessor;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemOpenPostProcessor;
        /// <summary>
        /// These dialogs are fields reused across calls. Properties such as FileName and
        /// FilterIndex therefore keep their values from the previous use unless they are reset
        /// before ShowDialog.
        /// </summary>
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
        /// <summary>
        /// Backward and forward also exist as m_toolItemBackward and m_toolItemForward. The menu
        /// items and the buttons are separate objects, so enabling or disabling one does not change
        /// the other.
        /// </summary>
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
        /// ButtonClick on a split button fires only for its main part. The arrow opens the
        /// drop-down instead, so the two parts need separate handling.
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
        private guiStatusControl m_statusControl;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemFind;
        private System.Windows.Forms.ToolStripMenuItem m_menuItemFindNext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// Help is shown through the native HTML Help control. The library is loaded on the first
        /// call, not at startup, so a missing hhctrl.ocx surfaces as DllNotFoundException at that
        /// call. No CharSet is given, so helpFile is marshalled in the system ANSI code page and
        /// the ANSI export is the one bound. A zero return means no help window was created.
        /// </summary>
        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelp")]
        private static extern IntPtr HtmlHelp(IntPtr hWndCaller, string helpFile, int command, int data);
    }
}
