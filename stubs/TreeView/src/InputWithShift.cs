// Stand-in for the vendored TreeViewAdv's InputWithShift (third-party tree control, no registry serves it): Shift
// held: a click or a key move selects the rows from SelectionStart to the target row.
namespace Veltelio.Postprocessor.Controls.TreeView
{
	public class InputWithShift : NormalInputState
	{
		public InputWithShift(TreeViewAdv a_tree)
			: base(a_tree)
		{
		}

		protected override void DoMouseOperation(TreeNodeAdvMouseEventArgs a_args)
		{
			SelectRange(a_args.Node);
		}

		protected override void DoKeyOperation(TreeNodeAdv a_node)
		{
			SelectRange(a_node);
		}
	}
}
