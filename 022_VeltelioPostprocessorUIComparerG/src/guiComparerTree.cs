/*
 * Shows comparison nodes as a multi-select tree with a right-click menu to copy values to the
 * opposite side, get values from it, or remove elements. Each tree node's Tag holds a
 * guiComparerNodeBase, and its OppositeNode links to the counterpart shown for the other side. The
 * menu actions only raise CopyList or RemoveElementList with the selected nodes or their
 * opposites; subscribers perform the merge. On each right mouse-up, the menu items are enabled
 * according to merge availability and relabelled with NameOpposite. ChangeInput swaps input-state
 * objects to match the Shift and Ctrl modifiers.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.TreeView;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiComparerTree : uicTreeView
    {
        /// <summary>
        /// Raised by both Copy and Get; they differ only in whether the selected nodes or their
        /// opposite nodes are passed.
        /// </summary>
        public event EventHandler<uicParameterizedEventArgs<IEnumerable<IMergeHandler>>> CopyList;
        public event EventHandler<uicParameterizedEventArgs<IEnumerable<IMergeHandler>>> RemoveElementList;

        public guiComparerTree ()
        {
            SelectionMode = TreeSelectionMode.Multiple;
            ContextMenuStrip = new ContextMenuStrip();
            // Only Remove gets a fixed caption here; the other two captions depend on NameOpposite
            // and are set on each right-click.
            m_itemRemove = new ToolStripMenuItem("Remove");

            m_itemCopyTo = new ToolStripMenuItem();
            m_itemGetFrom = new ToolStripMenuItem();
            m_itemRemove.Click += (_, args) => OnRemoveElementList();
            m_itemCopyTo.Click += (obj, args) => OnCopyTo();
            m_itemGetFrom.Click += (obj, args) => OnGetFrom();
            ContextMenuStrip.Items.AddRange(new ToolStripItem[] { m_itemCopyTo, m_itemGetFrom, m_itemRemove});
        }

        public Node OptfileNode { get; set; }

        public bool OptionFileNodeChanged
        {
            set
            {
                if (OptfileNode == null)
                {
                    return;
                }

                bool changed = value;

                // Trailing asterisks are stripped first so that repeated true assignments do not
                // stack; for example, "Opt*" set to true twice stays "Opt*".
                string text = OptfileNode.Text.TrimEnd('*');

                if (changed)
                {
                    OptfileNode.Text = text + "*";
                    OptfileNode.CustomFontStyle = FontStyle.Bold;
                }
                else
                {
                    OptfileNode.Text = text;
                    OptfileNode.CustomFontStyle = FontStyle.Regular;
                }
            }
        }

        void OnCopyTo()
        {
            if (CopyList != null && SelectedComparerNodes != null)
            {
                // The argument is a lazy iterator over SelectedNodes, so subscribers must
                // enumerate it before returning; the selection is cleared right after.
                CopyList(this, new uicParameterizedEventArgs<IEnumerable<IMergeHandler>>(SelectedComparerNodes));
                SelectedNode = null;
            }
        }

        void OnGetFrom()
        {
            if (CopyList != null && SelectedComparerNodes != null)
            {
                CopyList(this, new uicParameterizedEventArgs<IEnumerable<IMergeHandler>>(SelectedComparerOppositeNodes));
                SelectedNode = null;
            }
        }

        void OnRemoveElementList()
        {
            if (RemoveElementList != null)
            {
                RemoveElementList(this, new uicParameterizedEventArgs<IEnumerable<IMergeHandler>>(SelectedComparerNodes));
            }
        }

        public guiComparerNodeBase GetNodeByTag (object a_tag)
        {
            // Searches all nodes of the node stored in the first root child's Tag; with an object
            // parameter, == compares references, so only the same tag instance matches.
            return ((Root.Children[0].Tag as Node).AllNodes.FirstOrDefault(o => o.Tag == a_tag)) as guiComparerNodeBase;
        }

        /// <summary>
        /// Overload resolution prefers this overload for value types and compares with Equals, so a
        /// boxed int 5 matches any tag equal to 5, which the reference comparison would miss.
        /// </summary>
        public guiComparerNodeBase GetNodeByTag (ValueType a_tag)
        {
            return ((Root.Children[0].Tag as Node).AllNodes.FirstOrDefault(o => a_tag.Equals(o.Tag))) as guiComparerNodeBase;
        }

        protected override void OnMouseUp (MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // Copy requires every selected node to allow merging and Get requires every opposite
            // node to allow it; the null check covers only the focused node.
            m_itemCopyTo.Enabled = ((SelectedComparerNode != null) && SelectedComparerNodes.All(o => o.IsMergeAvailable));
            m_itemGetFrom.Enabled = (SelectedComparerNode != null && SelectedComparerOppositeNodes.All(o => o.IsMergeAvailable));
            // Remove is enabled only when every opposite node is empty and the focused node allows
            // merging.
            m_itemRemove.Enabled = (SelectedComparerNode != null && SelectedComparerOppositeNodes.All(o => o.IsEmpty)) ? SelectedComparerNode.IsMergeAvailable : false;
            m_itemCopyTo.Text = string.Format("Copy Value to {0}", NameOpposite);
            m_itemGetFrom.Text = string.Format("Get Value from {0}", NameOpposite);
            // The cursor's screen position is converted to client coordinates because Show takes a
            // point relative to the tree.
            ContextMenuStrip.Show(this, PointToClient(Cursor.Position));
        }

        public override void ChangeInput()
        {
            // Shift is checked before Ctrl, so Shift wins when both are held. An input state is
            // replaced only when its type differs from the current one, which keeps an existing
            // state object intact.
            bool hasShift = (ModifierKeys & Keys.Shift) == Keys.Shift;
            bool hasCtrl  = (ModifierKeys & Keys.Control) == Keys.Control;
            if (hasShift)
            {
                if (!(Input is guiComparerInputWithShift))
                {
                    Input = new guiComparerInputWithShift(this);
                    return;
                }
            }
            else if (hasCtrl)
            {
                if (!(Input is guiComparerInputWithControl))
                {
                    Input = new guiComparerInputWithControl(this);
                    return;
                }
            }
            else if (!(Input is guiComparerNormalInputState))
            {
                Input = new guiComparerNormalInputState(this);
            }
        }

        public string NameOpposite { get; set; }

        public guiComparerNodeBase SelectedComparerNode
        {
            get
            {
                if (SelectedNode != null)
                {
                    return SelectedNode.Tag as guiComparerNodeBase;
                }

                return null;
            }
        }

        public IEnumerable<guiComparerNodeBase> SelectedComparerNodes
        {
            get
            {
                for (int i = 0; i < SelectedNodes.Count; i++)
                {
                    yield return SelectedNodes[i].Tag as guiComparerNodeBase;
                }
            }
        }

        public IEnumerable<guiComparerNodeBase> SelectedComparerOppositeNodes
        {
            get
            {
                for (int i = 0; i < SelectedNodes.Count; i++)
                {
                    // Every selected node's Tag must be a guiComparerNodeBase; otherwise,
                    // dereferencing OppositeNode throws during enumeration.
                    yield return (SelectedNodes[i].Tag as guiComparerNodeBase).OppositeNode;
                }
            }
        }

        public bool IsNodeMergeAvailable (int a_index)
        {
            // a_index indexes RowMap, and that row's Tag must be a guiComparerNodeBase.
            return (RowMap[a_index].Tag as guiComparerNodeBase).IsMergeAvailable;
        }

        ToolStripMenuItem m_itemCopyTo;
        ToolStripMenuItem m_itemGetFrom;
        ToolStripMenuItem m_itemRemove;
    }
}
