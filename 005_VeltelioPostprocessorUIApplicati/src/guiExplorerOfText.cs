/*
 * Lists the texts of the current optfile and offers commands to add, rename, copy, paste, delete
 * and open them in a new window. The list is replaced with the optfile's texts, taken by name,
 * whenever an optfile-update notification arrives. Add, rename and remove notifications for texts
 * update single nodes in between. Changes go through Modifier, either by the new-element helper or
 * by modification commands.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.TreeView;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public class guiExplorerOfText : guiExplorerListBase<domText>
    {
        private ToolStripSeparator m_menuSeparator;
        private ToolStripMenuItem m_menuAddText;

        private static string m_defaultId = "Text";

        public guiExplorerOfText()
        {
            m_sId = DefaultId;

            Text = "Text";

            Icon = Resources.textIcon;

            InitializeContextMenu();

            DockPage.Content = this;

            // Texts have only one kind of element, so the rename command is fixed here once
            // instead of being chosen per selection.
            McIdRename = eModificationCommand.TextName;
        }

        public override void InitializePropertyGridNotificationHandlers()
        {
            // After a text is renamed, the property grid is refreshed with the second notification
            // parameter.
            propertyGrid1.Handlers.Add(eContext.Text, eAction.Rename, o => UpdatePropertyGrid(((object[])o.Parameters)[1]));
            base.InitializePropertyGridNotificationHandlers();
        }
        public new static string DefaultId
        {
            get
            {
                return m_defaultId;
            }
        }




        /// <summary>
        /// Every node gets the same text icon, whatever the element.
        /// </summary>
        protected override System.Drawing.Image GetElementNodeIcon(object a_element)
        {
            return Resources.textNode;
        }
        
       

        public override void InitializeNotificationHandlers()
        {
            base.InitializeNotificationHandlers();

            // Add nodes to treeview.
            Handlers.Add(eContext.Text, eAction.Add, a_notification => AddElementNode(((object[])a_notification.Parameters)[0] as domText));
            Handlers.Add(eContext.Text, eAction.Rename, Rename);
            Handlers.Add(eContext.Text, eAction.Remove, Remove);
        }

        /// <summary>
        /// Method for updating the contents of the explorer if any changes are made to the Optfile model.
        /// </summary>
        /// <param name="a_notification">The notification which triggered the method.</param>
        protected override void UpdateOptfileHandler(INotification a_notification)
        {
            // Replaces the listed elements with the values of the Texts ByName map of the optfile
            // in the first notification parameter.
            Elements = ((((object[])a_notification.Parameters)[0] as domOptfile).Texts).ByName.Values;
        }


        protected override void InitializeContextMenu()
        {
            base.InitializeContextMenu();

            m_menuSeparator = new ToolStripSeparator();
            m_menuAddText = new ToolStripMenuItem();

            m_menuStrip.Items.AddRange(new ToolStripItem[] {
                m_menuRename,
                m_menuCopy,
                m_menuPaste,
                m_menuDelete,
                m_menuSeparator,
                m_menuAddText,
                m_menuOpenInNewWindow });
            m_menuStrip.Name = "m_menuText";

            // 
            // 
            // m_menuAddText
            // 

            m_menuAddText.Name = "m_menuAddText";
            m_menuAddText.Text = Strings.s71471001;
            m_menuAddText.Click += m_menuAddText_Click;
            m_menuAddText.Image = Resources.addText;
        }

        private void m_menuAddText_Click(object sender, EventArgs e)
        {
            // Creates a text in the current application optfile and selects its node if one was
            // created.
            domText newText = guiNewElementHelper.CreateText(Modifier, guiGlobal.Instance.Application.Optfile.Texts);

            if (newText != null)
            {
                SelectNodeByTag(newText);
            }
        }

        /// <summary>
        /// event raised by explorer before it shows context menu.
        /// Context of menu item is selected object.
        /// </summary>
        /// <param name="a_sender">Sender of the event.</param>
        /// <param name="a_node">Node the menu is shown for.</param>
        /// <param name="a_position">Position of the menu.</param>
        protected override void ShowContextMenu(object a_sender, Node a_node, System.Drawing.Point a_position)
        {
            // item stays null for empty space or a node without a domText tag, which hides all
            // item commands.
            domText item = null;

            if (a_node != null && a_node.Tag != null)
            {
                item = a_node.Tag as domText;
            }

            bool isItem = item != null;

            m_menuRename.Visible = isItem;
            m_menuCopy.Visible = isItem;
            // Paste depends only on CanPaste, so it can appear on an item as well as on empty
            // space.
            m_menuPaste.Visible = CanPaste();
            m_menuDelete.Visible = isItem;
            m_menuSeparator.Visible = isItem;
            m_menuOpenInNewWindow.Visible = isItem;
            m_menuStrip.Show(m_treeView, a_position);
        }

        /// <summary>
        /// Any selected text can be edited.
        /// </summary>
        protected override bool CanEditNode()
        {
            return SelectedObject != null;
        }

        /// <summary>
        /// remove selected object.
        /// Called when it is confirmed that selected object
        /// can be chnaged.
        /// </summary>
        protected override void DoRemove()
        {
            // Does nothing without a selection. Choosing anything but Yes in the confirmation
            // cancels. Otherwise the text is removed from its parent through Modifier.
            domText name = SelectedObject;

            if (name == null)
            {
                return;
            }
            if (DialogResult.Yes != guiConfirmationDialog.Show(string.Format(Strings.sDoYouDeleteText, name.Name), Strings.s71133486))
            {
                return;
            }
            domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TextRemove, name.Parent, name);
        }

        /// <summary>
        /// copy selected object (item type defined) into clipboard.
        /// </summary>
        protected override void DoCopy()
        {
            // Does nothing without a selection; otherwise the selected text is saved to the
            // clipboard.
            domText name = SelectedObject;

            if (name == null)
            {
                return;
            }
            domClipboardFactory.Instance.CreateClipboard(name).Save();
        }

    }
}
