using System.Linq;
using Veltelio.Postprocessor.Controls.TreeView;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Comparer tree input with Shift held: the range selection keeps only rows whose nodes can be
    /// merged, as "Copy Value to" and "Get Value from" need them.
    /// </summary>
    public class guiComparerInputWithShift : InputWithShift
    {
        private guiComparerTree m_tree;

        public guiComparerInputWithShift(guiComparerTree a_tree)
            : base(a_tree)
        {
            m_tree = a_tree;
        }

        protected override void DoMouseOperation(TreeNodeAdvMouseEventArgs a_args)
        {
            base.DoMouseOperation(a_args);
            DropNotMergeable();
        }

        protected override void DoKeyOperation(TreeNodeAdv a_node)
        {
            base.DoKeyOperation(a_node);
            DropNotMergeable();
        }

        private void DropNotMergeable()
        {
            if (m_tree.SelectedNodes.Count < 2)
                return;

            foreach (TreeNodeAdv node in m_tree.SelectedNodes.ToArray())
            {
                if (!m_tree.IsNodeMergeAvailable(node.Row))
                    node.IsSelected = false;
            }
        }
    }
}
