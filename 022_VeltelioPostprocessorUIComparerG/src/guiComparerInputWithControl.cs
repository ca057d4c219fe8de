using Veltelio.Postprocessor.Controls.TreeView;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Comparer tree input with Ctrl held: a click adds or removes a row only when its node can be
    /// merged.
    /// </summary>
    public class guiComparerInputWithControl : InputWithControl
    {
        private guiComparerTree m_tree;

        public guiComparerInputWithControl(guiComparerTree a_tree)
            : base(a_tree)
        {
            m_tree = a_tree;
        }

        protected override void DoMouseOperation(TreeNodeAdvMouseEventArgs a_args)
        {
            if (m_tree.IsNodeMergeAvailable(a_args.Node.Row))
                base.DoMouseOperation(a_args);
        }
    }
}
