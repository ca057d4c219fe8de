// Stand-in for the vendored TreeViewAdv's node mouse event arguments (third-party tree control, no registry serves
// it): a mouse event over a row, with the node under it (null below the last row).
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.TreeView
{
	public class TreeNodeAdvMouseEventArgs : MouseEventArgs
	{
		public TreeNodeAdvMouseEventArgs(MouseEventArgs a_args, TreeNodeAdv a_node, bool a_onGlyph)
			: base(a_args.Button, a_args.Clicks, a_args.X, a_args.Y, a_args.Delta)
		{
			Node = a_node;
			IsOnGlyph = a_onGlyph;
		}

		public TreeNodeAdv Node { get; private set; }

		/// <summary>The pointer is on the node's +/- glyph.</summary>
		public bool IsOnGlyph { get; private set; }
	}
}
