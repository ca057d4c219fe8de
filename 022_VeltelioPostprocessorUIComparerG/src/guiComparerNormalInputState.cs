using Veltelio.Postprocessor.Controls.TreeView;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Comparer tree input with no modifier held; behaves as the tree's normal input.
    /// </summary>
    public class guiComparerNormalInputState : NormalInputState
    {
        public guiComparerNormalInputState(guiComparerTree a_tree)
            : base(a_tree)
        {
        }
    }
}
