/*
 * Shows the option file's commands in one folder per category and keeps that tree in step with the
 * option file. The option file comes in through the optfile activate notification, which stores it
 * and rebuilds the whole tree from Elements. Command add, rename and remove notifications then
 * patch single nodes. The menu and key actions do not edit the tree: they go through the
 * modification manager, the clipboard or the new-element helper, and the tree changes only through
 * those handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.TreeView;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Tree explorer of the option file's commands, one folder per command category. User
    /// commands can be added, renamed and deleted; all commands can be copied.
    /// </summary>
    public class guiExplorerOfCommands : guiExplorerTreeBase<domCommandBase>
    {
        #region Fields

        private ToolStripSeparator m_menuSeparator;
        private ToolStripMenuItem m_menuAddCommand;
        private domOptfile m_optfile;

        #endregion Fields

        #region Constructors

        public guiExplorerOfCommands()
        {
            m_sId = DefaultId;
            Name = "guiExplorerOfCommands";
            Text = Strings.sCommands;
            Icon = Resources.commandIcon;
            // Must run in the constructor: the tree's right-click handler shows no menu while
            // m_menuStrip is null.
            InitializeContextMenu();
            DockPage.Content = this;
            // EndRename passes this command, the element and the trimmed new name to DoRename, so
            // in-place renames go through the modification manager as CommandName.
            McIdRename = eModificationCommand.CommandName;
        }

        #endregion Constructors

        #region Properties

        public static string DefaultId
        {
            get { return "Commands"; }
        }

        public override IEnumerable<domCommandBase> Elements
        {
            // With no option file yet, an empty array lets UpdateExplorer build an empty tree
            // instead of failing on null. The setter ignores its value, so the list always comes
            // from m_optfile.
            get { return m_optfile == null ? new domCommandBase[0] : m_optfile.Commands.Values; }
            set { }
        }

        #endregion Properties

        #region Methods

        public override void InitializeNotificationHandlers()
        {
            base.InitializeNotificationHandlers();
            // Parameter [0] is cast with as, so anything other than a command reaches
            // AddElementNode as null.
            Handlers.Add(eContext.Command, eAction.Add, a_notification => AddElementNode(((object[])a_notification.Parameters)[0] as domCommandBase));
            Handlers.Add(eContext.Command, eAction.Rename, Rename);
            Handlers.Add(eContext.Command, eAction.Remove, Remove);
        }

        protected override void UpdateOptfileHandler(INotification a_notification)
        {
            // A parameter that is not a domOptfile leaves m_optfile null, and the rebuild then
            // shows no folders.
            m_optfile = ((object[])a_notification.Parameters)[0] as domOptfile;
            UpdateExplorer();
        }

        /// <summary>
        /// One folder per category that has commands, in the categories' order; commands by name.
        /// </summary>
        protected override void UpdateExplorer()
        {
            m_treeView.BeginUpdate();
            m_treeModel.Nodes.Clear();
            // GroupBy makes groups only for categories that have commands, so empty categories get
            // no folder. OrderBy sorts by enum value: commands in categories 2 and 0 give folder
            // 0, then folder 2.
            foreach (IGrouping<eCommandCategory, domCommandBase> category in Elements.GroupBy(o => o.Category).OrderBy(o => o.Key))
            {
                // Folder nodes get no Tag, so SelectedElement is null on a folder and nothing can
                // be renamed, deleted or opened there.
                Node folder = new Node(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eCommandCategory), category.Key));
                folder.NodeIcon = Resources.folderOpen;
                m_treeModel.Nodes.Add(folder);
                foreach (domCommandBase command in category.OrderBy(o => o.Name))
                {
                    AddNode(folder, command, command.Name);
                }
            }
            m_treeView.EndUpdate();
            // The previous selection's nodes are gone, so the grid is cleared.
            UpdatePropertyGrid(null);
        }

        protected override Image GetElementNodeIcon(object a_element)
        {
            // Any state other than Active or Disallowed gets the inactive icon.
            switch (((domCommandBase)a_element).State)
            {
                case eCommandState.Active:
                    return Resources.editorCommandActive;
                case eCommandState.Disallowed:
                    return Resources.editorCommandDisallowed;
                default:
                    return Resources.editorCommandInactive;
            }
        }

        protected override void InitializeContextMenu()
        {
            base.InitializeContextMenu();
            m_menuSeparator = new ToolStripSeparator();
            m_menuAddCommand = new ToolStripMenuItem(Strings.sAdd, Resources.addCommand, m_menuAddCommand_Click);
            m_menuAddCommand.Name = "m_menuAddCommand";
            m_menuStrip.Items.AddRange(new ToolStripItem[] { m_menuRename, m_menuCopy, m_menuPaste, m_menuDelete, m_menuSeparator, m_menuAddCommand, m_menuOpenInNewWindow });
            m_menuStrip.Name = "m_menuCommand";
        }

        protected override void ShowContextMenu(object a_sender, Node a_node, Point a_position)
        {
            // On a folder or on empty space, only Paste (when the clipboard has data) and Add
            // show. Rename and Delete show for every command but are enabled only for user
            // commands.
            bool isItem = a_node != null && a_node.Tag is domCommandBase;
            m_menuRename.Visible = isItem;
            m_menuRename.Enabled = CanEditNode();
            m_menuCopy.Visible = isItem;
            m_menuPaste.Visible = CanPaste();
            m_menuDelete.Visible = isItem;
            m_menuDelete.Enabled = CanEditNode();
            m_menuSeparator.Visible = isItem;
            m_menuOpenInNewWindow.Visible = isItem;
            m_menuStrip.Show(m_treeView, a_position);
        }

        /// <summary>
        /// Only user commands are renamed and deleted.
        /// </summary>
        protected override bool CanEditNode()
        {
            // Built-in commands can be copied and opened but not renamed or deleted. The F2 and
            // Delete keys are held back by the same check.
            return SelectedObject != null && SelectedObject.IsUser;
        }

        private void m_menuAddCommand_Click(object sender, EventArgs e)
        {
            domCommandBase command = guiNewElementHelper.CreateCommand(Modifier, guiGlobal.Instance.Application.Optfile);
            // A null result leaves the selection unchanged. SelectNodeByTag also selects nothing
            // if no node carries the command yet.
            if (command != null)
            {
                SelectNodeByTag(command);
            }
        }

        protected override void DoRemove()
        {
            domCommandBase command = SelectedObject;
            // CanEditNode is tested first, so command.Name is never read for a null or built-in
            // selection. Only a Yes answer goes on.
            if (!CanEditNode()
                || DialogResult.Yes != guiConfirmationDialog.Show(string.Format(Strings.sDoYouDeleteText, command.Name), Strings.s71133486))
            {
                return;
            }
            // The tree is not touched here. The node goes when the Remove handler registered for
            // command remove notifications runs.
            domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommandRemove, command.Parent, command);
        }

        protected override void DoCopy()
        {
            if (SelectedObject != null)
            {
                // On a folder or with no selection, nothing is saved.
                domClipboardFactory.Instance.CreateClipboard(SelectedObject).Save();
            }
        }

        #endregion Methods
    }
}
