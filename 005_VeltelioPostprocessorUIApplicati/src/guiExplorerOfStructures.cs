/*
 * Lists the option file's structures. Each new option file replaces Elements with its structures
 * by name, and structure add, rename and remove notifications are handled one element at a time by
 * the list base. Adding goes through guiNewElementHelper, and the new structure is then selected.
 * Delete asks for confirmation and runs the remove command with the structure's parent. Copy saves
 * the selected structure to the clipboard, and Paste is offered whenever CanPaste allows it.
 */
using System;
using System.Drawing;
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
    /// List explorer of the option file's structures, with add, rename, copy, paste and delete.
    /// </summary>
    public class guiExplorerOfStructures : guiExplorerListBase<domStructure>
    {
        #region Fields

        private ToolStripSeparator m_menuSeparator;
        private ToolStripMenuItem m_menuAddStructure;

        #endregion Fields

        #region Constructors

        public guiExplorerOfStructures()
        {
            m_sId = DefaultId;
            Name = "guiExplorerOfStructures";
            Text = Strings.sStructures;
            Icon = Resources.structIcon;
            InitializeContextMenu();
            DockPage.Content = this;
            McIdRename = eModificationCommand.StructureName;
        }

        #endregion Constructors

        #region Properties

        public static string DefaultId
        {
            get { return "Structures"; }
        }

        #endregion Properties

        #region Methods

        public override void InitializeNotificationHandlers()
        {
            base.InitializeNotificationHandlers();
            // The added structure is the first item of the notification's parameter array; a
            // non-structure becomes null.
            Handlers.Add(eContext.Structure, eAction.Add, a_notification => AddElementNode(((object[])a_notification.Parameters)[0] as domStructure));
            Handlers.Add(eContext.Structure, eAction.Rename, Rename);
            Handlers.Add(eContext.Structure, eAction.Remove, Remove);
        }

        protected override void UpdateOptfileHandler(INotification a_notification)
        {
            // The first parameter is the new option file; its structures are taken in the order of
            // ByName.
            Elements = (((object[])a_notification.Parameters)[0] as domOptfile).Structures.ByName.Values;
        }

        protected override Image GetElementNodeIcon(object a_element)
        {
            return Resources.structNode;
        }

        protected override void InitializeContextMenu()
        {
            base.InitializeContextMenu();
            m_menuSeparator = new ToolStripSeparator();
            m_menuAddStructure = new ToolStripMenuItem(Strings.sAdd, Resources.addStruct, m_menuAddStructure_Click);
            m_menuAddStructure.Name = "m_menuAddStructure";
            // Rename, copy, paste and delete come first, then a separator, add and open in new
            // window.
            m_menuStrip.Items.AddRange(new ToolStripItem[] { m_menuRename, m_menuCopy, m_menuPaste, m_menuDelete, m_menuSeparator, m_menuAddStructure, m_menuOpenInNewWindow });
            m_menuStrip.Name = "m_menuStructure";
        }

        protected override void ShowContextMenu(object a_sender, Node a_node, Point a_position)
        {
            // Paste depends only on CanPaste, so it appears even on empty space; the other item
            // actions appear only on a structure node.
            bool isItem = a_node != null && a_node.Tag is domStructure;
            m_menuRename.Visible = isItem;
            m_menuCopy.Visible = isItem;
            m_menuPaste.Visible = CanPaste();
            m_menuDelete.Visible = isItem;
            m_menuSeparator.Visible = isItem;
            m_menuOpenInNewWindow.Visible = isItem;
            m_menuStrip.Show(m_treeView, a_position);
        }

        private void m_menuAddStructure_Click(object sender, EventArgs e)
        {
            // The structure is created in the global application's option file. A null result,
            // meaning no structure was made, selects nothing.
            domStructure structure = guiNewElementHelper.CreateStructure(Modifier, guiGlobal.Instance.Application.Optfile.Structures);
            if (structure != null)
            {
                SelectNodeByTag(structure);
            }
        }

        protected override void DoRemove()
        {
            domStructure structure = SelectedObject;
            // With nothing selected, no dialog is shown; otherwise the delete happens only on Yes.
            if (structure == null
                || DialogResult.Yes != guiConfirmationDialog.Show(string.Format(Strings.sDoYouDeleteText, structure.Name), Strings.s71133486))
            {
                return;
            }
            // The remove command gets the structure's parent as well as the structure.
            domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.StructureRemove, structure.Parent, structure);
        }

        protected override void DoCopy()
        {
            if (SelectedObject != null)
            {
                // A clipboard object is built from the selected structure and saved; with nothing
                // selected, Copy does nothing.
                domClipboardFactory.Instance.CreateClipboard(SelectedObject).Save();
            }
        }

        #endregion Methods
    }
}
