namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public partial class guiMainForm : System.Windows.Forms.Form, Veltelio.Postprocessor.Dom.Fundamental.INotificationListner, INavigationClient, Veltelio.Postprocessor.Dom.Fundamental.IModificationObject
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(guiMainForm));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_mainToolBar = new System.Windows.Forms.ToolStrip();
            this.m_toolItemBackward = new System.Windows.Forms.ToolStripButton();
            this.m_toolItemForward = new System.Windows.Forms.ToolStripButton();
            this.m_toolItemSessionNew = new System.Windows.Forms.ToolStripButton();
            this.m_toolItemSessionLoad = new System.Windows.Forms.ToolStripButton();
            this.m_toolItemSessionSave = new System.Windows.Forms.ToolStripButton();
            this.m_toolItemOptFileNew = new System.Windows.Forms.ToolStripButton();
            this.m_toolItemOptFileLoad = new System.Windows.Forms.ToolStripButton();
            this.m_toolItemOptFileSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolItemCldataAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolItemProcess = new System.Windows.Forms.ToolStripButton();
            this.m_toolItemProcessAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolItemOptfileSettings = new System.Windows.Forms.ToolStripButton();
            this.m_toolItemIntegrityChecks = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolItemUndo = new System.Windows.Forms.ToolStripSplitButton();
            this.m_toolItemRedo = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolItemFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.m_tabControlPostProcessorOrEditor = new System.Windows.Forms.TabControl();
            this.m_tabPagePostProcessor = new System.Windows.Forms.TabPage();
            this.m_dockPanelPostProcessor = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.m_tabPageEditor = new System.Windows.Forms.TabPage();
            this.m_dockPanelEditor = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.m_documentToolBar = new System.Windows.Forms.ToolStrip();
            this.m_openOptionFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_importOptionFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_exportOptionFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.m_mergeProbingOptionFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_saveOptionFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.m_saveSessionFolderDialog = new System.Windows.Forms.SaveFileDialog();
            this.m_openSessionFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_saveSessionFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.m_openCldataFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_selectFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.m_menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemCreateWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSplit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemCloseActiveWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemCloseAllWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemCloseAllButActiveWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemResetLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemOptionFileReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemIntegrityChecks = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemHelpContents = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemHelpGettingStarted = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemHelpWhatsNew = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemHelpAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemHelpCompanyOnWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemHelpCompanyHomePage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemFind = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemFindNext = new System.Windows.Forms.ToolStripMenuItem();
            this.m_mainMenu = new System.Windows.Forms.MenuStrip();
            this.m_menuItemView = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuEditor = new System.Windows.Forms.MenuStrip();
            this.m_menuItemFileEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemNewEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemOpenEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSaveEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSaveAsEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemImportEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemExportEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemRecentEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.optionFilePropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemEditEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemFindEverywhere = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemViewEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemBackward = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemForward = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemSwitchToPostProcessor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemParameters = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemStructures = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemTables = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemFormats = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemTexts = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemHelpDocuments = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemScript = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemItemProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemItemReferenceProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemIntegrityList = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemPreviewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemFindResultsWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemToolEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuPostProcessor = new System.Windows.Forms.MenuStrip();
            this.m_menuItemFilePostProcessor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemNewPostProcessor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemNewOptionFile = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemNewSession = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemOpenPostProcessor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemOpenOptionFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemOpenSessionFile = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemOpenSessionFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemSaveOptionFile = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSaveOptionFileAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemSaveSession = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSaveSessionAs = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSaveSessionFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemImportPostProcessor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemExportPostProcessor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem26 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemMergeProbingOptionFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem27 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemSessionProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemPostProcessorOptfileInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemAddCLDATAFile = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemAddCLDATAFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemRecentSession = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemRecentOptionFile = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemRecentCLDATAFile = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemEditPostProcessor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemViewPostProcessor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSwitchToEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemSessionExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemOutputList = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemParametersValues = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemToolsPostProcessor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemProcessAll = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemProcessAsDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.m_statusControl = new Veltelio.Postprocessor.UI.ApplicationGui.guiStatusControl();
            this.m_mainToolBar.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.m_tabControlPostProcessorOrEditor.SuspendLayout();
            this.m_tabPagePostProcessor.SuspendLayout();
            this.m_tabPageEditor.SuspendLayout();
            this.m_mainMenu.SuspendLayout();
            this.m_menuEditor.SuspendLayout();
            this.m_menuPostProcessor.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            // 
            // m_mainToolBar
            // 
            this.m_mainToolBar.ImageList = this.imageList;
            this.m_mainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolItemBackward,
            this.m_toolItemForward,
            this.m_toolItemSessionNew,
            this.m_toolItemSessionLoad,
            this.m_toolItemSessionSave,
            this.toolStripSeparator1,
            this.m_toolItemOptFileNew,
            this.m_toolItemOptFileLoad,
            this.m_toolItemOptFileSave,
            this.toolStripSeparator6,
            this.m_toolItemCldataAdd,
            this.toolStripSeparator7,
            this.m_toolItemProcess,
            this.m_toolItemProcessAll,
            this.toolStripSeparator3,
            this.m_toolItemOptfileSettings,
            this.m_toolItemIntegrityChecks,
            this.toolStripSeparator11,
            this.m_toolItemUndo,
            this.m_toolItemRedo,
            this.toolStripSeparator12,
            this.m_toolItemFind});
            this.m_mainToolBar.Name = "m_mainToolBar";
            this.m_mainToolBar.TabIndex = 2;
            // 
            // m_toolItemBackward
            // 
            this.m_toolItemBackward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemBackward.Enabled = false;
            this.m_toolItemBackward.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Back;
            this.m_toolItemBackward.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemBackward.Name = "m_toolItemBackward";
            this.m_toolItemBackward.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemBackward.Text = "sBack";
            this.m_toolItemBackward.Click += new System.EventHandler(this.BackwardHandler);
            // 
            // m_toolItemForward
            // 
            this.m_toolItemForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemForward.Enabled = false;
            this.m_toolItemForward.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Forward;
            this.m_toolItemForward.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemForward.Name = "m_toolItemForward";
            this.m_toolItemForward.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemForward.Text = "sForward";
            this.m_toolItemForward.Click += new System.EventHandler(this.ForwardHandler);
            // 
            // m_toolItemSessionNew
            // 
            this.m_toolItemSessionNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemSessionNew.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.SessionNew;
            this.m_toolItemSessionNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemSessionNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemSessionNew.Name = "m_toolItemSessionNew";
            this.m_toolItemSessionNew.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemSessionNew.Text = "s71133462";
            this.m_toolItemSessionNew.Click += new System.EventHandler(this.SessionNewHandler);
            // 
            // m_toolItemSessionLoad
            // 
            this.m_toolItemSessionLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemSessionLoad.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.SessionOpen;
            this.m_toolItemSessionLoad.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemSessionLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemSessionLoad.Name = "m_toolItemSessionLoad";
            this.m_toolItemSessionLoad.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemSessionLoad.Text = "sOpenSession";
            this.m_toolItemSessionLoad.Click += new System.EventHandler(this.SessionOpenHandler);
            // 
            // m_toolItemSessionSave
            // 
            this.m_toolItemSessionSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemSessionSave.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.SessionSave;
            this.m_toolItemSessionSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemSessionSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemSessionSave.Name = "m_toolItemSessionSave";
            this.m_toolItemSessionSave.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemSessionSave.Text = "sSaveSession";
            this.m_toolItemSessionSave.Click += new System.EventHandler(this.SessionSaveHandler);
            // 
            // m_toolItemOptFileNew
            // 
            this.m_toolItemOptFileNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemOptFileNew.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.OptFileNew;
            this.m_toolItemOptFileNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemOptFileNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemOptFileNew.Name = "m_toolItemOptFileNew";
            this.m_toolItemOptFileNew.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemOptFileNew.Text = "s71133461";
            this.m_toolItemOptFileNew.Click += new System.EventHandler(this.OptionFileNewHandler);
            // 
            // m_toolItemOptFileLoad
            // 
            this.m_toolItemOptFileLoad.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemOptFileLoad.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.OptFileOpen;
            this.m_toolItemOptFileLoad.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemOptFileLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemOptFileLoad.Name = "m_toolItemOptFileLoad";
            this.m_toolItemOptFileLoad.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemOptFileLoad.Text = "sOpenOptionFile";
            this.m_toolItemOptFileLoad.Click += new System.EventHandler(this.OptionFileOpenHandler);
            // 
            // m_toolItemOptFileSave
            // 
            this.m_toolItemOptFileSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemOptFileSave.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.OptFileSave;
            this.m_toolItemOptFileSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemOptFileSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemOptFileSave.Name = "m_toolItemOptFileSave";
            this.m_toolItemOptFileSave.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemOptFileSave.Text = "sSaveOptionFile";
            this.m_toolItemOptFileSave.Click += new System.EventHandler(this.OptionFileSaveHandler);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // m_toolItemCldataAdd
            // 
            this.m_toolItemCldataAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemCldataAdd.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.AddCldata;
            this.m_toolItemCldataAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemCldataAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemCldataAdd.Name = "m_toolItemCldataAdd";
            this.m_toolItemCldataAdd.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemCldataAdd.Text = "sAddCldataFiles";
            this.m_toolItemCldataAdd.Click += new System.EventHandler(this.CldataAddHandler);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // m_toolItemProcess
            // 
            this.m_toolItemProcess.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemProcess.Enabled = false;
            this.m_toolItemProcess.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.cldataProcess;
            this.m_toolItemProcess.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemProcess.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemProcess.Name = "m_toolItemProcess";
            this.m_toolItemProcess.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemProcess.Text = "sProcess";
            this.m_toolItemProcess.Click += new System.EventHandler(this.CldataProcessSelectedHandler);
            // 
            // m_toolItemProcessAll
            // 
            this.m_toolItemProcessAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemProcessAll.Enabled = false;
            this.m_toolItemProcessAll.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.cldataProcessAll;
            this.m_toolItemProcessAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemProcessAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemProcessAll.Name = "m_toolItemProcessAll";
            this.m_toolItemProcessAll.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemProcessAll.Text = "sProcessAll";
            this.m_toolItemProcessAll.Click += new System.EventHandler(this.CldataProcessAllHandler);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripSeparator11.MergeIndex = 6;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_toolItemOptfileSettings
            // 
            this.m_toolItemOptfileSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemOptfileSettings.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.OptfileSettings;
            this.m_toolItemOptfileSettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemOptfileSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemOptfileSettings.Name = "m_toolItemOptfileSettings";
            this.m_toolItemOptfileSettings.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemOptfileSettings.Text = "s71256006";
            this.m_toolItemOptfileSettings.ToolTipText = "s71256006";
            this.m_toolItemOptfileSettings.Click += new System.EventHandler(this.OptfileSettingsPropertiesHandler);
            // 
            // m_toolItemIntegrityChecks
            // 
            this.m_toolItemIntegrityChecks.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemIntegrityChecks.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.IntegrityChecks;
            this.m_toolItemIntegrityChecks.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemIntegrityChecks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemIntegrityChecks.Name = "m_toolItemIntegrityChecks";
            this.m_toolItemIntegrityChecks.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemIntegrityChecks.Text = "s71256013";
            this.m_toolItemIntegrityChecks.Click += new System.EventHandler(this.IntegrityChecksHandler);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // m_toolItemUndo
            // 
            this.m_toolItemUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemUndo.Enabled = false;
            this.m_toolItemUndo.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Undo;
            this.m_toolItemUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemUndo.Name = "m_toolItemUndo";
            this.m_toolItemUndo.Size = new System.Drawing.Size(32, 22);
            this.m_toolItemUndo.Text = "sUndo";
            this.m_toolItemUndo.ButtonClick += new System.EventHandler(this.UndoHandler);
            this.m_toolItemUndo.DropDownOpening += new System.EventHandler(this.m_toolStripButtonUndo_DropDownOpening);
            this.m_toolItemUndo.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripButtonUndoRedo_DropDownItemClicked);
            // 
            // m_toolItemRedo
            // 
            this.m_toolItemRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemRedo.Enabled = false;
            this.m_toolItemRedo.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Redo;
            this.m_toolItemRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemRedo.Name = "m_toolItemRedo";
            this.m_toolItemRedo.Size = new System.Drawing.Size(32, 22);
            this.m_toolItemRedo.Text = "sRedo";
            this.m_toolItemRedo.ButtonClick += new System.EventHandler(this.RedoHandler);
            this.m_toolItemRedo.DropDownOpening += new System.EventHandler(this.m_toolStripButtonRedo_DropDownOpening);
            this.m_toolItemRedo.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripButtonUndoRedo_DropDownItemClicked);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
            // 
            // m_toolItemFind
            // 
            this.m_toolItemFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolItemFind.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.imgFind;
            this.m_toolItemFind.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_toolItemFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolItemFind.Name = "m_toolItemFind";
            this.m_toolItemFind.Size = new System.Drawing.Size(23, 22);
            this.m_toolItemFind.Text = "Find...";
            this.m_toolItemFind.Click += new System.EventHandler(this.m_menuItemFind_Click);
            this.m_toolItemFind.ToolTipText = "sFindAs";
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.m_tabControlPostProcessorOrEditor);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(800, 529);
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.m_documentToolBar);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.m_mainToolBar);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 24);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(800, 554);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // m_tabControlPostProcessorOrEditor
            // 
            this.m_tabControlPostProcessorOrEditor.Controls.Add(this.m_tabPagePostProcessor);
            this.m_tabControlPostProcessorOrEditor.Controls.Add(this.m_tabPageEditor);
            this.m_tabControlPostProcessorOrEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControlPostProcessorOrEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.m_tabControlPostProcessorOrEditor.HotTrack = true;
            this.m_tabControlPostProcessorOrEditor.Location = new System.Drawing.Point(0, 0);
            this.m_tabControlPostProcessorOrEditor.Margin = new System.Windows.Forms.Padding(1);
            this.m_tabControlPostProcessorOrEditor.Name = "m_tabControlPostProcessorOrEditor";
            this.m_tabControlPostProcessorOrEditor.SelectedIndex = 0;
            this.m_tabControlPostProcessorOrEditor.Size = new System.Drawing.Size(800, 529);
            this.m_tabControlPostProcessorOrEditor.TabIndex = 0;
            this.m_tabControlPostProcessorOrEditor.SelectedIndexChanged += new System.EventHandler(this.m_tabControlPostProcessorOrEditor_SelectedIndexChanged);
            this.m_tabControlPostProcessorOrEditor.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.m_tabControlPostProcessorOrEditor_Selecting);
            // 
            // m_tabPagePostProcessor
            // 
            this.m_tabPagePostProcessor.Controls.Add(this.m_dockPanelPostProcessor);
            this.m_tabPagePostProcessor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.m_tabPagePostProcessor.Location = new System.Drawing.Point(4, 25);
            this.m_tabPagePostProcessor.Name = "m_tabPagePostProcessor";
            this.m_tabPagePostProcessor.Size = new System.Drawing.Size(792, 500);
            this.m_tabPagePostProcessor.TabIndex = 1;
            this.m_tabPagePostProcessor.Text = "sPostProcessor";
            this.m_tabPagePostProcessor.UseVisualStyleBackColor = true;
            // 
            // m_dockPanelPostProcessor
            // 
            this.m_dockPanelPostProcessor.ActiveAutoHideContent = null;
            this.m_dockPanelPostProcessor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dockPanelPostProcessor.DockBottomPortion = 150D;
            this.m_dockPanelPostProcessor.DockLeftPortion = 200D;
            this.m_dockPanelPostProcessor.DockRightPortion = 200D;
            this.m_dockPanelPostProcessor.DockTopPortion = 150D;
            this.m_dockPanelPostProcessor.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.m_dockPanelPostProcessor.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.m_dockPanelPostProcessor.Location = new System.Drawing.Point(0, 0);
            this.m_dockPanelPostProcessor.Name = "m_dockPanelPostProcessor";
            this.m_dockPanelPostProcessor.RightToLeftLayout = true;
            this.m_dockPanelPostProcessor.Size = new System.Drawing.Size(792, 500);
            this.m_dockPanelPostProcessor.TabIndex = 0;
            // 
            // m_tabPageEditor
            // 
            this.m_tabPageEditor.Controls.Add(this.m_dockPanelEditor);
            this.m_tabPageEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.m_tabPageEditor.Location = new System.Drawing.Point(4, 25);
            this.m_tabPageEditor.Name = "m_tabPageEditor";
            this.m_tabPageEditor.Size = new System.Drawing.Size(792, 500);
            this.m_tabPageEditor.TabIndex = 0;
            this.m_tabPageEditor.Text = "sEditor";
            this.m_tabPageEditor.UseVisualStyleBackColor = true;
            // 
            // m_dockPanelEditor
            // 
            this.m_dockPanelEditor.ActiveAutoHideContent = null;
            this.m_dockPanelEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dockPanelEditor.DockBottomPortion = 150D;
            this.m_dockPanelEditor.DockLeftPortion = 200D;
            this.m_dockPanelEditor.DockRightPortion = 200D;
            this.m_dockPanelEditor.DockTopPortion = 150D;
            this.m_dockPanelEditor.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.m_dockPanelEditor.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.m_dockPanelEditor.Location = new System.Drawing.Point(0, 0);
            this.m_dockPanelEditor.Name = "m_dockPanelEditor";
            this.m_dockPanelEditor.RightToLeftLayout = true;
            this.m_dockPanelEditor.Size = new System.Drawing.Size(792, 500);
            this.m_dockPanelEditor.TabIndex = 0;
            // 
            // m_documentToolBar
            // 
            this.m_documentToolBar.Name = "m_documentToolBar";
            this.m_documentToolBar.TabIndex = 6;
            this.m_documentToolBar.Visible = false;
            // 
            // m_openOptionFileDialog
            // 
            this.m_openOptionFileDialog.Filter = "Option Files (*.pmopt; *.pmoptz)|*.pmopt;*.pmoptz|All Files (*.*)|*.*";
            this.m_openOptionFileDialog.FilterIndex = 0;
            // 
            // m_importOptionFileDialog
            // 
            this.m_importOptionFileDialog.Filter = "DuctPost Option Files (*.opt)|*.opt|Plain Text Files (*.txt)|*.txt| All Files (*." +
    "*)|*.*";
            this.m_importOptionFileDialog.FilterIndex = 0;
            // 
            // m_exportOptionFileDialog
            // 
            this.m_exportOptionFileDialog.DefaultExt = "*.pmoptz";
            this.m_exportOptionFileDialog.Title = global::Veltelio.Postprocessor.CommonResources.Properties.Strings.sExport;
            // 
            // m_mergeProbingOptionFileDialog
            // 
            this.m_mergeProbingOptionFileDialog.Filter = "Option Files (*.pmopt; *.pmoptz)|*.pmopt;*.pmoptz|All Files (*.*)|*.*";
            this.m_mergeProbingOptionFileDialog.FilterIndex = 0;
            // 
            // m_saveOptionFileDialog
            // 
            this.m_saveOptionFileDialog.DefaultExt = "*.pmoptz";
            this.m_saveOptionFileDialog.Filter = "Option Files (*.pmoptz)|*.pmoptz";
            // 
            // m_saveSessionFolderDialog
            // 
            this.m_saveSessionFolderDialog.DefaultExt = "";
            this.m_saveSessionFolderDialog.Filter = "Session Folder|*";
            // 
            // m_openSessionFileDialog
            // 
            this.m_openSessionFileDialog.DefaultExt = "*.pmp";
            this.m_openSessionFileDialog.Filter = "Session Files (*.pmp)|*.pmp|All Files (*.*)|*.*";
            this.m_openSessionFileDialog.FilterIndex = 0;
            // 
            // m_saveSessionFileDialog
            // 
            this.m_saveSessionFileDialog.DefaultExt = "*.pmp";
            this.m_saveSessionFileDialog.Filter = "Session Files|*.pmp";
            // 
            // m_openCldataFileDialog
            // 
            this.m_openCldataFileDialog.Filter = "CLDATA and CXM Files (*.cut; *.cxm)|*.cut;*.cxm|CLDATA Files (*.cut)|*.cut|CXM F" +
    "iles (*.cxm)|*.cxm|All Files (*.*)|*.*";
            this.m_openCldataFileDialog.FilterIndex = 0;
            this.m_openCldataFileDialog.Multiselect = true;
            this.m_openCldataFileDialog.RestoreDirectory = true;
            // 
            // m_menuItemFile
            // 
            this.m_menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.m_menuItemExit});
            this.m_menuItemFile.Name = "m_menuItemFile";
            this.m_menuItemFile.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemFile.Text = "s71256009";
            this.m_menuItemFile.DropDownOpening += new System.EventHandler(this.m_menuItemFile_DropDownOpening);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(166, 6);
            // 
            // m_menuItemExit
            // 
            this.m_menuItemExit.Name = "m_menuItemExit";
            this.m_menuItemExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.m_menuItemExit.Size = new System.Drawing.Size(169, 22);
            this.m_menuItemExit.Text = "s71256010";
            this.m_menuItemExit.Click += new System.EventHandler(this.CloseProgramHandler);
            // 
            // m_menuItemCreateWindow
            // 
            this.m_menuItemCreateWindow.Name = "m_menuItemCreateWindow";
            this.m_menuItemCreateWindow.Size = new System.Drawing.Size(191, 22);
            this.m_menuItemCreateWindow.Text = "sCreateEmptyWindow";
            this.m_menuItemCreateWindow.Click += new System.EventHandler(this.OpenNewWindowHandler);
            // 
            // m_menuItemSplit
            // 
            this.m_menuItemSplit.Name = "m_menuItemSplit";
            this.m_menuItemSplit.Size = new System.Drawing.Size(191, 22);
            this.m_menuItemSplit.Text = "sSplit";
            this.m_menuItemSplit.Click += new System.EventHandler(this.OpenSplitTextWindowHandler);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(188, 6);
            // 
            // m_menuItemCloseActiveWindow
            // 
            this.m_menuItemCloseActiveWindow.Name = "m_menuItemCloseActiveWindow";
            this.m_menuItemCloseActiveWindow.Size = new System.Drawing.Size(191, 22);
            this.m_menuItemCloseActiveWindow.Text = "sCloseActive";
            this.m_menuItemCloseActiveWindow.Click += new System.EventHandler(this.CloseActiveWindowHandler);
            // 
            // m_menuItemCloseAllWindows
            // 
            this.m_menuItemCloseAllWindows.Name = "m_menuItemCloseAllWindows";
            this.m_menuItemCloseAllWindows.Size = new System.Drawing.Size(191, 22);
            this.m_menuItemCloseAllWindows.Text = "sCloseAll";
            this.m_menuItemCloseAllWindows.Click += new System.EventHandler(this.CloseAllWindowsHandler);
            // 
            // m_menuItemCloseAllButActiveWindow
            // 
            this.m_menuItemCloseAllButActiveWindow.Name = "m_menuItemCloseAllButActiveWindow";
            this.m_menuItemCloseAllButActiveWindow.Size = new System.Drawing.Size(191, 22);
            this.m_menuItemCloseAllButActiveWindow.Text = "sCloseAllButActive";
            this.m_menuItemCloseAllButActiveWindow.Click += new System.EventHandler(this.CloseAllButActiveHandler);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(188, 6);
            // 
            // m_menuItemResetLayout
            // 
            this.m_menuItemResetLayout.Name = "m_menuItemResetLayout";
            this.m_menuItemResetLayout.Size = new System.Drawing.Size(191, 22);
            this.m_menuItemResetLayout.Text = "sResetLayout";
            this.m_menuItemResetLayout.Click += new System.EventHandler(this.ResetLayoutHandler);
            // 
            // m_menuItemTools
            // 
            this.m_menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripSeparator(),
            this.m_menuItemOptionFileReport,
            this.toolStripMenuItem10,
            this.m_menuItemSettings});
            this.m_menuItemTools.Name = "m_menuItemTools";
            this.m_menuItemTools.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemTools.Text = "s71256011";
            // 
            // m_menuItemOptionFileReport
            // 
            this.m_menuItemOptionFileReport.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Report;
            this.m_menuItemOptionFileReport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemOptionFileReport.Name = "m_menuItemOptionFileReport";
            this.m_menuItemOptionFileReport.Size = new System.Drawing.Size(127, 22);
            this.m_menuItemOptionFileReport.Text = "s71256012";
            this.m_menuItemOptionFileReport.Click += new System.EventHandler(this.OptionFileReportHandler);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(124, 6);
            // 
            // m_menuItemSettings
            // 
            this.m_menuItemSettings.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Settings;
            this.m_menuItemSettings.Name = "m_menuItemSettings";
            this.m_menuItemSettings.Size = new System.Drawing.Size(127, 22);
            this.m_menuItemSettings.Text = "s71256004";
            this.m_menuItemSettings.Click += new System.EventHandler(this.PostProcessorPropertiesHandler);
            // 
            // m_menuItemIntegrityChecks
            // 
            this.m_menuItemIntegrityChecks.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.IntegrityChecks;
            this.m_menuItemIntegrityChecks.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemIntegrityChecks.Name = "m_menuItemIntegrityChecks";
            this.m_menuItemIntegrityChecks.Size = new System.Drawing.Size(127, 22);
            this.m_menuItemIntegrityChecks.Text = "s71256013";
            this.m_menuItemIntegrityChecks.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemIntegrityChecks.MergeIndex = 0;
            this.m_menuItemIntegrityChecks.Click += new System.EventHandler(this.IntegrityChecksHandler);
            // 
            // m_menuItemHelp
            // 
            this.m_menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemHelpContents,
            this.m_menuItemHelpWhatsNew,
            this.m_menuItemHelpGettingStarted,
            this.toolStripMenuItem5,
            this.m_menuItemHelpAccount,
            this.m_menuItemHelpCompanyOnWeb,
            this.toolStripMenuItem6,
            this.m_menuItemHelpAbout});
            this.m_menuItemHelp.Name = "m_menuItemHelp";
            this.m_menuItemHelp.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemHelp.Text = "s71256014";
            // 
            // m_menuItemHelpContents
            // 
            this.m_menuItemHelpContents.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Help;
            this.m_menuItemHelpContents.Name = "m_menuItemHelpContents";
            this.m_menuItemHelpContents.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.m_menuItemHelpContents.Size = new System.Drawing.Size(178, 22);
            this.m_menuItemHelpContents.Text = "sMenuContents";
            this.m_menuItemHelpContents.Click += new System.EventHandler(this.PostProcessorHelpContentsHandler);
            // 
            // m_menuItemHelpWhatsNew
            // 
            this.m_menuItemHelpWhatsNew.Name = "m_menuItemHelpWhatsNew";
            this.m_menuItemHelpWhatsNew.Size = new System.Drawing.Size(178, 22);
            this.m_menuItemHelpWhatsNew.Text = "sMenuWhatsNew";
            this.m_menuItemHelpWhatsNew.Click += new System.EventHandler(this.PostProcessorHelpWhatsNewHandler);
            // 
            // m_menuItemHelpGettingStarted
            // 
            this.m_menuItemHelpGettingStarted.Enabled = true;
            this.m_menuItemHelpGettingStarted.Name = "m_menuItemGettingStarted";
            this.m_menuItemHelpGettingStarted.Size = new System.Drawing.Size(178, 22);
            this.m_menuItemHelpGettingStarted.Text = "sGettingStarted";
            this.m_menuItemHelpGettingStarted.Visible = true;
            this.m_menuItemHelpGettingStarted.Click += new System.EventHandler(this.PostProcessorHelpGettingStartedHandler);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(175, 6);
            // 
            // m_menuItemHelpAccount
            // 
            this.m_menuItemHelpAccount.Name = "m_menuItemHelpAutodeskAccount";
            this.m_menuItemHelpAccount.Size = new System.Drawing.Size(178, 22);
            this.m_menuItemHelpAccount.Text = string.Format(Veltelio.Postprocessor.CommonResources.Properties.Strings.sMenuAccount, "Autodesk");
            this.m_menuItemHelpAccount.Click += new System.EventHandler(this.VisitWebAccountHandler);
            // 
            // m_menuItemHelpCompanyOnWeb
            // 
            this.m_menuItemHelpCompanyOnWeb.Name = "m_menuItemHelpAutodeskOnWeb";
            this.m_menuItemHelpCompanyOnWeb.Size = new System.Drawing.Size(178, 22);
            this.m_menuItemHelpCompanyOnWeb.Text = string.Format(Veltelio.Postprocessor.CommonResources.Properties.Strings.sMenuOnWeb, "Autodesk");
            this.m_menuItemHelpCompanyOnWeb.DropDownItems.Add(this.m_menuItemHelpCompanyHomePage);
            this.m_menuItemHelpCompanyHomePage.Name = "m_menuItemHelpAutodeskOnWeb";
            this.m_menuItemHelpCompanyHomePage.Size = new System.Drawing.Size(178, 22);
            this.m_menuItemHelpCompanyHomePage.Click += new System.EventHandler(this.VisitCompanyHomePageHandler);
            this.m_menuItemHelpCompanyHomePage.Text = string.Format(Veltelio.Postprocessor.CommonResources.Properties.Strings.sMenuHomePage, "Autodesk");
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(175, 6);
            // 
            // m_menuItemHelpAbout
            // 
            this.m_menuItemHelpAbout.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.About;
            this.m_menuItemHelpAbout.Name = "m_menuItemAbout";
            this.m_menuItemHelpAbout.Size = new System.Drawing.Size(178, 22);
            this.m_menuItemHelpAbout.Click += new System.EventHandler(this.AboutHandler);
            this.m_menuItemHelpAbout.Text = "sAbout";
            // 
            // m_menuItemEdit
            // 
            this.m_menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemFind,
            this.m_menuItemFindNext});
            this.m_menuItemEdit.Name = "m_menuItemEdit";
            this.m_menuItemEdit.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemEdit.Text = "s71256019";
            // 
            // m_menuItemFind
            // 
            this.m_menuItemFind.Enabled = false;
            this.m_menuItemFind.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.imgFind;
            this.m_menuItemFind.Name = "m_menuItemFind";
            this.m_menuItemFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control)));
            this.m_menuItemFind.Size = new System.Drawing.Size(145, 22);
            this.m_menuItemFind.Text = "sFind";
            this.m_menuItemFind.Click += new System.EventHandler(this.FindHandler);
            // 
            // m_menuItemFindNext
            // 
            this.m_menuItemFindNext.Enabled = false;
            this.m_menuItemFindNext.Name = "m_menuItemFindNext";
            this.m_menuItemFindNext.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.m_menuItemFindNext.Size = new System.Drawing.Size(145, 22);
            this.m_menuItemFindNext.Text = "sFindNext";
            this.m_menuItemFindNext.Click += new System.EventHandler(this.FindNextHandler);
            // 
            // m_mainMenu
            // 
            this.m_mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemFile,
            this.m_menuItemEdit,
            this.m_menuItemView,
            this.m_menuItemTools,
            this.m_menuItemWindow,
            this.m_menuItemHelp});
            this.m_mainMenu.Location = new System.Drawing.Point(0, 0);
            this.m_mainMenu.Name = "m_mainMenu";
            this.m_mainMenu.Size = new System.Drawing.Size(800, 24);
            this.m_mainMenu.TabIndex = 7;
            // 
            // m_menuItemView
            // 
            this.m_menuItemView.Name = "m_menuItemView";
            this.m_menuItemView.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemView.Text = "s71256020";
            this.m_menuItemView.DropDownOpening += new System.EventHandler(this.m_menuItemView_DropDownOpening);
            // 
            // m_menuItemWindow
            // 
            this.m_menuItemWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemCreateWindow,
            this.m_menuItemSplit,
            this.toolStripMenuItem8,
            this.m_menuItemCloseActiveWindow,
            this.m_menuItemCloseAllWindows,
            this.m_menuItemCloseAllButActiveWindow,
            this.toolStripMenuItem9,
            this.m_menuItemResetLayout});
            this.m_menuItemWindow.Name = "m_menuItemWindow";
            this.m_menuItemWindow.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemWindow.Text = "s71256021";
            this.m_menuItemWindow.DropDownOpening += new System.EventHandler(this.m_menuItemWindow_DropDownOpening);
            // 
            // m_menuEditor
            // 
            this.m_menuEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemFileEditor,
            this.m_menuItemEditEditor,
            this.m_menuItemViewEditor,
            this.m_menuItemToolEditor});
            this.m_menuEditor.Location = new System.Drawing.Point(0, 0);
            this.m_menuEditor.Name = "m_menuEditor";
            this.m_menuEditor.Size = new System.Drawing.Size(800, 24);
            this.m_menuEditor.TabIndex = 9;
            this.m_menuEditor.Text = "menuStrip1";
            this.m_menuEditor.Visible = false;
            // 
            // m_menuItemFileEditor
            // 
            this.m_menuItemFileEditor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemNewEditor,
            this.m_menuItemOpenEditor,
            this.m_menuItemSaveEditor,
            this.m_menuItemSaveAsEditor,
            this.toolStripMenuItem21,
            this.m_menuItemImportEditor,
            this.m_menuItemExportEditor,
            this.toolStripMenuItem25,
            this.m_menuItemRecentEditor,
            this.toolStripMenuItem1,
            this.optionFilePropertiesToolStripMenuItem});
            this.m_menuItemFileEditor.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.m_menuItemFileEditor.Name = "m_menuItemFileEditor";
            this.m_menuItemFileEditor.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemFileEditor.Text = "s71256009";
            // 
            // m_menuItemNewEditor
            // 
            this.m_menuItemNewEditor.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.OptFileNew;
            this.m_menuItemNewEditor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemNewEditor.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemNewEditor.MergeIndex = 0;
            this.m_menuItemNewEditor.Name = "m_menuItemNewEditor";
            this.m_menuItemNewEditor.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.m_menuItemNewEditor.Size = new System.Drawing.Size(151, 22);
            this.m_menuItemNewEditor.Text = "sNew";
            this.m_menuItemNewEditor.Click += new System.EventHandler(this.OptionFileNewHandler);
            // 
            // m_menuItemOpenEditor
            // 
            this.m_menuItemOpenEditor.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.OptFileOpen;
            this.m_menuItemOpenEditor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemOpenEditor.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemOpenEditor.MergeIndex = 1;
            this.m_menuItemOpenEditor.Name = "m_menuItemOpenEditor";
            this.m_menuItemOpenEditor.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.m_menuItemOpenEditor.Size = new System.Drawing.Size(151, 22);
            this.m_menuItemOpenEditor.Text = "sOpen";
            this.m_menuItemOpenEditor.Click += new System.EventHandler(this.OptionFileOpenHandler);
            // 
            // m_menuItemSaveEditor
            // 
            this.m_menuItemSaveEditor.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.OptFileSave;
            this.m_menuItemSaveEditor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemSaveEditor.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemSaveEditor.MergeIndex = 2;
            this.m_menuItemSaveEditor.Name = "m_menuItemSaveEditor";
            this.m_menuItemSaveEditor.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.m_menuItemSaveEditor.Size = new System.Drawing.Size(151, 22);
            this.m_menuItemSaveEditor.Text = "sSave";
            this.m_menuItemSaveEditor.Click += new System.EventHandler(this.OptionFileSaveHandler);
            // 
            // m_menuItemSaveAsEditor
            // 
            this.m_menuItemSaveAsEditor.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemSaveAsEditor.MergeIndex = 3;
            this.m_menuItemSaveAsEditor.Name = "m_menuItemSaveAsEditor";
            this.m_menuItemSaveAsEditor.Size = new System.Drawing.Size(151, 22);
            this.m_menuItemSaveAsEditor.Text = "s71256022";
            this.m_menuItemSaveAsEditor.Click += new System.EventHandler(this.OptionFileSaveAsHandler);
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem21.MergeIndex = 4;
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.Size = new System.Drawing.Size(148, 6);
            // 
            // m_menuItemImportEditor
            // 
            this.m_menuItemImportEditor.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemImportEditor.MergeIndex = 5;
            this.m_menuItemImportEditor.Name = "m_menuItemImportEditor";
            this.m_menuItemImportEditor.Size = new System.Drawing.Size(151, 22);
            this.m_menuItemImportEditor.Text = "sImportDots";
            this.m_menuItemImportEditor.Click += new System.EventHandler(this.OptfileImportHandler);
            // 
            // m_menuItemExportEditor
            // 
            this.m_menuItemExportEditor.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemExportEditor.MergeIndex = 6;
            this.m_menuItemExportEditor.Name = "m_menuItemExportEditor";
            this.m_menuItemExportEditor.Size = new System.Drawing.Size(151, 22);
            this.m_menuItemExportEditor.Text = "sExportDots";
            this.m_menuItemExportEditor.Click += new System.EventHandler(this.OptfileExportHandler);
            // 
            // toolStripMenuItem25
            // 
            this.toolStripMenuItem25.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem25.MergeIndex = 7;
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            this.toolStripMenuItem25.Size = new System.Drawing.Size(148, 6);
            // 
            // m_menuItemRecentEditor
            // 
            this.m_menuItemRecentEditor.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemRecentEditor.MergeIndex = 8;
            this.m_menuItemRecentEditor.Name = "m_menuItemRecentEditor";
            this.m_menuItemRecentEditor.Size = new System.Drawing.Size(151, 22);
            this.m_menuItemRecentEditor.Text = "sRecent";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem1.MergeIndex = 9;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(148, 6);
            // 
            // optionFilePropertiesToolStripMenuItem
            // 
            this.optionFilePropertiesToolStripMenuItem.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.OptfileSettings;
            this.optionFilePropertiesToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.optionFilePropertiesToolStripMenuItem.MergeIndex = 10;
            this.optionFilePropertiesToolStripMenuItem.Name = "optionFilePropertiesToolStripMenuItem";
            this.optionFilePropertiesToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.optionFilePropertiesToolStripMenuItem.Text = "s71256006";
            this.optionFilePropertiesToolStripMenuItem.Click += new System.EventHandler(this.OptfileSettingsPropertiesHandler);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripSeparator9.MergeIndex = 11;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(148, 6);
            // 
            // m_menuItemEditEditor
            // 
            this.m_menuItemEditEditor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemUndo,
            this.m_menuItemRedo,
            this.toolStripSeparator2,
            this.toolStripMenuItem20,
            this.m_menuItemFindEverywhere,
            this.m_menuItemReplace});
            this.m_menuItemEditEditor.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.m_menuItemEditEditor.MergeIndex = 1;
            this.m_menuItemEditEditor.Name = "m_menuItemEditEditor";
            this.m_menuItemEditEditor.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemEditEditor.Text = "s71256019";
            this.m_menuItemEditEditor.DropDownOpening += new System.EventHandler(this.m_menuItemEditEditor_DropDownOpening);
            // 
            // m_menuItemUndo
            // 
            this.m_menuItemUndo.Enabled = false;
            this.m_menuItemUndo.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Undo;
            this.m_menuItemUndo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemUndo.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemUndo.MergeIndex = 0;
            this.m_menuItemUndo.Name = "m_menuItemUndo";
            this.m_menuItemUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)));
            this.m_menuItemUndo.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemUndo.Text = "sUndo";
            this.m_menuItemUndo.Click += new System.EventHandler(this.UndoHandler);
            // 
            // m_menuItemRedo
            // 
            this.m_menuItemRedo.Enabled = false;
            this.m_menuItemRedo.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Redo;
            this.m_menuItemRedo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemRedo.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemRedo.MergeIndex = 1;
            this.m_menuItemRedo.Name = "m_menuItemRedo";
            this.m_menuItemRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control)));
            this.m_menuItemRedo.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemRedo.Text = "sRedo";
            this.m_menuItemRedo.Click += new System.EventHandler(this.RedoHandler);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripSeparator2.MergeIndex = 2;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(199, 6);
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            this.toolStripMenuItem20.Size = new System.Drawing.Size(199, 6);
            // 
            // m_menuItemFindEverywhere
            // 
            this.m_menuItemFindEverywhere.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.imgFind;
            this.m_menuItemFindEverywhere.Name = "m_menuItemFindEverywhere";
            this.m_menuItemFindEverywhere.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.m_menuItemFindEverywhere.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemFindEverywhere.Text = "s71256023";
            this.m_menuItemFindEverywhere.Click += new System.EventHandler(this.m_menuItemFind_Click);
            // 
            // m_menuItemReplace
            // 
            this.m_menuItemReplace.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.imgReplace;
            this.m_menuItemReplace.Name = "m_menuItemReplace";
            this.m_menuItemReplace.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.m_menuItemReplace.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemReplace.Text = "s71427001";
            this.m_menuItemReplace.Click += new System.EventHandler(this.m_menuItemReplace_Click);
            // 
            // m_menuItemViewEditor
            // 
            this.m_menuItemViewEditor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemBackward,
            this.m_menuItemForward,
            this.toolStripMenuItem17,
            this.m_menuItemSwitchToPostProcessor,
            this.toolStripMenuItem22,
            this.m_menuItemCommands,
            this.m_menuItemParameters,
            this.m_menuItemStructures,
            this.m_menuItemTables,
            this.m_menuItemFormats,
            this.m_menuItemTexts,
            this.m_menuItemHelpDocuments,
            this.m_menuItemScript,
            this.toolStripMenuItem23,
            this.m_menuItemItemProperties,
            this.m_menuItemItemReferenceProperties,
            this.m_menuItemIntegrityList,
            this.m_menuItemPreviewWindow,
            this.m_menuItemFindResultsWindow});
            this.m_menuItemViewEditor.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.m_menuItemViewEditor.Name = "m_menuItemViewEditor";
            this.m_menuItemViewEditor.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemViewEditor.Text = "s71256020";
            // 
            // m_menuItemBackward
            // 
            this.m_menuItemBackward.Enabled = false;
            this.m_menuItemBackward.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Back;
            this.m_menuItemBackward.Name = "m_menuItemBackward";
            this.m_menuItemBackward.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
            this.m_menuItemBackward.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemBackward.Text = "sBack";
            this.m_menuItemBackward.Click += new System.EventHandler(this.BackwardHandler);
            // 
            // m_menuItemForward
            // 
            this.m_menuItemForward.Enabled = false;
            this.m_menuItemForward.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.Forward;
            this.m_menuItemForward.Name = "m_menuItemForward";
            this.m_menuItemForward.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
            this.m_menuItemForward.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemForward.Text = "sForward";
            this.m_menuItemForward.Click += new System.EventHandler(this.ForwardHandler);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(199, 6);
            // 
            // m_menuItemSwitchToPostProcessor
            // 
            this.m_menuItemSwitchToPostProcessor.Name = "m_menuItemSwitchToPostProcessor";
            this.m_menuItemSwitchToPostProcessor.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemSwitchToPostProcessor.Text = "sSwitchToPostProcessor";
            this.m_menuItemSwitchToPostProcessor.Click += new System.EventHandler(this.SwitchToPostProcessorHandler);
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            this.toolStripMenuItem22.Size = new System.Drawing.Size(199, 6);
            // 
            // m_menuItemCommands
            // 
            this.m_menuItemCommands.Checked = true;
            this.m_menuItemCommands.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemCommands.Name = "m_menuItemCommands";
            this.m_menuItemCommands.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemCommands.Tag = "Commands";
            this.m_menuItemCommands.Text = "sCommands";
            this.m_menuItemCommands.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemParameters
            // 
            this.m_menuItemParameters.Checked = true;
            this.m_menuItemParameters.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemParameters.Name = "m_menuItemParameters";
            this.m_menuItemParameters.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemParameters.Tag = "Parameters";
            this.m_menuItemParameters.Text = "sParameters";
            this.m_menuItemParameters.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemStructures
            // 
            this.m_menuItemStructures.Checked = true;
            this.m_menuItemStructures.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemStructures.Name = "m_menuItemStructures";
            this.m_menuItemStructures.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemStructures.Tag = "Structures";
            this.m_menuItemStructures.Text = "sStructures";
            this.m_menuItemStructures.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemTables
            // 
            this.m_menuItemTables.Checked = true;
            this.m_menuItemTables.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemTables.Name = "m_menuItemTables";
            this.m_menuItemTables.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemTables.Tag = "Tables";
            this.m_menuItemTables.Text = "sTables";
            this.m_menuItemTables.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemFormats
            // 
            this.m_menuItemFormats.Checked = true;
            this.m_menuItemFormats.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemFormats.Name = "m_menuItemFormats";
            this.m_menuItemFormats.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemFormats.Tag = "Formats";
            this.m_menuItemFormats.Text = "sFormats";
            this.m_menuItemFormats.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemTexts
            // 
            this.m_menuItemTexts.Checked = true;
            this.m_menuItemTexts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemTexts.Name = "m_menuItemTexts";
            this.m_menuItemTexts.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemTexts.Tag = "Text";
            this.m_menuItemTexts.Text = "sText";
            this.m_menuItemTexts.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemHelpDocuments
            // 
            this.m_menuItemHelpDocuments.Checked = true;
            this.m_menuItemHelpDocuments.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemHelpDocuments.Name = "m_menuItemHelpDocuments";
            this.m_menuItemHelpDocuments.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemHelpDocuments.Tag = "HelpDocuments";
            this.m_menuItemHelpDocuments.Text = "sHelpDocuments";
            this.m_menuItemHelpDocuments.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemScript
            // 
            this.m_menuItemScript.Checked = true;
            this.m_menuItemScript.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemScript.Name = "m_menuItemScript";
            this.m_menuItemScript.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemScript.Tag = "Script";
            this.m_menuItemScript.Text = "sScript";
            this.m_menuItemScript.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // toolStripMenuItem23
            // 
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            this.toolStripMenuItem23.Size = new System.Drawing.Size(199, 6);
            // 
            // m_menuItemItemProperties
            // 
            this.m_menuItemItemProperties.Checked = true;
            this.m_menuItemItemProperties.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemItemProperties.Name = "m_menuItemItemProperties";
            this.m_menuItemItemProperties.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemItemProperties.Tag = "ItemProperties";
            this.m_menuItemItemProperties.Text = "s71133438";
            this.m_menuItemItemProperties.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemItemReferenceProperties
            // 
            this.m_menuItemItemReferenceProperties.Checked = true;
            this.m_menuItemItemReferenceProperties.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemItemReferenceProperties.Name = "m_menuItemItemReferenceProperties";
            this.m_menuItemItemReferenceProperties.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemItemReferenceProperties.Tag = "ItemReferenceProperties";
            this.m_menuItemItemReferenceProperties.Text = "s71133439";
            this.m_menuItemItemReferenceProperties.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemIntegrityList
            // 
            this.m_menuItemIntegrityList.Checked = true;
            this.m_menuItemIntegrityList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemIntegrityList.Name = "m_menuItemIntegrityList";
            this.m_menuItemIntegrityList.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemIntegrityList.Tag = "IntegrityResult";
            this.m_menuItemIntegrityList.Text = "sIntegrityList";
            this.m_menuItemIntegrityList.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemPreviewWindow
            // 
            this.m_menuItemPreviewWindow.Name = "m_menuItemPreviewWindow";
            this.m_menuItemPreviewWindow.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemPreviewWindow.Tag = "PreviewWindow";
            this.m_menuItemPreviewWindow.Text = "sPreviewWindow";
            this.m_menuItemPreviewWindow.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemFindResultsWindow
            // 
            this.m_menuItemFindResultsWindow.Name = "m_menuItemFindResultsWindow";
            this.m_menuItemFindResultsWindow.Size = new System.Drawing.Size(202, 22);
            this.m_menuItemFindResultsWindow.Tag = "FindResultsWindow";
            this.m_menuItemFindResultsWindow.Text = "sFindAndReplaceResults";
            this.m_menuItemFindResultsWindow.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemToolEditor
            // 
            this.m_menuItemToolEditor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemIntegrityChecks});
            this.m_menuItemToolEditor.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.m_menuItemToolEditor.Name = "m_menuItemToolEditor";
            this.m_menuItemToolEditor.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemToolEditor.Text = "s71256011";
            // 
            // m_menuPostProcessor
            // 
            this.m_menuPostProcessor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemFilePostProcessor,
            this.m_menuItemEditPostProcessor,
            this.m_menuItemViewPostProcessor,
            this.m_menuItemToolsPostProcessor});
            this.m_menuPostProcessor.Location = new System.Drawing.Point(0, 0);
            this.m_menuPostProcessor.Name = "m_menuPostProcessor";
            this.m_menuPostProcessor.Size = new System.Drawing.Size(800, 24);
            this.m_menuPostProcessor.TabIndex = 10;
            this.m_menuPostProcessor.Text = "menuStrip1";
            this.m_menuPostProcessor.Visible = false;
            // 
            // m_menuItemFilePostProcessor
            // 
            this.m_menuItemFilePostProcessor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemNewPostProcessor,
            this.m_menuItemOpenPostProcessor,
            this.toolStripMenuItem13,
            this.m_menuItemSaveOptionFile,
            this.m_menuItemSaveOptionFileAs,
            this.toolStripSeparator10,
            this.m_menuItemConfiguration,
            this.toolStripMenuItem24,
            this.m_menuItemSaveSession,
            this.m_menuItemSaveSessionAs,
            this.m_menuItemSaveSessionFolder,
            this.toolStripMenuItem14,
            this.m_menuItemImportPostProcessor,
            this.m_menuItemExportPostProcessor,
            this.toolStripMenuItem26,
            this.m_menuItemMergeProbingOptionFile,
            this.toolStripMenuItem27,
            this.m_menuItemPostProcessorOptfileInfo,
            this.m_menuItemSessionProperties,
            this.toolStripMenuItem15,
            this.m_menuItemAddCLDATAFile,
            this.m_menuItemAddCLDATAFolder,
            this.toolStripMenuItem16,
            this.m_menuItemRecentSession,
            this.m_menuItemRecentOptionFile,
            this.m_menuItemRecentCLDATAFile});
            this.m_menuItemFilePostProcessor.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.m_menuItemFilePostProcessor.Name = "m_menuItemFilePostProcessor";
            this.m_menuItemFilePostProcessor.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemFilePostProcessor.Text = "s71256009";
            // 
            // m_menuItemNewPostProcessor
            // 
            this.m_menuItemNewPostProcessor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemNewOptionFile,
            this.m_menuItemNewSession});
            this.m_menuItemNewPostProcessor.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemNewPostProcessor.MergeIndex = 0;
            this.m_menuItemNewPostProcessor.Name = "m_menuItemNewPostProcessor";
            this.m_menuItemNewPostProcessor.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemNewPostProcessor.Text = "sNew";
            // 
            // m_menuItemNewOptionFile
            // 
            this.m_menuItemNewOptionFile.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.OptFileNew;
            this.m_menuItemNewOptionFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemNewOptionFile.Name = "m_menuItemNewOptionFile";
            this.m_menuItemNewOptionFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.m_menuItemNewOptionFile.Size = new System.Drawing.Size(193, 22);
            this.m_menuItemNewOptionFile.Text = "s71133073";
            this.m_menuItemNewOptionFile.Click += new System.EventHandler(this.OptionFileNewHandler);
            // 
            // m_menuItemNewSession
            // 
            this.m_menuItemNewSession.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.SessionNew;
            this.m_menuItemNewSession.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemNewSession.Name = "m_menuItemNewSession";
            this.m_menuItemNewSession.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.m_menuItemNewSession.Size = new System.Drawing.Size(193, 22);
            this.m_menuItemNewSession.Text = "sSession";
            this.m_menuItemNewSession.Click += new System.EventHandler(this.SessionNewHandler);
            // 
            // m_menuItemOpenPostProcessor
            // 
            this.m_menuItemOpenPostProcessor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemOpenOptionFile,
            this.toolStripMenuItem18,
            this.m_menuItemOpenSessionFile,
            this.m_menuItemOpenSessionFolder});
            this.m_menuItemOpenPostProcessor.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemOpenPostProcessor.MergeIndex = 1;
            this.m_menuItemOpenPostProcessor.Name = "m_menuItemOpenPostProcessor";
            this.m_menuItemOpenPostProcessor.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemOpenPostProcessor.Text = "sOpen";
            // 
            // m_menuItemOpenOptionFile
            // 
            this.m_menuItemOpenOptionFile.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.OptFileOpen;
            this.m_menuItemOpenOptionFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemOpenOptionFile.Name = "m_menuItemOpenOptionFile";
            this.m_menuItemOpenOptionFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.m_menuItemOpenOptionFile.Size = new System.Drawing.Size(211, 22);
            this.m_menuItemOpenOptionFile.Text = "s71133073";
            this.m_menuItemOpenOptionFile.Click += new System.EventHandler(this.OptionFileOpenHandler);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(208, 6);
            // 
            // m_menuItemOpenSessionFile
            // 
            this.m_menuItemOpenSessionFile.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.SessionOpen;
            this.m_menuItemOpenSessionFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemOpenSessionFile.Name = "m_menuItemOpenSessionFile";
            this.m_menuItemOpenSessionFile.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.m_menuItemOpenSessionFile.Size = new System.Drawing.Size(211, 22);
            this.m_menuItemOpenSessionFile.Text = "sSessionFile";
            this.m_menuItemOpenSessionFile.Click += new System.EventHandler(this.SessionOpenHandler);
            // 
            // m_menuItemOpenSessionFolder
            // 
            this.m_menuItemOpenSessionFolder.Name = "m_menuItemOpenSessionFolder";
            this.m_menuItemOpenSessionFolder.Size = new System.Drawing.Size(211, 22);
            this.m_menuItemOpenSessionFolder.Text = "sSessionFolder";
            this.m_menuItemOpenSessionFolder.Click += new System.EventHandler(this.SessionOpenFolderHandler);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem13.MergeIndex = 2;
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(224, 6);
            // 
            // m_menuItemSaveOptionFile
            // 
            this.m_menuItemSaveOptionFile.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.OptFileSave;
            this.m_menuItemSaveOptionFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemSaveOptionFile.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemSaveOptionFile.MergeIndex = 3;
            this.m_menuItemSaveOptionFile.Name = "m_menuItemSaveOptionFile";
            this.m_menuItemSaveOptionFile.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.m_menuItemSaveOptionFile.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemSaveOptionFile.Text = "sSaveOptionFile";
            this.m_menuItemSaveOptionFile.Click += new System.EventHandler(this.OptionFileSaveHandler);
            // 
            // m_menuItemSaveOptionFileAs
            // 
            this.m_menuItemSaveOptionFileAs.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemSaveOptionFileAs.MergeIndex = 4;
            this.m_menuItemSaveOptionFileAs.Name = "m_menuItemSaveOptionFileAs";
            this.m_menuItemSaveOptionFileAs.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemSaveOptionFileAs.Text = "sSaveOptionFileAs";
            this.m_menuItemSaveOptionFileAs.Click += new System.EventHandler(this.OptionFileSaveAsHandler);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripSeparator10.MergeIndex = 5;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(224, 6);
            // 
            // m_menuItemConfiguration
            // 
            this.m_menuItemConfiguration.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.OptfileSettings;
            this.m_menuItemConfiguration.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemConfiguration.MergeIndex = 6;
            this.m_menuItemConfiguration.Name = "m_menuItemConfiguration";
            this.m_menuItemConfiguration.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemConfiguration.Text = "s71256008";
            this.m_menuItemConfiguration.Click += new System.EventHandler(this.OptfileSettingsPropertiesHandler);
            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem24.MergeIndex = 7;
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            this.toolStripMenuItem24.Size = new System.Drawing.Size(224, 6);
            // 
            // m_menuItemSaveSession
            // 
            this.m_menuItemSaveSession.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.SessionSave;
            this.m_menuItemSaveSession.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemSaveSession.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemSaveSession.MergeIndex = 8;
            this.m_menuItemSaveSession.Name = "m_menuItemSaveSession";
            this.m_menuItemSaveSession.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.m_menuItemSaveSession.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemSaveSession.Text = "sSaveSession";
            this.m_menuItemSaveSession.Click += new System.EventHandler(this.SessionSaveHandler);
            // 
            // m_menuItemSaveSessionAs
            // 
            this.m_menuItemSaveSessionAs.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemSaveSessionAs.MergeIndex = 9;
            this.m_menuItemSaveSessionAs.Name = "m_menuItemSaveSessionAs";
            this.m_menuItemSaveSessionAs.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemSaveSessionAs.Text = "sSaveSessionAs";
            this.m_menuItemSaveSessionAs.Click += new System.EventHandler(this.SessionSaveAsHandler);
            // 
            // m_menuItemSaveSessionFolder
            // 
            this.m_menuItemSaveSessionFolder.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemSaveSessionFolder.MergeIndex = 10;
            this.m_menuItemSaveSessionFolder.Name = "m_menuItemSaveSessionFolder";
            this.m_menuItemSaveSessionFolder.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemSaveSessionFolder.Text = "sSaveSessionFolder";
            this.m_menuItemSaveSessionFolder.Click += new System.EventHandler(this.SessionSaveFolderHandler);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem14.MergeIndex = 11;
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(224, 6);
            // 
            // m_menuItemImportPostProcessor
            // 
            this.m_menuItemImportPostProcessor.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemImportPostProcessor.MergeIndex = 12;
            this.m_menuItemImportPostProcessor.Name = "m_menuItemImportPostProcessor";
            this.m_menuItemImportPostProcessor.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemImportPostProcessor.Text = "sImportOptionFile";
            this.m_menuItemImportPostProcessor.Click += new System.EventHandler(this.OptfileImportHandler);
            // 
            // m_menuItemExportPostProcessor
            // 
            this.m_menuItemExportPostProcessor.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemExportPostProcessor.MergeIndex = 13;
            this.m_menuItemExportPostProcessor.Name = "m_menuItemExportPostProcessor";
            this.m_menuItemExportPostProcessor.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemExportPostProcessor.Text = "sExportDots";
            this.m_menuItemExportPostProcessor.Click += new System.EventHandler(this.OptfileExportHandler);
            // 
            // toolStripMenuItem26
            // 
            this.toolStripMenuItem26.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem26.MergeIndex = 14;
            this.toolStripMenuItem26.Name = "toolStripMenuItem26";
            this.toolStripMenuItem26.Size = new System.Drawing.Size(224, 6);
            // 
            // m_menuItemMergeProbingOptionFile
            // 
            this.m_menuItemMergeProbingOptionFile.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemMergeProbingOptionFile.MergeIndex = 15;
            this.m_menuItemMergeProbingOptionFile.Name = "m_menuItemMergeProbingOptionFile";
            this.m_menuItemMergeProbingOptionFile.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemMergeProbingOptionFile.Text = "sMergeProbingOptionFile";
            this.m_menuItemMergeProbingOptionFile.Click += new System.EventHandler(this.ProbingOptionFileMergeHandler);
            // 
            // toolStripMenuItem27
            // 
            this.toolStripMenuItem27.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem27.MergeIndex = 16;
            this.toolStripMenuItem27.Name = "toolStripMenuItem27";
            this.toolStripMenuItem27.Size = new System.Drawing.Size(224, 6);
            // 
            // m_menuItemPostprocessorOptfileInfo
            // 
            this.m_menuItemPostProcessorOptfileInfo.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemPostProcessorOptfileInfo.MergeIndex = 17;
            this.m_menuItemPostProcessorOptfileInfo.Name = "m_menuItemPostprocessorOptfileInfo";
            this.m_menuItemPostProcessorOptfileInfo.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemPostProcessorOptfileInfo.Text = "sOptionFileInformation";
            this.m_menuItemPostProcessorOptfileInfo.Click += new System.EventHandler(this.OptfileInfoHandler);
            // 
            // m_menuItemSessionProperties
            // 
            this.m_menuItemSessionProperties.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemSessionProperties.MergeIndex = 18;
            this.m_menuItemSessionProperties.Name = "m_menuItemSessionProperties";
            this.m_menuItemSessionProperties.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemSessionProperties.Text = "s71256024";
            this.m_menuItemSessionProperties.Click += new System.EventHandler(this.SessionPropertiesHandler);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem15.MergeIndex = 19;
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(224, 6);
            // 
            // m_menuItemAddCLDATAFile
            // 
            this.m_menuItemAddCLDATAFile.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.AddCldata;
            this.m_menuItemAddCLDATAFile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemAddCLDATAFile.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemAddCLDATAFile.MergeIndex = 20;
            this.m_menuItemAddCLDATAFile.Name = "m_menuItemAddCLDATAFile";
            this.m_menuItemAddCLDATAFile.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.m_menuItemAddCLDATAFile.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemAddCLDATAFile.Text = "sAddCldataFile";
            this.m_menuItemAddCLDATAFile.Click += new System.EventHandler(this.CldataAddHandler);
            // 
            // m_menuItemAddCLDATAFolder
            // 
            this.m_menuItemAddCLDATAFolder.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemAddCLDATAFolder.MergeIndex = 21;
            this.m_menuItemAddCLDATAFolder.Name = "m_menuItemAddCLDATAFolder";
            this.m_menuItemAddCLDATAFolder.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemAddCLDATAFolder.Text = "sAddCldataFolder";
            this.m_menuItemAddCLDATAFolder.Click += new System.EventHandler(this.CldataAddFolderHandler);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItem16.MergeIndex = 22;
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(224, 6);
            // 
            // m_menuItemRecentSession
            // 
            this.m_menuItemRecentSession.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemRecentSession.MergeIndex = 23;
            this.m_menuItemRecentSession.Name = "m_menuItemRecentSession";
            this.m_menuItemRecentSession.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemRecentSession.Text = "sRecentSession";
            // 
            // m_menuItemRecentOptionFile
            // 
            this.m_menuItemRecentOptionFile.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemRecentOptionFile.MergeIndex = 24;
            this.m_menuItemRecentOptionFile.Name = "m_menuItemRecentOptionFile";
            this.m_menuItemRecentOptionFile.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemRecentOptionFile.Text = "sRecentOptionFile";
            // 
            // m_menuItemRecentCLDATAFile
            // 
            this.m_menuItemRecentCLDATAFile.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemRecentCLDATAFile.MergeIndex = 25;
            this.m_menuItemRecentCLDATAFile.Name = "m_menuItemRecentCLDATAFile";
            this.m_menuItemRecentCLDATAFile.Size = new System.Drawing.Size(227, 22);
            this.m_menuItemRecentCLDATAFile.Text = "sRecentCldataFile";
            // 
            // m_menuItemEditPostProcessor
            // 
            this.m_menuItemEditPostProcessor.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.m_menuItemEditPostProcessor.MergeIndex = 1;
            this.m_menuItemEditPostProcessor.Name = "m_menuItemEditPostProcessor";
            this.m_menuItemEditPostProcessor.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemEditPostProcessor.Text = "s71256019";
            // 
            // m_menuItemViewPostProcessor
            // 
            this.m_menuItemViewPostProcessor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemSwitchToEditor,
            this.toolStripMenuItem12,
            this.m_menuItemSessionExplorer,
            this.m_menuItemOutputList,
            this.m_menuItemParametersValues});
            this.m_menuItemViewPostProcessor.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.m_menuItemViewPostProcessor.Name = "m_menuItemViewPostProcessor";
            this.m_menuItemViewPostProcessor.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemViewPostProcessor.Text = "s71256020";
            // 
            // m_menuItemSwitchToEditor
            // 
            this.m_menuItemSwitchToEditor.Name = "m_menuItemSwitchToEditor";
            this.m_menuItemSwitchToEditor.Size = new System.Drawing.Size(160, 22);
            this.m_menuItemSwitchToEditor.Text = "sSwitchToEditor";
            this.m_menuItemSwitchToEditor.Click += new System.EventHandler(this.SwitchToEditorHandler);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(157, 6);
            // 
            // m_menuItemSessionExplorer
            // 
            this.m_menuItemSessionExplorer.Checked = true;
            this.m_menuItemSessionExplorer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemSessionExplorer.Name = "m_menuItemSessionExplorer";
            this.m_menuItemSessionExplorer.Size = new System.Drawing.Size(160, 22);
            this.m_menuItemSessionExplorer.Tag = "Session";
            this.m_menuItemSessionExplorer.Text = "sSessionExplorer";
            this.m_menuItemSessionExplorer.Click += new System.EventHandler(this.ShowToolWindowHandler);
            // 
            // m_menuItemParametersValues
            // 
            this.m_menuItemParametersValues.Checked = true;
            this.m_menuItemParametersValues.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemParametersValues.Name = "m_menuItemParametersValues";
            this.m_menuItemParametersValues.Size = new System.Drawing.Size(160, 22);
            this.m_menuItemParametersValues.Tag = "DebugParametersValues";
            this.m_menuItemParametersValues.Text = "sParametersValues";
            this.m_menuItemParametersValues.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemOutputList
            // 
            this.m_menuItemOutputList.Checked = true;
            this.m_menuItemOutputList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_menuItemOutputList.Name = "m_menuItemOutputList";
            this.m_menuItemOutputList.Size = new System.Drawing.Size(160, 22);
            this.m_menuItemOutputList.Tag = "MessageList";
            this.m_menuItemOutputList.Text = "s71133076";
            this.m_menuItemOutputList.Click += new System.EventHandler(this.SwitchToolWindowVisibilityHandler);
            // 
            // m_menuItemToolsPostProcessor
            // 
            this.m_menuItemToolsPostProcessor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemProcess,
            this.m_menuItemProcessAll,
            this.m_menuItemProcessAsDebug});
            this.m_menuItemToolsPostProcessor.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.m_menuItemToolsPostProcessor.Name = "m_menuItemToolsPostProcessor";
            this.m_menuItemToolsPostProcessor.Size = new System.Drawing.Size(72, 20);
            this.m_menuItemToolsPostProcessor.Text = "s71256011";
            // 
            // m_menuItemProcess
            // 
            this.m_menuItemProcess.Enabled = false;
            this.m_menuItemProcess.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.cldataProcess;
            this.m_menuItemProcess.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemProcess.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.m_menuItemProcess.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemProcess.MergeIndex = 0;
            this.m_menuItemProcess.Name = "m_menuItemProcess";
            this.m_menuItemProcess.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F7 | System.Windows.Forms.Keys.Control)));
            this.m_menuItemProcess.Size = new System.Drawing.Size(211, 22);
            this.m_menuItemProcess.Text = "sProcess";
            this.m_menuItemProcess.Click += new System.EventHandler(this.CldataProcessSelectedHandler);
            // 
            // m_menuItemProcessAll
            // 
            this.m_menuItemProcessAll.Enabled = false;
            this.m_menuItemProcessAll.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.cldataProcessAll;
            this.m_menuItemProcessAll.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.m_menuItemProcessAll.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemProcessAll.MergeIndex = 1;
            this.m_menuItemProcessAll.Name = "m_menuItemProcessAll";
            this.m_menuItemProcessAll.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F7 | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.m_menuItemProcessAll.Size = new System.Drawing.Size(211, 22);
            this.m_menuItemProcessAll.Text = "sProcessAll";
            this.m_menuItemProcessAll.Click += new System.EventHandler(this.CldataProcessAllHandler);
            // 
            // m_menuItemProcessAsDebug
            // 
            this.m_menuItemProcessAsDebug.Enabled = false;
            this.m_menuItemProcessAsDebug.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_menuItemProcessAsDebug.MergeIndex = 2;
            this.m_menuItemProcessAsDebug.Name = "m_menuItemProcessAsDebug";
            this.m_menuItemProcessAsDebug.Size = new System.Drawing.Size(211, 22);
            this.m_menuItemProcessAsDebug.Text = "sProcessAsDebug";
            this.m_menuItemProcessAsDebug.Click += new System.EventHandler(this.CldataProcessAsDebugSelectedHandler);
            // 
            // m_statusControl
            // 
            this.m_statusControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_statusControl.Location = new System.Drawing.Point(0, 578);
            this.m_statusControl.Modifier = null;
            this.m_statusControl.Name = "m_statusControl";
            this.m_statusControl.Size = new System.Drawing.Size(800, 22);
            this.m_statusControl.TabIndex = 4;
            // 
            // guiMainForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.m_mainMenu);
            this.Controls.Add(this.m_statusControl);
            this.Controls.Add(this.m_menuPostProcessor);
            this.Controls.Add(this.m_menuEditor);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = false;
            this.MainMenuStrip = this.m_mainMenu;
            this.Name = "guiMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Veltelio.Postprocessor.Dom.Fundamental.domApplicationVersion.Name;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.m_mainToolBar.ResumeLayout(false);
            this.m_mainToolBar.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.m_tabControlPostProcessorOrEditor.ResumeLayout(false);
            this.m_tabPagePostProcessor.ResumeLayout(false);
            this.m_tabPageEditor.ResumeLayout(false);
            this.m_mainMenu.ResumeLayout(false);
            this.m_mainMenu.PerformLayout();
            this.m_menuEditor.ResumeLayout(false);
            this.m_menuEditor.PerformLayout();
            this.m_menuPostProcessor.ResumeLayout(false);
            this.m_menuPostProcessor.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
