/*
 * Shows the option file's parameters in one folder per category, with an icon chosen from each
 * parameter's value type and whether it is a user parameter. The optfile activate notification
 * stores the option file and rebuilds the tree from Elements. Parameter add, rename and remove
 * notifications then update single nodes. Deleting and renaming run modification-manager commands,
 * adding goes through the new-element helper, and copying saves a clipboard; none of them edits
 * the tree directly. Only domParameterUser instances can be renamed or deleted.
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
    /// Tree explorer of the option file's parameters, one folder per parameter category. User
    /// parameters can be added, renamed and deleted; all parameters can be copied.
    /// </summary>
    public class guiExplorerOfParameters : guiExplorerTreeBase<domParameterBase>
    {
        #region Fields

        private ToolStripSeparator m_menuSeparator;
        private ToolStripMenuItem m_menuAddParameter;
        private domOptfile m_optfile;

        #endregion Fields

        #region Constructors

        public guiExplorerOfParameters()
        {
            m_sId = DefaultId;
            Name = "guiExplorerOfParameters";
            Text = Strings.sParameters;
            Icon = Resources.paramIcon;
            // Creates the menu that right-click needs; without it the tree's mouse-up handler
            // shows nothing.
            InitializeContextMenu();
            DockPage.Content = this;
            // In-place renames end in DoRename, which runs ParameterName with the parameter and
            // its trimmed new name.
            McIdRename = eModificationCommand.ParameterName;
        }

        #endregion Constructors

        #region Properties

        public static string DefaultId
        {
            get { return "Parameters"; }
        }

        public override IEnumerable<domParameterBase> Elements
        {
            // With no option file, the empty array makes the rebuild produce no folders. Setting
            // Elements does nothing.
            get { return m_optfile == null ? new domParameterBase[0] : m_optfile.Parameters.Values; }
            set { }
        }

        #endregion Properties

        #region Methods

        public override void InitializeNotificationHandlers()
        {
            base.InitializeNotificationHandlers();
            // Parameter [0] is cast with as, so a non-parameter reaches AddElementNode as null.
            Handlers.Add(eContext.Parameter, eAction.Add, a_notification => AddElementNode(((object[])a_notification.Parameters)[0] as domParameterBase));
            Handlers.Add(eContext.Parameter, eAction.Rename, Rename);
            Handlers.Add(eContext.Parameter, eAction.Remove, Remove);
        }

        protected override void UpdateOptfileHandler(INotification a_notification)
        {
            // A parameter that is not a domOptfile leaves m_optfile null and yields an empty tree.
            m_optfile = ((object[])a_notification.Parameters)[0] as domOptfile;
            UpdateExplorer();
        }

        /// <summary>
        /// One folder per category that has parameters, in the categories' order; parameters by name.
        /// </summary>
        protected override void UpdateExplorer()
        {
            m_treeView.BeginUpdate();
            m_treeModel.Nodes.Clear();
            // Only categories with at least one parameter get a folder, ordered by enum value;
            // within a folder, parameters are sorted by name.
            foreach (IGrouping<eParameterCategory, domParameterBase> category in Elements.GroupBy(o => o.Category).OrderBy(o => o.Key))
            {
                // The folder title is the category's localised description. The folder has no Tag,
                // so it gives no selected element.
                Node folder = new Node(domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eParameterCategory), category.Key));
                folder.NodeIcon = Resources.folderOpen;
                m_treeModel.Nodes.Add(folder);
                foreach (domParameterBase parameter in category.OrderBy(o => o.Name))
                {
                    AddNode(folder, parameter, parameter.Name);
                }
            }
            m_treeView.EndUpdate();
            // Clears the grid, since the rebuilt tree has no selection.
            UpdatePropertyGrid(null);
        }

        protected override Image GetElementNodeIcon(object a_element)
        {
            domParameterBase parameter = (domParameterBase)a_element;
            // User parameters get the User icons, and all others the Param icons of the same value
            // type.
            bool isUser = parameter is domParameterUser;
            switch (parameter.ValueType)
            {
                case eValueType.String:
                    return isUser ? Resources.UserString : Resources.ParamString;
                case eValueType.Group:
                    return isUser ? Resources.UserGroup : Resources.ParamGroup;
                case eValueType.Date:
                    return isUser ? Resources.UserDate : Resources.ParamDate;
                case eValueType.Time:
                    return isUser ? Resources.UserTime : Resources.ParamTime;
                case eValueType.Duration:
                    return isUser ? Resources.UserDuration : Resources.ParamDuration;
                // Every value type not listed above falls here. A Real parameter, which is the
                // type Add creates, gets the number icon: UserNumber for a user parameter,
                // ParamNumber otherwise.
                default:
                    return isUser ? Resources.UserNumber : Resources.ParamNumber;
            }
        }

        protected override void InitializeContextMenu()
        {
            base.InitializeContextMenu();
            m_menuSeparator = new ToolStripSeparator();
            m_menuAddParameter = new ToolStripMenuItem(Strings.sAddParameter, Resources.AddUserParam, m_menuAddParameter_Click);
            m_menuAddParameter.Name = "m_menuAddParameter";
            // This menu has no open-in-new-window item. Double-click and Enter still open a
            // parameter's document through the base handlers.
            m_menuStrip.Items.AddRange(new ToolStripItem[] { m_menuRename, m_menuCopy, m_menuPaste, m_menuDelete, m_menuSeparator, m_menuAddParameter });
            m_menuStrip.Name = "m_menuParameter";
        }

        protected override void ShowContextMenu(object a_sender, Node a_node, Point a_position)
        {
            // A folder or empty space hides Rename, Copy, Delete and the separator. Paste shows
            // whenever the clipboard has data, and Add always shows.
            bool isItem = a_node != null && a_node.Tag is domParameterBase;
            m_menuRename.Visible = isItem;
            m_menuRename.Enabled = CanEditNode();
            m_menuCopy.Visible = isItem;
            m_menuPaste.Visible = CanPaste();
            m_menuDelete.Visible = isItem;
            m_menuDelete.Enabled = CanEditNode();
            m_menuSeparator.Visible = isItem;
            m_menuStrip.Show(m_treeView, a_position);
        }

        /// <summary>
        /// Only user parameters are renamed and deleted.
        /// </summary>
        protected override bool CanEditNode()
        {
            // A null selection also fails the type test, so folders and empty selections cannot be
            // renamed or deleted.
            return SelectedObject is domParameterUser;
        }

        private void m_menuAddParameter_Click(object sender, EventArgs e)
        {
            // New parameters start as Real. A null result leaves the selection as it is.
            domParameterBase parameter = guiNewElementHelper.CreateParameter(Modifier, guiGlobal.Instance.Application.Optfile, eValueType.Real);
            if (parameter != null)
            {
                SelectNodeByTag(parameter);
            }
        }

        protected override void DoRemove()
        {
            domParameterBase parameter = SelectedObject;
            // CanEditNode is checked before parameter.Name is read, so a null or built-in
            // selection returns without a dialog. Only a Yes answer goes on.
            if (!CanEditNode()
                || DialogResult.Yes != guiConfirmationDialog.Show(string.Format(Strings.sDoYouDeleteText, parameter.Name), Strings.s71133486))
            {
                return;
            }
            // The node is not removed here; the Remove handler for parameter remove notifications
            // does that.
            domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ParameterRemove, parameter.Parent, parameter);
        }

        protected override void DoCopy()
        {
            if (SelectedObject != null)
            {
                // Any parameter, built-in or user, can be copied; with a folder selected, nothing
                // is saved.
                domClipboardFactory.Instance.CreateClipboard(SelectedObject).Save();
            }
        }

        #endregion Methods
    }
}
