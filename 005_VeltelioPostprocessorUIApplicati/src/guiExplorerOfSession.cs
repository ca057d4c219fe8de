/*
 * Shows the session as a tree: the session root, the main option file with its satellites, then
 * the CLDATA folders and files ordered by Index, with each file's outputs beneath it. The tree is
 * rebuilt on session change, session load, option-file notifications and processing completion,
 * which is marshalled to the GUI thread, as well as after every menu command through RunAndUpdate.
 * Each rebuild restores the selection by object reference. Multiple selection feeds
 * SelectedCldataFiles to Process and Unload and the selected outputs to Delete. Folders are
 * renamed by command alone; CLDATA files and outputs are moved on disk first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.TreeView;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Session;
using Veltelio.Postprocessor.UI.ApplicationGui.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Tree explorer of the post-processor side: the session, its option file, its CLDATA folders
    /// and files and, under each CLDATA file, its outputs. The selected CLDATA files are what
    /// Process and Process as debug run; the context menu runs the session's cldata and output
    /// commands. Those commands raise no notification, so the tree is rebuilt after each of them.
    /// </summary>
    public class guiExplorerOfSession : guiExplorerTreeBase<object>
    {
        #region Fields

        private ToolStripMenuItem m_menuProcess;
        private ToolStripMenuItem m_menuProcessAsDebug;
        private ToolStripMenuItem m_menuAddCldataFiles;
        private ToolStripMenuItem m_menuAddCldataFolder;
        private ToolStripMenuItem m_menuCreateFolder;
        private ToolStripMenuItem m_menuRemoveFolder;
        private ToolStripMenuItem m_menuUnload;
        private ToolStripMenuItem m_menuUnloadAll;
        private ToolStripSeparator m_menuSeparator;
        /// <summary>
        /// Both dialogs are created once in InitializeContextMenu and reused for every add.
        /// </summary>
        private OpenFileDialog m_openFileDialog;
        private FolderBrowserDialog m_folderBrowserDialog;

        #endregion Fields

        #region Constructors

        public guiExplorerOfSession()
        {
            m_sId = DefaultId;
            Name = "guiExplorerOfSession";
            Text = Strings.sSession;
            Icon = Icon.FromHandle(Resources.iconSession.GetHicon());
            // Dragging is off, and multiple selection lets Process, Unload and Delete act on
            // several nodes at once.
            m_treeView.EnableDragging = false;
            m_treeView.SelectionMode = TreeSelectionMode.Multiple;
            InitializeContextMenu();
            DockPage.Content = this;
        }

        #endregion Constructors

        #region Properties

        public static string DefaultId
        {
            get { return "Session"; }
        }

        private domSession Session
        {
            // Null while there is no application; UpdateExplorer then leaves the tree empty.
            get { return m_application == null ? null : m_application.Session; }
        }

        /// <summary>
        /// The selected CLDATA files and folders (what Process runs).
        /// </summary>
        public IEnumerable<domCldataFileObject> SelectedCldataFiles
        {
            get
            {
                // Each selected node's Tag holds the tree Node, whose own Tag is the element.
                // Folders are domCldataFileObject too, so they are included. The result is a list
                // copy taken at the moment of the call.
                return m_treeView.SelectedNodes.Select(o => ((Node)o.Tag).Tag).OfType<domCldataFileObject>().ToList();
            }
        }

        /// <summary>
        /// The CLDATA list new files and folders go to: the selected folder's, else the session's.
        /// </summary>
        private domCldataFileList TargetCldataList
        {
            get
            {
                domCldataFolder folder = SelectedElement as domCldataFolder;
                // Any selection other than a folder, including a file inside a folder, sends new
                // items to the session's top-level list.
                return folder != null ? folder.CldataFiles : Session.CldataFiles;
            }
        }

        #endregion Properties

        #region Methods

        public override void InitializeNotificationHandlers()
        {
            base.InitializeNotificationHandlers();
            Handlers.Add(eContext.Application, eAction.Session, a_notification => UpdateExplorer());
            Handlers.Add(eContext.Session, eAction.Load, a_notification => UpdateExplorer());
            // Outputs are added as processing completes, on the processing thread.
            Handlers.Add(eContext.Processor, eAction.Completed, a_notification => UpdateExplorerOnGuiThread());
            Handlers.Add(eContext.Processor, eAction.CompletedPartial, a_notification => UpdateExplorerOnGuiThread());
        }

        protected override void UpdateOptfileHandler(INotification a_notification)
        {
            // Only a redraw is needed, because the option file is read from the session on each
            // rebuild.
            UpdateExplorer();
        }

        private void UpdateExplorerOnGuiThread()
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the rebuild on the GUI thread and returns without making the
                // processing thread wait for it.
                BeginInvoke(new MethodInvoker(UpdateExplorer));
            }
            else
            {
                UpdateExplorer();
            }
        }

        /// <summary>
        /// Rebuilds the tree from the session; for the main window after its CLDATA commands.
        /// </summary>
        public void Reload()
        {
            UpdateExplorer();
        }

        protected override void UpdateExplorer()
        {
            // Restored by reference after the rebuild; an element no longer in the session, such
            // as an unloaded file, has no node and is not reselected.
            object selected = SelectedElement;
            m_treeView.BeginUpdate();
            m_treeModel.Nodes.Clear();
            domSession session = Session;
            if (session != null)
            {
                Node sessionNode = new Node(session.Name);
                sessionNode.Tag = session;
                sessionNode.NodeIcon = Resources.iconSession;
                m_treeModel.Nodes.Add(sessionNode);
                if (session.OptfileMain != null)
                {
                    Node optfileNode = AddNode(sessionNode, session.OptfileMain, session.OptfileMain.Name);
                    // Satellite option files are nested under the main option file's node.
                    foreach (domOptfile satellite in session.OptfileMain.OptfileSatellites.Values)
                    {
                        AddNode(optfileNode, satellite, satellite.Name);
                    }
                    optfileNode.Expanded = true;
                }
                AddCldataNodes(sessionNode, session.CldataFiles);
                sessionNode.Expanded = true;
            }
            m_treeView.EndUpdate();
            if (selected != null)
            {
                SelectNodeByTag(selected);
            }
        }

        private void AddCldataNodes(Node a_parent, domCldataFileList a_list)
        {
            // Recursive: a folder's node gets its own list's items beneath it; any other item is
            // treated as a CLDATA file and its outputs are listed under it.
            foreach (domCldataFileObject item in a_list.Values.OrderBy(o => o.Index))
            {
                Node node = AddNode(a_parent, item, item.Name);
                domCldataFolder folder = item as domCldataFolder;
                if (folder != null)
                {
                    AddCldataNodes(node, folder.CldataFiles);
                }
                else
                {
                    foreach (domOutputFileBase output in ((domCldataFile)item).OutputFiles.Values)
                    {
                        AddNode(node, output, output.Name);
                    }
                }
                node.Expanded = true;
            }
        }

        protected override Image GetElementNodeIcon(object a_element)
        {
            if (a_element is domOptfile)
            {
                return Resources.iconOptfile;
            }
            if (a_element is domCldataFolder)
            {
                return Resources.folderOpen;
            }
            if (a_element is domCldataFile)
            {
                return Resources.iconCldata;
            }
            domOutputFileBase output = a_element as domOutputFileBase;
            if (output != null)
            {
                // Errors take precedence, so a debug output with errors shows the error icon.
                if (output.HasErrors)
                {
                    return Resources.iconError;
                }
                return output.IsDebug ? Resources.iconDbg : Resources.iconTap;
            }
            return null;
        }

        protected override string GetElementName(object a_element)
        {
            domCldataFileObject cldata = a_element as domCldataFileObject;
            if (cldata != null)
            {
                return cldata.Name;
            }
            domOutputFileBase output = a_element as domOutputFileBase;
            // Debug outputs, the session and option files give null, which both disables in-place
            // editing and hides Rename.
            return output == null || output.IsDebug ? null : output.Name;
        }

        protected override bool CanEditNode()
        {
            return GetElementName(SelectedElement) != null;
        }

        /// <summary>
        /// A CLDATA file or output is renamed on disk, then in the session; a folder in the session only.
        /// </summary>
        protected override void DoRename(object a_element, string a_sName)
        {
            domCldataFolder folder = a_element as domCldataFolder;
            if (folder != null)
            {
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CldataFolderRename, folder, a_sName);
            }
            else
            {
                // Reached for CLDATA files and non-debug outputs, the only other elements with a
                // name.
                IFileInfo file = (IFileInfo)a_element;
                string sOld = file.File.FullName;
                // The new name stays in the same directory: renaming C:\jobs\a.cut to b.cut
                // targets C:\jobs\b.cut.
                string sNew = Path.Combine(file.File.DirectoryName, a_sName);
                try
                {
                    // If the move fails, for example because the target exists or the file is
                    // locked, the message is shown and the session is left unchanged.
                    File.Move(sOld, sNew);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, Strings.sError);
                    return;
                }
                // The rename command receives the old and new full paths rather than the element.
                domModificationManagerEx.ExecuteCommand(Modifier,
                    a_element is domCldataFile ? eModificationCommand.CldataRename : eModificationCommand.OutputRename, sOld, sNew);
            }
            // Rebuilt so the tree shows the new name.
            UpdateExplorer();
        }

        protected override void InitializeContextMenu()
        {
            base.InitializeContextMenu();
            // Both process items share Process and differ only in the command they run.
            m_menuProcess = new ToolStripMenuItem(Strings.sProcess, Resources.cldataProcess, (sender, args) => Process(eModificationCommand.ApplicationProcess));
            m_menuProcessAsDebug = new ToolStripMenuItem(Strings.sProcessAsDebug, null, (sender, args) => Process(eModificationCommand.ApplicationProcessAsDebug));
            m_menuAddCldataFiles = new ToolStripMenuItem(Strings.sAddCldataFiles, Resources.AddCldata, m_menuAddCldataFiles_Click);
            m_menuAddCldataFolder = new ToolStripMenuItem(Strings.sAddCldataFolder, null, m_menuAddCldataFolder_Click);
            m_menuCreateFolder = new ToolStripMenuItem(Strings.sCreateFolder, Resources.folderOpen,
                (sender, args) => RunAndUpdate(eModificationCommand.CldataCreateFolder, TargetCldataList, string.Empty));
            m_menuRemoveFolder = new ToolStripMenuItem(Strings.sRemoveFolder, null,
                (sender, args) => RunAndUpdate(eModificationCommand.CldataRemoveFolder, SelectedElement));
            m_menuUnload = new ToolStripMenuItem(Strings.sUnload, null,
                (sender, args) => RunAndUpdate(eModificationCommand.CldataUnload, SelectedCldataFiles.OfType<domCldataFile>().Select(o => o.Id).ToArray()));
            m_menuUnloadAll = new ToolStripMenuItem(Strings.sUnloadAllCldata, null,
                (sender, args) => RunAndUpdate(eModificationCommand.CldataUnloadAll, Session.CldataFiles));
            m_menuSeparator = new ToolStripSeparator();
            m_openFileDialog = new OpenFileDialog();
            m_openFileDialog.Multiselect = true;
            // The first filter entry shows *.cut and *.cxm files; the second shows all files.
            m_openFileDialog.Filter = "CLDATA (*.cut;*.cxm)|*.cut;*.cxm|All files|*.*";
            m_folderBrowserDialog = new FolderBrowserDialog();

            m_menuStrip.Items.AddRange(new ToolStripItem[] {
                m_menuProcess,
                m_menuProcessAsDebug,
                m_menuSeparator,
                m_menuAddCldataFiles,
                m_menuAddCldataFolder,
                m_menuCreateFolder,
                m_menuRename,
                m_menuRemoveFolder,
                m_menuUnload,
                m_menuUnloadAll,
                m_menuDelete });
            m_menuStrip.Name = "m_menuSession";
        }

        protected override void ShowContextMenu(object a_sender, Node a_node, Point a_position)
        {
            // The element's type picks the items. For a folder: Process, Process as debug, the
            // adds, create folder, rename and remove folder. For a file: Process, Process as
            // debug, rename and unload. For the session: the adds, create folder and unload all.
            // For an output: the adds (into the session's list), delete and, unless it is debug,
            // rename.
            object element = a_node == null ? null : a_node.Tag;
            bool isCldata = element is domCldataFileObject;
            bool isFolder = element is domCldataFolder;
            m_menuProcess.Visible = isCldata;
            m_menuProcessAsDebug.Visible = isCldata;
            m_menuSeparator.Visible = isCldata;
            m_menuAddCldataFiles.Visible = !isCldata || isFolder;
            m_menuAddCldataFolder.Visible = !isCldata || isFolder;
            m_menuCreateFolder.Visible = !isCldata || isFolder;
            m_menuRename.Visible = GetElementName(element) != null;
            m_menuRemoveFolder.Visible = isFolder;
            m_menuUnload.Visible = element is domCldataFile;
            m_menuUnloadAll.Visible = element is domSession;
            m_menuDelete.Visible = element is domOutputFileBase;
            m_menuStrip.Show(m_treeView, a_position);
        }

        private void RunAndUpdate(eModificationCommand a_command, params object[] a_parameters)
        {
            // The parameters are passed on unchanged, and the tree is rebuilt after the command.
            domModificationManagerEx.ExecuteCommand(Modifier, a_command, a_parameters);
            UpdateExplorer();
        }

        private void Process(eModificationCommand a_command)
        {
            // With nothing selected, no command runs. The selection may mix files and folders.
            List<domCldataFileObject> files = SelectedCldataFiles.ToList();
            if (files.Count > 0)
            {
                domModificationManagerEx.ExecuteCommand(Modifier, a_command, files);
            }
        }

        private void m_menuAddCldataFiles_Click(object sender, EventArgs e)
        {
            if (m_openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen files go to TargetCldataList, so a selected folder receives them.
                RunAndUpdate(eModificationCommand.CldataAdd, m_openFileDialog.FileNames, null, TargetCldataList);
            }
        }

        private void m_menuAddCldataFolder_Click(object sender, EventArgs e)
        {
            if (m_folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                RunAndUpdate(eModificationCommand.CldataAddFolder, m_folderBrowserDialog.SelectedPath, TargetCldataList);
            }
        }

        /// <summary>
        /// Deletes the selected outputs (files and entries) after confirmation.
        /// </summary>
        protected override void DoRemove()
        {
            // Only selected outputs count, by Id. The confirmation lists them joined by ", ", for
            // example "a.tap, b.tap". With none selected, no dialog is shown.
            string[] outputs = m_treeView.SelectedNodes.Select(o => ((Node)o.Tag).Tag).OfType<domOutputFileBase>().Select(o => o.Id).ToArray();
            if (outputs.Length == 0
                || DialogResult.Yes != guiConfirmationDialog.Show(string.Format(Strings.sDoYouDeleteText, string.Join(", ", outputs)), Strings.s71133486))
            {
                return;
            }
            RunAndUpdate(eModificationCommand.OutputDelete, outputs);
        }

        #endregion Methods
    }
}
