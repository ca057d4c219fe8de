/*
 * Shows the option file's script as a tree: one root node tagged with the script and, under it,
 * one node per function in name order. The tree is cleared and rebuilt when a new option file
 * arrives and on each script add, remove or text notification. Before each rebuild the selection
 * is captured and afterwards restored: the script root by its object, a function by its name. The
 * context menu offers rename (function nodes only), add, which creates a function through
 * guiNewElementHelper and then selects and opens it, and open in new window.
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
    /// Tree explorer of the option file's script: the script node and, under it, its functions.
    /// Functions are added from the script language's template and renamed (the script text and
    /// every use follow) through the script function commands; a function's text is removed in the
    /// script document.
    /// </summary>
    public class guiExplorerOfScript : guiExplorerTreeBase<object>
    {
        #region Fields

        private ToolStripSeparator m_menuSeparator;
        private ToolStripMenuItem m_menuAddFunction;
        /// <summary>
        /// Set from each option-file notification; while it is null, Elements is empty and
        /// UpdateExplorer leaves the tree with no nodes.
        /// </summary>
        private domOptfile m_optfile;

        #endregion Fields

        #region Constructors

        public guiExplorerOfScript()
        {
            m_sId = DefaultId;
            Name = "guiExplorerOfScript";
            Text = Strings.sScript;
            Icon = Resources.scriptIcon;
            InitializeContextMenu();
            DockPage.Content = this;
            McIdRename = eModificationCommand.ScriptFunctionRename;
        }

        #endregion Constructors

        #region Properties

        public static string DefaultId
        {
            get { return "Script"; }
        }

        /// <summary>
        /// The functions of the script.
        /// </summary>
        public override IEnumerable<object> Elements
        {
            // Functions are always read live from the option file's script, so assignments to
            // Elements are ignored.
            get { return m_optfile == null ? new object[0] : m_optfile.Script.Functions.Values.Cast<object>(); }
            set { }
        }

        #endregion Properties

        #region Methods

        public override void InitializeNotificationHandlers()
        {
            base.InitializeNotificationHandlers();
            // The function list follows the script text; each change of either rebuilds the tree.
            Handlers.Add(eContext.Script, eAction.Add, a_notification => UpdateExplorer());
            Handlers.Add(eContext.Script, eAction.Remove, a_notification => UpdateExplorer());
            Handlers.Add(eContext.Script, eAction.Text, a_notification => UpdateExplorer());
        }

        protected override void UpdateOptfileHandler(INotification a_notification)
        {
            // The notification's parameters are an object array whose first item is the option
            // file; if that item is not a domOptfile the cast yields null and the tree is emptied.
            m_optfile = ((object[])a_notification.Parameters)[0] as domOptfile;
            UpdateExplorer();
        }

        /// <summary>
        /// Functions are made anew from the script text on each change, so the selection is kept by name.
        /// </summary>
        protected override void UpdateExplorer()
        {
            // Captured before Nodes.Clear, which removes the selected node; the name is taken now
            // so the function can be found again in the script's dictionary after the rebuild.
            object selected = SelectedElement;
            string sSelectedFunction = GetElementName(selected);
            m_treeView.BeginUpdate();
            m_treeModel.Nodes.Clear();
            if (m_optfile != null)
            {
                Node scriptNode = new Node(Strings.sScript);
                scriptNode.Tag = m_optfile.Script;
                scriptNode.NodeIcon = Resources.scriptNode;
                m_treeModel.Nodes.Add(scriptNode);
                // Sorting makes the order independent of the dictionary: functions "b" and "a" are
                // shown as a, then b.
                foreach (domFunction function in Elements.Cast<domFunction>().OrderBy(o => o.Name))
                {
                    AddNode(scriptNode, function, function.Name);
                }
                scriptNode.Expanded = true;
            }
            // The selection is restored only after EndUpdate, so it targets nodes of the finished
            // tree.
            m_treeView.EndUpdate();
            if (selected is domScript)
            {
                SelectNodeByTag(selected);
            }
            else if (sSelectedFunction != null)
            {
                SelectFunction(sSelectedFunction);
            }
        }

        /// <summary>
        /// A name no longer in the script, for example a function just removed, selects nothing.
        /// </summary>
        private void SelectFunction(string a_sName)
        {
            if (m_optfile != null && m_optfile.Script.Functions.ContainsKey(a_sName))
            {
                SelectNodeByTag(m_optfile.Script.Functions[a_sName]);
            }
        }

        protected override void DoRename(object a_element, string a_sName)
        {
            base.DoRename(a_element, a_sName);
            // Selects the function under its new name, so the renamed function stays selected if
            // the tree was rebuilt.
            SelectFunction(a_sName);
        }

        protected override Image GetElementNodeIcon(object a_element)
        {
            return Resources.functionNode;
        }

        protected override string GetElementName(object a_element)
        {
            domFunction function = a_element as domFunction;
            // The script root and any other non-function element give null, which UpdateExplorer
            // treats as no function to restore.
            return function == null ? null : function.Name;
        }

        protected override void InitializeContextMenu()
        {
            base.InitializeContextMenu();
            m_menuSeparator = new ToolStripSeparator();
            m_menuAddFunction = new ToolStripMenuItem(Strings.sAdd, Resources.addFunction, m_menuAddFunction_Click);
            m_menuAddFunction.Name = "m_menuAddFunction";
            m_menuStrip.Items.AddRange(new ToolStripItem[] { m_menuRename, m_menuSeparator, m_menuAddFunction, m_menuOpenInNewWindow });
            m_menuStrip.Name = "m_menuScript";
        }

        protected override void ShowContextMenu(object a_sender, Node a_node, Point a_position)
        {
            // Clicking empty space hides the separator and open in new window, leaving only Add;
            // the script root shows no rename.
            bool isFunction = a_node != null && a_node.Tag is domFunction;
            m_menuRename.Visible = isFunction;
            m_menuSeparator.Visible = a_node != null;
            m_menuOpenInNewWindow.Visible = a_node != null;
            m_menuStrip.Show(m_treeView, a_position);
        }

        protected override bool CanEditNode()
        {
            // Only functions can be edited in place; the script root cannot.
            return SelectedElement is domFunction;
        }

        private void m_menuAddFunction_Click(object sender, EventArgs e)
        {
            // The helper returns the name it used; only when the script then holds a function of
            // that name is it selected and opened, so a creation that produced no function does
            // nothing more here.
            string sName = guiNewElementHelper.CreateScriptFunction(Modifier, m_optfile.Script, guiNewElementHelper.DefaultFunctionName);
            if (m_optfile.Script.Functions.ContainsKey(sName))
            {
                SelectFunction(sName);
                OnOpenDocument(m_optfile.Script.Functions[sName], false);
            }
        }

        #endregion Methods
    }
}
