/*
 * Lists the option file's tables. Each new option file replaces Elements with its tables by name,
 * and table add, rename and remove notifications are handled one element at a time by the list
 * base. Adding goes through guiNewElementHelper, and the new table is then selected. Delete asks
 * for confirmation and runs the remove command with the table's parent. Copy saves the selected
 * table to the clipboard, and Paste is offered whenever CanPaste allows it.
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
    /// List explorer of the option file's tables, with add, rename, copy, paste and delete.
    /// </summary>
    public class guiExplorerOfTables : guiExplorerListBase<domTable>
    {
        #region Fields

        private ToolStripSeparator m_menuSeparator;
        private ToolStripMenuItem m_menuAddTable;

        #endregion Fields

        #region Constructors

        public guiExplorerOfTables()
        {
            m_sId = DefaultId;
            Name = "guiExplorerOfTables";
            Text = Strings.sTables;
            Icon = Resources.tableIcon;
            InitializeContextMenu();
            DockPage.Content = this;
            McIdRename = eModificationCommand.TableName;
        }

        #endregion Constructors

        #region Properties

        public static string DefaultId
        {
            get { return "Tables"; }
        }

        #endregion Properties

        #region Methods

        public override void InitializeNotificationHandlers()
        {
            base.InitializeNotificationHandlers();
            // The added table is the first item of the notification's parameter array; a non-table
            // becomes null.
            Handlers.Add(eContext.Table, eAction.Add, a_notification => AddElementNode(((object[])a_notification.Parameters)[0] as domTable));
            Handlers.Add(eContext.Table, eAction.Rename, Rename);
            Handlers.Add(eContext.Table, eAction.Remove, Remove);
        }

        protected override void UpdateOptfileHandler(INotification a_notification)
        {
            // The first parameter is the new option file; its tables are taken in the order of
            // ByName.
            Elements = (((object[])a_notification.Parameters)[0] as domOptfile).Tables.ByName.Values;
        }

        protected override Image GetElementNodeIcon(object a_element)
        {
            return Resources.tableNode;
        }

        protected override void InitializeContextMenu()
        {
            base.InitializeContextMenu();
            m_menuSeparator = new ToolStripSeparator();
            m_menuAddTable = new ToolStripMenuItem(Strings.sAdd, Resources.addTable, m_menuAddTable_Click);
            m_menuAddTable.Name = "m_menuAddTable";
            // Rename, copy, paste and delete come first, then a separator, add and open in new
            // window.
            m_menuStrip.Items.AddRange(new ToolStripItem[] { m_menuRename, m_menuCopy, m_menuPaste, m_menuDelete, m_menuSeparator, m_menuAddTable, m_menuOpenInNewWindow });
            m_menuStrip.Name = "m_menuTable";
        }

        protected override void ShowContextMenu(object a_sender, Node a_node, Point a_position)
        {
            // Paste depends only on CanPaste, so it appears even on empty space; the other item
            // actions appear only on a table node.
            bool isItem = a_node != null && a_node.Tag is domTable;
            m_menuRename.Visible = isItem;
            m_menuCopy.Visible = isItem;
            m_menuPaste.Visible = CanPaste();
            m_menuDelete.Visible = isItem;
            m_menuSeparator.Visible = isItem;
            m_menuOpenInNewWindow.Visible = isItem;
            m_menuStrip.Show(m_treeView, a_position);
        }

        private void m_menuAddTable_Click(object sender, EventArgs e)
        {
            // The table is created in the global application's option file. A null result, meaning
            // no table was made, selects nothing.
            domTable table = guiNewElementHelper.CreateTable(Modifier, guiGlobal.Instance.Application.Optfile.Tables);
            if (table != null)
            {
                SelectNodeByTag(table);
            }
        }

        protected override void DoRemove()
        {
            domTable table = SelectedObject;
            // With nothing selected, no dialog is shown; otherwise the delete happens only on Yes.
            if (table == null
                || DialogResult.Yes != guiConfirmationDialog.Show(string.Format(Strings.sDoYouDeleteText, table.Name), Strings.s71133486))
            {
                return;
            }
            // The remove command gets the table's parent as well as the table.
            domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TableRemove, table.Parent, table);
        }

        protected override void DoCopy()
        {
            if (SelectedObject != null)
            {
                // A clipboard object is built from the selected table and saved; with nothing
                // selected, Copy does nothing.
                domClipboardFactory.Instance.CreateClipboard(SelectedObject).Save();
            }
        }

        #endregion Methods
    }
}
