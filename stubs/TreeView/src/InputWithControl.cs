// Stand-in for the vendored TreeViewAdv's InputWithControl (third-party tree control, no registry serves it): Ctrl
// held: a click adds or removes the row from the selection; a key move only moves the current row.
namespace Veltelio.Postprocessor.Controls.TreeView
{
	public class InputWithControl : NormalInputState
	{
		public InputWithControl(TreeViewAdv a_tree)
			: base(a_tree)
		{
		}

		protected override void DoMouseOperation(TreeNodeAdvMouseEventArgs a_args)
		{
			SetCurrentNode(a_args.Node);
			a_args.Node.IsSelected = !a_args.Node.IsSelected;
		}

		protected override void DoKeyOperation(TreeNodeAdv a_node)
		{
			SetCurrentNode(a_node);
		}
	}
}
