// Stand-in for the vendored TreeViewAdv's row drawing event arguments (third-party tree control, no registry serves
// it): the node about to be drawn, the graphics and the row's bounds, so a handler can paint the row's background.
using System;
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.TreeView
{
	public class TreeNodeAdvDrawEventArgs : EventArgs
	{
		public TreeNodeAdvDrawEventArgs(TreeNodeAdv a_node, Graphics a_graphics, Rectangle a_bounds)
		{
			Node = a_node;
			Graphics = a_graphics;
			Bounds = a_bounds;
		}

		public TreeNodeAdv Node { get; private set; }

		public Graphics Graphics { get; private set; }

		public Rectangle Bounds { get; private set; }
	}
}
