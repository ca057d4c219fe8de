/*
 * Shows the current optfile's formats as a tree and keeps that tree and the property grid in step
 * with model notifications. An optfile update replaces the whole element list, and Add, Rename and
 * Remove notifications change single nodes. The format whose Id is "0" is special: it is pinned at
 * the top in bold, and rename, edit and delete are blocked for it. Changes made from the context
 * menu go through Modifier and modification commands, not through direct edits of the model.
 */
using Veltelio.Postprocessor.Controls.TreeView;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.UI.ApplicationGui.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Explorer window for formats
    /// </summary>
    public class guiExplorerOfFormats : guiExplorerListBase<domFormat>
    {
        /// <summary>
        /// Created in InitializeContextMenu; ShowContextMenu shows the separator only when the
        /// clicked node holds a format.
        /// </summary>
        private ToolStripSeparator m_menuSeparator;
        private ToolStripMenuItem m_menuAddFormat;

        /// <summary>
        /// "Format" folder
        /// </summary>
        public static string DefaultId { get { return m_defaultId; } }
        /// <summary>
        /// Backing constant for DefaultId, which the constructor also stores as this explorer's id.
        /// </summary>
        const string m_defaultId = "Formats";

        /// <summary>
        /// Standard constructor
        /// </summary>
        public guiExplorerOfFormats()
        {
            m_sId = DefaultId;
            Name = "guiExplorerOfFormats";
            Text = Strings.sFormats;
            // Format nodes cannot be dragged to reorder or move them.
            m_treeView.EnableDragging = false;

            Icon= Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.formatIcon;

            // Builds the menu items, including the two fields above, so they exist before any
            // ShowContextMenu call.
            InitializeContextMenu();

            DockPage.Content = this;

            // Stores FormatName as the modification command tied to renaming in this explorer.
            McIdRename = eModificationCommand.FormatName;
            
        }

        /// <summary>
        /// Initialize subclass handlers for PropertyGrid events
        /// </summary>
        public override void InitializePropertyGridNotificationHandlers()
        {
            // For Rename, the renamed object is the second entry of the parameter array, and the
            // grid is refreshed with that object.
            propertyGrid1.Handlers.Add(eContext.Format, eAction.Rename, o => UpdatePropertyGrid(((object[])o.Parameters)[1]));
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiFormatUpdateDerivedParameters, UpdatePropertyGridSimple);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiFormatUpdateOutputUnits, UpdatePropertyGridSimple);
            // Unit-related actions refresh the grid only when they concern the selected format;
            // see HandleUnitDependentNotify.
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiMatrixUnitsSetValue, HandleUnitDependentNotify);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiMatrixUnitsToString, UpdatePropertyGridSimple);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiMatrixUnitsSetFormat, UpdatePropertyGridSimple);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiMatrixUnitsGetScale, UpdatePropertyGridSimple);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiMatrixOutputUnitUpdate, UpdatePropertyGridSimple);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiIncrementalModeValueRadius, UpdatePropertyGridSimple);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiIncrementalModeValueLineAngleTolerance, UpdatePropertyGridSimple);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiUnitsConstructor, HandleUnitDependentNotify);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.mSetCrcSplitAutoCutterX, HandleUnitDependentNotify);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiFormatUpdateSpecificParametersGeneral, UpdatePropertyGridSimple);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiFormatMatrixSetRadius, UpdatePropertyGridSimple);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiFormatMatrixSetPolarAngle, UpdatePropertyGridSimple);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiLineSetAngle, UpdatePropertyGridSimple);
            propertyGrid1.Handlers.Add(eContext.Format, eAction.apiMatrixConstructorOperator, UpdatePropertyGridSimple);

            // Subclass handlers are added first and the base handlers after them.
            base.InitializePropertyGridNotificationHandlers();
        }
        /// <summary>
        /// Treats the first parameter as an IChild and refreshes the grid only when the ToString of
        /// its Parent equals that of the selected format, so changes in other formats are ignored.
        /// </summary>
        private void HandleUnitDependentNotify(INotification a_notify)
        {
            if (SelectedObject == null)
                return;
            if (SelectedObject.ToString() == (((object[])a_notify.Parameters)[0] as IChild).Parent.ToString())
                UpdatePropertyGrid(SelectedObject);
        }

        /// <summary>
        /// Initialize subclass handlers for notifications.
        /// </summary>
        public override void InitializeNotificationHandlers()
        {
            // Base handlers are registered before the format-specific Add, Rename and Remove
            // handlers.
            base.InitializeNotificationHandlers();

            // The new format is the first entry of the parameter array.
            Handlers.Add(eContext.Format, eAction.Add, a_notification => AddElementNode(((object[])a_notification.Parameters)[0] as domFormat));
            Handlers.Add(eContext.Format, eAction.Rename, Rename);
            Handlers.Add(eContext.Format, eAction.Remove, Remove);
        }

        /// <summary>
        /// UpdateOptfile handler
        /// </summary>
        /// <param name="a_notification"></param>
        protected override void UpdateOptfileHandler(INotification a_notification)
        {
            // The first parameter is the optfile, and the element list becomes the values of its
            // by-name format collection, so the tree is rebuilt from them.
            Elements = (((object[])a_notification.Parameters)[0] as domOptfile).Formats.ByName.Values;
        }

        /// <summary>
        /// Provide an icon for a list member node
        /// </summary>
        /// <param name="a_element">A member of the list associated with this GUI</param>
        /// <returns>An image to use as the node icon</returns>
        protected override Image GetElementNodeIcon(object a_element)
        {
            // Every format gets the same icon, whatever the element is.
            return Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.formatNode;
        }

        /// <summary>
        /// Initiailize and contruct the context menu and associated handlers
        /// </summary>
        protected override void InitializeContextMenu()
        {
            base.InitializeContextMenu();

            m_menuSeparator = new ToolStripSeparator();
            m_menuAddFormat = new ToolStripMenuItem();

            // Menu order is rename, copy, paste, delete, separator, add, open; "add format" is
            // never hidden by ShowContextMenu.
            m_menuStrip.Items.AddRange(new ToolStripItem[] { m_menuRename, m_menuCopy, m_menuPaste, m_menuDelete, m_menuSeparator, m_menuAddFormat, m_menuOpenInNewWindow });

            m_menuStrip.Name = "m_menuFormat";

            m_menuAddFormat.Name = "m_menuAddFormat";
            m_menuAddFormat.Text = Strings.s71133343;
            m_menuAddFormat.Image = Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.addFormat;
            m_menuAddFormat.Click += new EventHandler(m_menuAddFormat_Click);
        }
        /// <summary>
        /// Shows the context menu for an element.
        /// </summary>
        /// <param name="a_sender">The sender.</param>
        /// <param name="a_node">The node clicked - may be null</param>
        /// <param name="a_position">The global location of the mouse.</param>
        protected override void ShowContextMenu(object a_sender, Node a_node, Point a_position)
        {
            // Stays null for an empty area or a node whose Tag is not a domFormat, and in that
            // case only paste and add can show.
            domFormat format = null;
            if (a_node != null && a_node.Tag != null)
                format = a_node.Tag as domFormat;

            m_menuRename.Visible = (format != null );
            m_menuCopy.Visible = (format != null);
            // Paste visibility depends only on CanPaste, not on the clicked node.
            m_menuPaste.Visible = CanPaste();
            m_menuDelete.Visible = (format != null);
            m_menuSeparator.Visible = (format != null);
            m_menuOpenInNewWindow.Visible = (format != null);

            // Enabled flags are updated only for a real format; otherwise the items are hidden and
            // keep their old state.
            if( format != null )
            {
                bool enable = !format.Id.Equals("0");
                m_menuRename.Enabled = enable;
                m_menuDelete.Enabled = enable;
            }

            m_menuStrip.Show(m_treeView, a_position);
        }

        private void m_menuAddFormat_Click(object sender, EventArgs e)
        {
            // The new format is created relative to the current selection; when one comes back,
            // its node is selected.
            domFormat format = guiNewElementHelper.CreateFormat(
                Modifier,
                guiGlobal.Instance.Application.Optfile.Formats,
                SelectedObject);

            if (format != null)
                SelectNodeByTag(format);
        }


        /// <summary>
        /// Editing is refused when nothing is selected and for the format with Id "0".
        /// </summary>
        protected override bool CanEditNode()
        {
            domFormat format = SelectedObject;
            return (format != null) && (!format.Id.Equals("0"));
        }
        protected override void DoRemove()
        {
            domFormat format = SelectedObject;
            if ((format == null) || format.Id.Equals("0"))
                return;
            
            // Any answer other than Yes cancels, and the message includes the format name.
            if (DialogResult.Yes != guiConfirmationDialog.Show(
                string.Format(Strings.s71133403, format.Name), Strings.s71133486))
                return;

            // Removal goes through the modification command with the format's parent; the tree is
            // not changed directly here.
            domModificationManagerEx.ExecuteCommand(
                Modifier, eModificationCommand.FormatRemove, format.Parent, format);      
        }
        protected override void AddElementNode(domFormat a_obj)
        {
            Node node = new Node(a_obj.Name);
            node.NodeIcon = GetElementNodeIcon(a_obj);
            node.Tag = a_obj;

            // The Id "0" format goes to index 0 with AlwaysOnTop so that sorting keeps it first;
            // others are appended.
            if (a_obj.Id.Equals("0"))
            {
                node.AlwaysOnTop = true;
                m_treeModel.Root.Nodes.Insert(0, node);
                // Index 0 is the node just inserted, so the bold style applies to it.
                m_treeModel.Root.Nodes[0].CustomFontStyle = FontStyle.Bold;
            }
            else
                m_treeModel.Root.Nodes.Add(node);

            // Sorting is switched on again after every insertion, so a new node takes its sorted
            // place.
            m_treeModel.Root.Nodes.Sorted = true;

            // Each added format also triggers a focus-on-document request for that format.
            OnSetFocusOnDocument(a_obj);
        }
        
        protected override void DoCopy()
        {
            domFormat format = SelectedObject;
            if (format == null)
                return;

            // The selected format is wrapped in a clipboard object from the factory and saved;
            // with no selection, nothing is copied.
            domFactory<domClipboardFactory>.Instance.CreateClipboard(format).Save();
        }
    }
}
