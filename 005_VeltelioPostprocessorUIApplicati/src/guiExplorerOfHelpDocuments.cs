/*
 * Shows the help documents and help images of the current optfile as a tree with two fixed folder
 * nodes, and offers context-menu commands to create, import, save, edit, view, rename, copy,
 * delete and add help items. The tree is rebuilt from the optfile passed in the optfile-update
 * notification; add, rename and remove notifications update single nodes in between.
 * ShowContextMenu records the clicked document or image in m_helpDocument and m_helpImage, and the
 * save, edit and web-view handlers act on that recorded item. For this to work, the context menu
 * has to be shown before those commands run. Changes to the model go through the modification
 * commands or the new-element helper together with Modifier, while editing and web viewing are
 * passed to subscribers through the OpenForEdit and ViewWebDoc events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.TreeView;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Tree explorer whose elements are the documents and images of one optfile, grouped under two
    /// folder nodes.
    /// </summary>
    public class guiExplorerOfHelpDocuments : guiExplorerTreeBase<INamed>
    {
        private ToolStripSeparator m_menuSeparator;
        private ToolStripMenuItem m_menuCreateNewDocument;
        private ToolStripMenuItem m_menuOpenExistentDocument;
        private ToolStripMenuItem m_menuSaveCurrentDocument;
        private ToolStripMenuItem m_menuEditDocumentView;
        private ToolStripMenuItem m_menuWebDocumentView;
        private ToolStripMenuItem m_menuAddHelpImage;
        private OpenFileDialog m_openFileDialog;
        private SaveFileDialog m_saveFileDialog;
        private domHelpDocument m_helpDocument;
        private domHelpImage m_helpImage;
        /// <summary>
        /// Folder the open and save dialogs start in. It begins as the last optfile folder and is
        /// replaced after each dialog confirmed with OK. It is only used when Directory.Exists
        /// still finds it.
        /// </summary>
        private string m_fileDialogInitialDirectory = guiSettings.LastOptfileFolder;
        /// <summary>
        /// The shown code of this class never uses this field.
        /// </summary>
        protected WebBrowser m_webBrowser;

        /// <summary>
        /// Static identifier that the constructor copies into m_sId and that DefaultId returns.
        /// </summary>
        private static string m_defaultId = "HelpDocuments";

        /// <summary>
        /// The two folder roots are created once in the constructor. UpdateExplorer clears only
        /// their children, so these references stay valid for as long as the explorer exists.
        /// </summary>
        private Node m_nodeHelpDocuments;
        private Node m_nodeHelpImages;

        /// <summary>
        /// Optfile that Elements enumerates. It is set only by UpdateOptfileHandler, so Elements
        /// and UpdateExplorer need that notification to have arrived first.
        /// </summary>
        private domOptfile m_optfile;

        /// <summary>
        /// Raised with the help document to open in an editor, both after Create and from the Edit
        /// command.
        /// </summary>
        public event ParameterizedEventHandler<object> OpenForEdit;
        public event ParameterizedEventHandler<object> ViewWebDoc;

        /// <summary>
        /// Builds the context menu and the two empty folder nodes. Element nodes appear under them
        /// once the optfile notification triggers UpdateExplorer.
        /// </summary>
        public guiExplorerOfHelpDocuments()
        {
            m_sId = DefaultId;

            Text = Strings.sExplorerOfHelpDocumentsName;

            Icon = Resources.HelpDocumentIcon;

            InitializeContextMenu();

            DockPage.Content = this;

            m_nodeHelpDocuments = new Node(Strings.sHelpDocuments);
            m_nodeHelpDocuments.NodeIcon = Resources.folderOpen;
            m_treeModel.Nodes.Add(m_nodeHelpDocuments);
            m_nodeHelpImages = new Node(Strings.sHelpImages);
            m_nodeHelpImages.NodeIcon = Resources.folderOpen;
            m_treeModel.Nodes.Add(m_nodeHelpImages);

        }

        public override void InitializePropertyGridNotificationHandlers()
        {
            // After a help document is renamed, the property grid is refreshed with the second
            // notification parameter.
            propertyGrid1.Handlers.Add(eContext.HelpDocument, eAction.Rename, o => UpdatePropertyGrid(((object[])o.Parameters)[1]));
            base.InitializePropertyGridNotificationHandlers();
        }
        public static string DefaultId
        {
            get
            {
                return m_defaultId;
            }
        }

        /// <summary>
        /// Picks the rename command that matches the selected object. When nothing of either type
        /// is selected, it falls back to the document rename command.
        /// </summary>
        public override eModificationCommand McIdRename
        {
            get
            {
                if (SelectedObject is domHelpDocument)
                {
                    return eModificationCommand.HelpDocumentName;
                }
                else if (SelectedObject is domHelpImage)
                {
                    return eModificationCommand.HelpImageName;
                }
                return eModificationCommand.HelpDocumentName;
            }
        }




        /// <summary>
        /// Returns null for objects that are neither documents nor images, and the folder nodes
        /// keep their own folder icon.
        /// </summary>
        protected override System.Drawing.Image GetElementNodeIcon(object a_element)
        {
            if (a_element is domHelpDocument)
            {
                return Resources.HelpDocumentWebDoc;
            }
            else if (a_element is domHelpImage)
            {
                return Resources.HelpImage;
            }
            return null;
        }
        
       

        public override void InitializeNotificationHandlers()
        {
            base.InitializeNotificationHandlers();

            // Add nodes to treeview.
            Handlers.Add(eContext.HelpDocument, eAction.Add, a_notification => AddElementNode(((((object[])a_notification.Parameters)[0] as domHelpDocument) as INamed)));
            // For both document and image add notifications, the new element is taken from the
            // first parameter and cast to INamed before the node is added.
            Handlers.Add(eContext.HelpImage, eAction.Add, a_notification => AddElementNode(((((object[])a_notification.Parameters)[0] as domHelpImage) as INamed)));
            Handlers.Add(eContext.HelpDocument, eAction.Rename, Rename);
            Handlers.Add(eContext.HelpDocument, eAction.Remove, Remove);
            Handlers.Add(eContext.HelpImage, eAction.Rename, Rename);
            Handlers.Add(eContext.HelpImage, eAction.Remove, Remove);
        }


        /// <summary>
        /// Rebuilds both folders from scratch. For example, two documents and one image give two
        /// child nodes under the documents folder and one under the images folder. Each node is
        /// tagged with its element so that the node can be found again by tag. Elements of any
        /// other type are skipped, and both folders end up expanded.
        /// </summary>
        protected override void UpdateExplorer()
        {
            m_nodeHelpDocuments.Nodes.Clear();
            m_nodeHelpImages.Nodes.Clear();
            foreach (object item in Elements)
            {
                Node nodeItem = new Node((item as INamed).Name);
                nodeItem.Tag = item;
                nodeItem.NodeIcon = GetElementNodeIcon(item);
                if (item is domHelpDocument)
                {
                    m_nodeHelpDocuments.Nodes.Add(nodeItem);
                }
                else if (item is domHelpImage)
                {
                    m_nodeHelpImages.Nodes.Add(nodeItem);
                }
                
            }
            m_nodeHelpDocuments.Expanded = true;
            m_nodeHelpImages.Expanded = true;
        }

        /// <summary>
        /// Method for updating the contents of the explorer if any changes are made to the Optfile model.
        /// </summary>
        /// <param name="a_notification">The notification which triggered the method.</param>
        protected override void UpdateOptfileHandler(INotification a_notification)
        {
            // The optfile comes from the first notification parameter; if that parameter is not a
            // domOptfile, m_optfile becomes null.
            m_optfile = ((object[])a_notification.Parameters)[0] as domOptfile;
            UpdateExplorer();
        }

        /// <summary>
        /// The getter reads the stored optfile lazily, yielding all documents first and then all
        /// images. Values given to the setter are not stored.
        /// </summary>
        public override IEnumerable<INamed> Elements
        {
            get
            {
                foreach (domHelpDocument item in m_optfile.HelpDocuments.Values)
                {
                    yield return item;
                }
                foreach (domHelpImage item in m_optfile.HelpImages.Values)
                {
                    yield return item;
                }
            }
            set
            {
            }
        }

        protected override void InitializeContextMenu()
        {
            base.InitializeContextMenu();

            m_menuSeparator = new ToolStripSeparator();
            m_menuCreateNewDocument = new ToolStripMenuItem();
            m_menuOpenExistentDocument = new ToolStripMenuItem();
            m_menuSaveCurrentDocument = new ToolStripMenuItem();
            m_menuEditDocumentView = new ToolStripMenuItem();
            m_menuWebDocumentView = new ToolStripMenuItem();
            m_menuAddHelpImage = new ToolStripMenuItem();

            m_openFileDialog = new OpenFileDialog();
            m_saveFileDialog = new SaveFileDialog();

            // The order given here is the top-to-bottom order of the menu. The separator divides
            // the edit commands from the help-document commands.
            m_menuStrip.Items.AddRange(new ToolStripItem[] {
                m_menuRename,
                m_menuCopy,
                m_menuPaste,
                m_menuDelete,
                m_menuSeparator,
                m_menuCreateNewDocument,
                m_menuOpenExistentDocument,
                m_menuSaveCurrentDocument,
                m_menuEditDocumentView,
                m_menuWebDocumentView,
                m_menuOpenInNewWindow,
                m_menuAddHelpImage });
            m_menuStrip.Name = "m_menuText";

            // 
            // Create button
            // 

            m_menuCreateNewDocument.Name = "m_menuCreateNewDocument";
            m_menuCreateNewDocument.Text = Strings.sCreateHelpDocument;
            m_menuCreateNewDocument.Click += m_menuCreateNewDocument_Click;
            m_menuCreateNewDocument.Image = Resources.addText;

            // 
            // m_menuOpenExistentDocument
            // 

            m_menuOpenExistentDocument.Name = "m_menuOpenExistentDocument";
            m_menuOpenExistentDocument.Text = Strings.sOpenHelpDocument;
            m_menuOpenExistentDocument.Click += m_menuOpenExistentDocument_Click;
            m_menuOpenExistentDocument.Image = Resources.HelpDocumentWebDoc;

            // 
            // m_menuSaveCurrentDocument
            // 

            m_menuSaveCurrentDocument.Name = "m_menuSaveCurrentDocument";
            m_menuSaveCurrentDocument.Text = Strings.sSaveHelpDocument;
            m_menuSaveCurrentDocument.Click += m_menuSaveCurrentDocument_Click;
            m_menuSaveCurrentDocument.Image = Resources.OptFileSave;

            // 
            // Edit button
            // 

            m_menuEditDocumentView.Name = "m_menuEditDocumentView";
            m_menuEditDocumentView.Text = Strings.sEdit;
            m_menuEditDocumentView.Click += m_menuEditSource_Click;
            m_menuEditDocumentView.Image = Resources.HelpDocumentEdit;


            // 
            // Web View button
            // 

            m_menuWebDocumentView.Name = "m_menuWebDocumentView";
            m_menuWebDocumentView.Text = Strings.sWebDocumentView;
            m_menuWebDocumentView.Click += m_menuWebDocumentView_Click;
            m_menuWebDocumentView.Image = Resources.HelpDocumentWebDoc;

            // 
            // Add Image button
            // 

            m_menuAddHelpImage.Name = "m_menuAddHelpImage";
            m_menuAddHelpImage.Text = Strings.sAddHelpImage;
            m_menuAddHelpImage.Click += m_menuAddHelpImage_Click;
            m_menuAddHelpImage.Image = Resources.HelpImage;

            m_menuOpenInNewWindow.Text = Strings.sOpenInTheNewWindow;

            // The open dialog accepts any file, because the same dialog serves both document
            // import and image import.
            m_openFileDialog.Filter = "All files|*.*";
            m_openFileDialog.DefaultExt = "*.html";
            m_openFileDialog.FileName = "";
            m_saveFileDialog.Filter = "";
            // The save dialog appends "html" when the user types a name without an extension.
            m_saveFileDialog.DefaultExt = "html";
            m_openFileDialog.AutoUpgradeEnabled = true;
            m_saveFileDialog.AutoUpgradeEnabled = true; 
            // Both dialogs list the default documents folder among their quick-access places.
            m_openFileDialog.CustomPlaces.Add(guiSettings.DefaultDocumentsFolder);
            m_saveFileDialog.CustomPlaces.Add(guiSettings.DefaultDocumentsFolder);
        }

        /// <summary>
        /// Creates an empty-named document through the helper and selects its node if it was
        /// created. It then asks subscribers to open the document for editing.
        /// </summary>
        void m_menuCreateNewDocument_Click(object sender, EventArgs e)
        {

            domHelpDocument newHelpDoc = guiNewElementHelper.CreateHelpDocument(Modifier, guiGlobal.Instance.Application.Optfile.HelpDocuments, string.Empty);

            if (newHelpDoc != null)
            {
                SelectNodeByTag(newHelpDoc);
            }

            OpenForEdit(this, new uicParameterizedEventArgs<object>(newHelpDoc));
        }

        public void m_menuOpenExistentDocument_Click(object sender, EventArgs args)
        {
            if (System.IO.Directory.Exists(m_fileDialogInitialDirectory))
            {
                m_openFileDialog.InitialDirectory = m_fileDialogInitialDirectory;
                // Pre-fills the file name of the last selection without its folder, so that the
                // dialog opens in the remembered folder.
                m_openFileDialog.FileName = m_openFileDialog.SafeFileName;
            }
            if (m_openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Keeps the folder part of the chosen path, including its trailing separator. For
            // example, "C:\docs\a.html" with safe name "a.html" gives IndexOf 8 and so "C:\docs\".
            m_fileDialogInitialDirectory = m_openFileDialog.FileName.Substring(0, m_openFileDialog.FileName.IndexOf(m_openFileDialog.SafeFileName));

            // The new document is named after the chosen file. Its HTML is read from disk only
            // once the helper has returned a document.
            domHelpDocument newHelpDoc =  guiNewElementHelper.CreateHelpDocument(Modifier, guiGlobal.Instance.Application.Optfile.HelpDocuments, m_openFileDialog.SafeFileName);
            if (newHelpDoc != null)
            {
                SelectNodeByTag(newHelpDoc);

                string fileContent = System.IO.File.ReadAllText(m_openFileDialog.FileName);
                newHelpDoc.HtmlText = fileContent;
            }
        }
        /// <summary>
        /// Saves the document recorded by the last ShowContextMenu, using the document's name as
        /// the suggested file name.
        /// </summary>
        public void m_menuSaveCurrentDocument_Click(object sender, EventArgs args)
        {
            if (System.IO.Directory.Exists(m_fileDialogInitialDirectory))
            {
                m_saveFileDialog.InitialDirectory = m_fileDialogInitialDirectory;
            }
            m_saveFileDialog.FileName = m_helpDocument.Name;
            if (m_saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Keeps the folder of the file. For example, "C:\docs\a.html" becomes "C:\docs", without
            // the trailing separator.
            m_fileDialogInitialDirectory = System.IO.Path.GetDirectoryName(m_saveFileDialog.FileName);
            System.IO.File.WriteAllText(m_saveFileDialog.FileName, m_helpDocument.HtmlText);
        }
        /// <summary>
        /// Edit and Web View both pass the document recorded by the last ShowContextMenu to their
        /// event subscribers.
        /// </summary>
        public void m_menuEditSource_Click(object sender, EventArgs args)
        {
            OpenForEdit(this, new uicParameterizedEventArgs<object>(m_helpDocument));
        }
        public void m_menuWebDocumentView_Click(object sender, EventArgs args)
        {
            ViewWebDoc(this, new uicParameterizedEventArgs<object>(m_helpDocument));
        }
        public void m_menuAddHelpImage_Click(object sender, EventArgs args)
        {
            if (System.IO.Directory.Exists(m_fileDialogInitialDirectory))
            {
                m_openFileDialog.InitialDirectory = m_fileDialogInitialDirectory;
                m_openFileDialog.FileName = m_openFileDialog.SafeFileName;
            }
            if (m_openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Remembers the folder in the same way as the document import, so the next open dialog
            // starts in it.
            m_fileDialogInitialDirectory = m_openFileDialog.FileName.Substring(0, m_openFileDialog.FileName.IndexOf(m_openFileDialog.SafeFileName));

            // Any failure while loading or adding the image, such as a file that is not an image,
            // is caught and reported with an error message box.
            try
            {
                System.Drawing.Image newHelpImage = System.Drawing.Image.FromFile(m_openFileDialog.FileName);
                string imagename = m_openFileDialog.SafeFileName;
                if (newHelpImage != null)
                {
                    // The image gets a fresh guid and the file name as its name. It is added
                    // through the HelpImageAdd command with Modifier, and then its node is
                    // selected.
                    domHelpImage helpImage = domHelpImageFactory.Instance.CreateHelpImage(domGuid.Create(), imagename);
                    helpImage.Image = newHelpImage;
                    domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.HelpImageAdd, helpImage);

                    if (helpImage != null)
                    {
                        SelectNodeByTag(helpImage);
                    }

                }

            }
            catch (Exception)
            {
                MessageBox.Show(Strings.s97299001, Strings.sError);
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
            // Both recorded items are cleared first, so a click on a folder or on empty space
            // leaves neither set for the menu handlers.
            m_helpDocument = null;
            m_helpImage = null;
            if (a_node != null && a_node.Tag != null)
            {
                m_helpDocument = a_node.Tag as domHelpDocument;
                m_helpImage = a_node.Tag as domHelpImage;
            }

            bool isItem = m_helpDocument != null || m_helpImage !=null;
            bool isDocument = m_helpDocument != null;
            bool isImage = m_helpImage != null;


            m_menuRename.Visible = isItem; 
            m_menuCopy.Visible = isDocument; 
            // Paste is offered only on empty space or the documents folder, and only when CanPaste
            // allows it.
            m_menuPaste.Visible = CanPaste() && !isItem && a_node!=m_nodeHelpImages;
            m_menuDelete.Visible = isItem;
            // An image shows only Rename and Delete, so the separator appears only for documents.
            m_menuSeparator.Visible = isItem && !isImage;
            m_menuOpenInNewWindow.Visible = isDocument;
            // Creating and importing documents are hidden on the images folder, and adding an
            // image is hidden on the documents folder. On empty space, where a_node is null, all
            // three appear.
            m_menuCreateNewDocument.Visible = !isItem && a_node!=m_nodeHelpImages;
            m_menuOpenExistentDocument.Visible = !isItem && a_node!=m_nodeHelpImages;
            m_menuSaveCurrentDocument.Visible = isDocument;
            m_menuEditDocumentView.Visible = isDocument;
            m_menuWebDocumentView.Visible = isDocument;
            m_menuAddHelpImage.Visible = !isItem && a_node!=m_nodeHelpDocuments;

            m_menuStrip.Show(m_treeView, a_position);
        }

        /// <summary>
        /// Only document and image nodes can be edited; the two folder nodes cannot.
        /// </summary>
        protected override bool CanEditNode()
        {
            return SelectedObject as domHelpDocument != null || SelectedObject as domHelpImage != null;
        }

        /// <summary>
        /// remove selected object.
        /// Called when it is confirmed that selected object
        /// can be chnaged.
        /// </summary>
        protected override void DoRemove()
        {
            // A node's tag is a single object, so at most one of doc and image is non-null and at
            // most one removal runs. Choosing anything but Yes in the confirmation cancels without
            // change.
            domHelpDocument doc = SelectedObject as domHelpDocument;
            domHelpImage image = SelectedObject as domHelpImage;

            if (doc != null)
            {
                if (DialogResult.Yes != guiConfirmationDialog.Show(string.Format(Strings.sDoYouDeleteText, doc.Name), Strings.s71133486))
                {
                    return;
                }
                // Removal runs as a modification command through Modifier, with the item's parent
                // as the collection to remove it from.
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.HelpDocumentRemove, doc.Parent, doc);
            }

            if (image != null)
            {
                if (DialogResult.Yes != guiConfirmationDialog.Show(string.Format(Strings.sDoYouDeleteText, image.Name), Strings.s71133486))
                {
                    return;
                }
                domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.HelpImageRemove, image.Parent, image);
            }

        }

        /// <summary>
        /// copy selected object (item type defined) into clipboard.
        /// </summary>
        protected override void DoCopy()
        {
            // Saves either kind of selected item to the clipboard, although the context menu shows
            // Copy only for documents.
            domHelpDocument doc = SelectedObject as domHelpDocument;
            if (doc != null)
            {
                domClipboardFactory.Instance.CreateClipboard(doc).Save();
            }

            domHelpImage image = SelectedObject as domHelpImage;
            if (image != null)
            {
                domClipboardFactory.Instance.CreateClipboard(image).Save();
            }

        }

    }
}
