/*
 * Hosts a check-box TreeView that fills the control and turns the tree into a dictionary of
 * settings to items. Callers build the tree through AddRootNode and each node's AddChild.
 * GetContents then walks every root, and each node's FillContents adds its own item before
 * recursing into its children. Selecting a node raises OnNodeCaptured with that node's setting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Tree of settings with check boxes (the chapters of the report, the integrity checks).
    /// GetContents gives one item per node with its checked state.
    /// </summary>
    public class guiChbExplorerBase<S, I> : UserControl
    {
        #region Nested types

        /// <summary>
        /// Carries the setting of the node that was just selected, so handlers need not reach into
        /// the tree.
        /// </summary>
        public class guiChbExplorerEventArgs : EventArgs
        {
            private S m_setting;

            public guiChbExplorerEventArgs(S a_setting)
            {
                m_setting = a_setting;
            }

            public S Setting
            {
                get { return m_setting; }
            }
        }

        #endregion
        #region Fields

        protected TreeView m_treeView;

        #endregion
        #region Events

        /// <summary>
        /// Raised when a node is selected.
        /// </summary>
        public event EventHandler<guiChbExplorerEventArgs> OnNodeCaptured;

        #endregion
        #region Ctor

        public guiChbExplorerBase()
        {
            m_treeView = new TreeView();
            m_treeView.CheckBoxes = true;
            // Keeps the selected node highlighted even after the tree loses focus.
            m_treeView.HideSelection = false;
            m_treeView.Dock = DockStyle.Fill;
            m_treeView.AfterSelect += m_treeView_AfterSelect;
            Controls.Add(m_treeView);
        }

        #endregion
        #region Methods

        /// <summary>
        /// Returns the node it was given, so the caller can go on adding children to it.
        /// </summary>
        public guiChbTreeNodeBase<S, I> AddRootNode(guiChbTreeNodeBase<S, I> a_node)
        {
            m_treeView.Nodes.Add(a_node);
            return a_node;
        }

        public Dictionary<S, I> GetContents()
        {
            Dictionary<S, I> contents = new Dictionary<S, I>();
            foreach (TreeNode node in m_treeView.Nodes)
            {
                // Roots that are not check-box nodes are skipped along with their whole subtree.
                // FillContents writes through the dictionary indexer, so a setting that occurs
                // twice keeps the item of the node visited last in this depth-first order.
                guiChbTreeNodeBase<S, I> root = node as guiChbTreeNodeBase<S, I>;
                if (root != null)
                {
                    root.FillContents(contents);
                }
            }
            return contents;
        }

        #endregion
        #region Event handlers

        private void m_treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            guiChbTreeNodeBase<S, I> node = e.Node as guiChbTreeNodeBase<S, I>;
            // Nothing is raised when no handler is attached or when the selected node is a plain
            // TreeNode.
            if (node != null && OnNodeCaptured != null)
            {
                OnNodeCaptured(this, new guiChbExplorerEventArgs(node.Setting));
            }
        }

        #endregion
    }
}
