using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.TreeView;
using Veltelio.Postprocessor.Controls.TreeView.NodeControls;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Shared base of the explorers: a tree of the option file's elements over a property grid of
    /// the selected one, a context menu with rename, copy, paste, delete and open in a new window,
    /// and in-place renaming through the explorer's rename command. Every change goes through the
    /// modification manager; the tree follows the notifications the option file raises.
    /// </summary>
    public abstract class guiExplorerBase : guiToolWindow
    {
        #region Fields

        protected uicTreeView m_treeView;
        protected TreeModel m_treeModel;
        protected SplitContainer m_splitContainer;
        protected guiPropertyGrid propertyGrid1;

        protected ContextMenuStrip m_menuStrip;
        protected ToolStripMenuItem m_menuRename;
        protected ToolStripMenuItem m_menuCopy;
        protected ToolStripMenuItem m_menuPaste;
        protected ToolStripMenuItem m_menuDelete;
        protected ToolStripMenuItem m_menuOpenInNewWindow;

        private TextBox m_renameBox;
        private eModificationCommand m_mcIdRename;

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised with the element whose document is to be shown.
        /// </summary>
        public event ParameterizedEventHandler<object> OpenDocument;

        /// <summary>
        /// Raised with the element whose document is to be shown on a new page.
        /// </summary>
        public event ParameterizedEventHandler<object> OpenDocumentInNewWindow;

        #endregion Events

        #region Constructors

        protected guiExplorerBase()
        {
            m_treeModel = new TreeModel();
            m_treeView = new guiExplorerTreeView();
            m_treeView.Dock = DockStyle.Fill;
            m_treeView.Model = m_treeModel;
            m_treeView.NodeControls.Add(new NodeIcon());
            m_treeView.NodeControls.Add(new NodeTextBox());
            m_treeView.SelectionChanged += (sender, args) => UpdatePropertyGrid(SelectedElement);
            m_treeView.NodeMouseDoubleClick += (sender, args) => OnOpenDocument(SelectedElement, false);
            m_treeView.MouseUp += m_treeView_MouseUp;
            m_treeView.KeyDown += m_treeView_KeyDown;

            m_renameBox = new TextBox();
            m_renameBox.Dock = DockStyle.Top;
            m_renameBox.Visible = false;
            m_renameBox.KeyDown += m_renameBox_KeyDown;
            m_renameBox.Leave += (sender, args) => EndRename(true);

            propertyGrid1 = new guiPropertyGrid();
            propertyGrid1.Dock = DockStyle.Fill;
            propertyGrid1.ToolbarVisible = false;

            m_splitContainer = new SplitContainer();
            m_splitContainer.Dock = DockStyle.Fill;
            m_splitContainer.Orientation = Orientation.Horizontal;
            m_splitContainer.Panel1.Controls.Add(m_treeView);
            m_splitContainer.Panel1.Controls.Add(m_renameBox);
            m_splitContainer.Panel2.Controls.Add(propertyGrid1);
            Controls.Add(m_splitContainer);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The element of the selected node; null for a folder node or no selection.
        /// </summary>
        public object SelectedElement
        {
            get
            {
                TreeNodeAdv node = m_treeView.SelectedNode;
                Node modelNode = node == null ? null : node.Tag as Node;
                return modelNode == null ? null : modelNode.Tag;
            }
        }

        /// <summary>
        /// The command an in-place rename runs with the element and its new name.
        /// </summary>
        public virtual eModificationCommand McIdRename
        {
            get { return m_mcIdRename; }
            set { m_mcIdRename = value; }
        }

        #endregion Properties

        #region Methods

        public override void InitializeNotificationHandlers()
        {
            Handlers.Add(eContext.Optfile, eAction.Activate, UpdateOptfileHandler);
            InitializePropertyGridNotificationHandlers();
            if (m_application != null)
            {
                // The grid has handlers of the same ids as the explorer's, so it is registered as a listener of its own.
                m_application.NotificationManager.Register(propertyGrid1);
            }
        }

        /// <summary>
        /// Adds the handlers that refresh the property grid; subclasses add theirs, then call this.
        /// </summary>
        public virtual void InitializePropertyGridNotificationHandlers()
        {
        }

        /// <summary>
        /// Rebuilds the explorer for the option file given as parameter [0].
        /// </summary>
        protected abstract void UpdateOptfileHandler(INotification a_notification);

        protected abstract Image GetElementNodeIcon(object a_element);

        protected virtual bool CanEditNode()
        {
            return SelectedElement != null;
        }

        protected virtual void DoRemove()
        {
        }

        protected virtual void DoCopy()
        {
        }

        /// <summary>
        /// Pastes the clipboard's elements into the option file through the "clipboard paste" command.
        /// </summary>
        protected virtual void DoPaste()
        {
            domOptfile optfile = m_application.Optfile;
            domClipboard clipboard = guiPasteWizard.Paste(optfile, SelectedElement, new domOptfileReaderUniversal(null).LoadClipboard());
            if (clipboard != null)
            {
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ClipboardPaste, optfile, clipboard);
            }
        }

        protected bool CanPaste()
        {
            return domClipboard.GetClipboardFormat() != eClipboardFormat.Empty;
        }

        /// <summary>
        /// Creates the menu items; subclasses add them to m_menuStrip in their order.
        /// </summary>
        protected virtual void InitializeContextMenu()
        {
            m_menuStrip = new ContextMenuStrip();
            m_menuRename = new ToolStripMenuItem(Strings.sRename, null, (sender, args) => BeginRename());
            m_menuCopy = new ToolStripMenuItem(Strings.sCopy, Properties.Resources.imgCopy, (sender, args) => DoCopy());
            m_menuPaste = new ToolStripMenuItem(Strings.sPaste, Properties.Resources.imgPaste, (sender, args) => DoPaste());
            m_menuDelete = new ToolStripMenuItem(Strings.sDelete, Properties.Resources.toolDelete, (sender, args) => DoRemove());
            m_menuOpenInNewWindow = new ToolStripMenuItem(Strings.sOpenInTheNewWindow, null, (sender, args) => OnOpenDocument(SelectedElement, true));
            m_menuRename.Name = "m_menuRename";
            m_menuCopy.Name = "m_menuCopy";
            m_menuPaste.Name = "m_menuPaste";
            m_menuDelete.Name = "m_menuDelete";
            m_menuOpenInNewWindow.Name = "m_menuOpenInNewWindow";
        }

        /// <summary>
        /// Sets which menu items show for the node and shows the menu at the position.
        /// </summary>
        protected virtual void ShowContextMenu(object a_sender, Node a_node, Point a_position)
        {
            m_menuStrip.Show(m_treeView, a_position);
        }

        /// <summary>
        /// Raises OpenDocument for the element; nothing for a folder node.
        /// </summary>
        protected void OnOpenDocument(object a_element, bool a_bNewWindow)
        {
            ParameterizedEventHandler<object> handler = a_bNewWindow ? OpenDocumentInNewWindow : OpenDocument;
            if (a_element != null && handler != null)
            {
                handler(this, new uicParameterizedEventArgs<object>(a_element));
            }
        }

        /// <summary>
        /// The model node that shows the element, or null.
        /// </summary>
        protected Node FindNodeByTag(object a_element)
        {
            return m_treeModel.Root.AllNodes.FirstOrDefault(o => o.Tag != null && o.Tag.Equals(a_element));
        }

        public void SelectNodeByTag(object a_element)
        {
            TreeNodeAdv node = m_treeView.AllNodes.FirstOrDefault(o => o.Tag is Node && a_element.Equals(((Node)o.Tag).Tag));
            if (node != null)
            {
                m_treeView.SelectedNode = node;
            }
        }

        /// <summary>
        /// Handler of the rename notification: parameter [1] is the renamed element.
        /// </summary>
        protected void Rename(INotification a_notification)
        {
            object element = ((object[])a_notification.Parameters)[1];
            Node node = FindNodeByTag(element);
            if (node != null)
            {
                node.Text = GetElementName(element);
                if (node.Parent != null && node.Parent.Nodes.Sorted)
                {
                    // Re-sorting puts the renamed node in its place.
                    node.Parent.Nodes.Sorted = true;
                }
            }
        }

        /// <summary>
        /// Handler of the remove notification: parameter [0] is the removed element.
        /// </summary>
        protected void Remove(INotification a_notification)
        {
            Node node = FindNodeByTag(((object[])a_notification.Parameters)[0]);
            if (node != null && node.Parent != null)
            {
                node.Parent.Nodes.Remove(node);
            }
        }

        /// <summary>
        /// The name the node of the element shows and a rename starts from.
        /// </summary>
        protected virtual string GetElementName(object a_element)
        {
            INamed named = a_element as INamed;
            return named == null ? null : named.Name;
        }

        public void UpdatePropertyGrid(object a_element)
        {
            propertyGrid1.SelectedObject = a_element;
        }

        public void UpdatePropertyGridSimple(INotification a_notification)
        {
            propertyGrid1.Refresh();
        }

        /// <summary>
        /// Starts the in-place rename of the selected element.
        /// </summary>
        public void BeginRename()
        {
            object element = SelectedElement;
            if (GetElementName(element) == null || !CanEditNode())
            {
                return;
            }
            m_renameBox.Text = GetElementName(element);
            m_renameBox.Tag = element;
            m_renameBox.Visible = true;
            m_renameBox.Focus();
            m_renameBox.SelectAll();
        }

        /// <summary>
        /// Ends the in-place rename; when accepted and changed, runs McIdRename with the element and the new name.
        /// </summary>
        public void EndRename(bool a_bAccept)
        {
            object element = m_renameBox.Tag;
            if (element == null)
            {
                return;
            }
            m_renameBox.Tag = null;
            m_renameBox.Visible = false;
            string sName = m_renameBox.Text.Trim();
            if (a_bAccept && sName.Length > 0 && sName != GetElementName(element))
            {
                DoRename(element, sName);
            }
            m_treeView.Focus();
        }

        /// <summary>
        /// Renames the element: runs McIdRename with the element and the new name.
        /// </summary>
        protected virtual void DoRename(object a_element, string a_sName)
        {
            domModificationManagerEx.ExecuteCommand(Modifier, McIdRename, a_element, a_sName);
        }

        private void m_renameBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                EndRename(e.KeyCode == Keys.Enter);
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void m_treeView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && m_menuStrip != null)
            {
                // A right click selects the node under it (the tree's input state), so the selected node is the clicked one.
                TreeNodeAdv node = m_treeView.SelectedNode;
                ShowContextMenu(sender, node == null ? null : node.Tag as Node, e.Location);
            }
        }

        private void m_treeView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.F2:
                    BeginRename();
                    break;
                case Keys.Delete:
                    if (CanEditNode())
                    {
                        DoRemove();
                    }
                    break;
                case Keys.Control | Keys.C:
                    DoCopy();
                    break;
                case Keys.Control | Keys.V:
                    if (CanPaste())
                    {
                        DoPaste();
                    }
                    break;
                case Keys.Enter:
                    OnOpenDocument(SelectedElement, false);
                    break;
                default:
                    return;
            }
            e.Handled = true;
        }

        #endregion Methods

        #region Dragging

        /// <summary>
        /// The explorers' tree: a drag carries the selected element as IDragDataSimple, as the block views take it.
        /// </summary>
        private class guiExplorerTreeView : uicTreeView
        {
            private Point? m_dragStart;

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                m_dragStart = e.Button == MouseButtons.Left ? e.Location : (Point?)null;
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                // The tree's own drag (of its nodes) is kept off; this one drags the element.
                bool bDragging = EnableDragging;
                EnableDragging = false;
                base.OnMouseMove(e);
                EnableDragging = bDragging;
                Node node = SelectedNode == null ? null : SelectedNode.Tag as Node;
                if (!bDragging || m_dragStart == null || e.Button != MouseButtons.Left || node == null || node.Tag == null
                    || (Math.Abs(e.X - m_dragStart.Value.X) <= SystemInformation.DragSize.Width
                        && Math.Abs(e.Y - m_dragStart.Value.Y) <= SystemInformation.DragSize.Height))
                {
                    return;
                }
                m_dragStart = null;
                DoDragDrop(new DataObject(typeof(IDragDataSimple).FullName, new guiDragData(node.Tag)), DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        private class guiDragData : IDragDataSimple
        {
            private readonly object m_dataObject;

            public guiDragData(object a_dataObject)
            {
                m_dataObject = a_dataObject;
            }

            public object DataObject
            {
                get { return m_dataObject; }
            }
        }

        #endregion Dragging
    }
}
