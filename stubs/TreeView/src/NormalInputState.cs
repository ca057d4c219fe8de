// Stand-in for the vendored TreeViewAdv's NormalInputState (third-party tree control, no registry serves it): no
// modifier held: a click on the glyph expands or collapses, a click on a row selects only that row; arrows, Home,
// End and the page keys move the selection, Left/Right collapse and expand.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.TreeView
{
	public class NormalInputState : InputState
	{
		public NormalInputState(TreeViewAdv a_tree)
			: base(a_tree)
		{
		}

		public override void MouseDown(TreeNodeAdvMouseEventArgs a_args)
		{
			if (a_args.Node == null)
			{
				return;
			}
			if (a_args.IsOnGlyph)
			{
				if (a_args.Button == MouseButtons.Left)
				{
					a_args.Node.IsExpanded = !a_args.Node.IsExpanded;
				}
				return;
			}
			// A right click keeps a selection it falls in, so the context menu acts on all of it.
			if (a_args.Button == MouseButtons.Left || !a_args.Node.IsSelected)
			{
				DoMouseOperation(a_args);
			}
		}

		public override void KeyDown(KeyEventArgs a_args)
		{
			List<TreeNodeAdv> l_rows = Tree.RowMap;
			TreeNodeAdv l_current = Tree.CurrentNode;
			int l_row = l_current == null ? -1 : l_current.Row;
			int l_target = -1;
			switch (a_args.KeyCode)
			{
				case Keys.Left:
					if (l_current != null && l_current.IsExpanded && l_current.HasChildren)
					{
						l_current.IsExpanded = false;
					}
					else if (l_current != null && l_current.Parent != Tree.Root)
					{
						l_target = l_current.Parent.Row;
					}
					break;
				case Keys.Right:
					if (l_current != null && l_current.HasChildren)
					{
						if (!l_current.IsExpanded)
						{
							l_current.IsExpanded = true;
						}
						else
						{
							l_target = l_row + 1;
						}
					}
					break;
				case Keys.Up:
					l_target = l_row < 0 ? 0 : l_row - 1;
					break;
				case Keys.Down:
					l_target = l_row + 1;
					break;
				case Keys.Home:
					l_target = 0;
					break;
				case Keys.End:
					l_target = l_rows.Count - 1;
					break;
				case Keys.PageUp:
					l_target = l_row < 0 ? 0 : System.Math.Max(0, l_row - Tree.VisibleRowCount);
					break;
				case Keys.PageDown:
					l_target = System.Math.Min(l_rows.Count - 1, l_row + Tree.VisibleRowCount);
					break;
				default:
					return;
			}
			a_args.Handled = true;
			if (l_target >= 0 && l_target < l_rows.Count)
			{
				DoKeyOperation(l_rows[l_target]);
				Tree.EnsureVisible(l_rows[l_target]);
			}
		}

		/// <summary>What a click on a row does in this state.</summary>
		protected virtual void DoMouseOperation(TreeNodeAdvMouseEventArgs a_args)
		{
			SelectOnly(a_args.Node);
		}

		/// <summary>What moving to a row by key does in this state.</summary>
		protected virtual void DoKeyOperation(TreeNodeAdv a_node)
		{
			SelectOnly(a_node);
		}
	}
}
