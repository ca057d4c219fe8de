// Stand-in for the vendored TreeViewAdv's NodeIcon (third-party tree control, no registry serves it): draws the
// image of the bound property (a Node's NodeIcon when no property is named) at the start of the row.
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.TreeView.NodeControls
{
	public class NodeIcon : NodeControl
	{
		internal override int MeasureWidth(TreeNodeAdv a_node, Graphics a_graphics, Font a_font)
		{
			Image l_image = GetImage(a_node);
			return l_image == null ? 0 : l_image.Width + 2;
		}

		internal override void Draw(TreeNodeAdv a_node, Graphics a_graphics, Rectangle a_bounds, Font a_font, Color a_foreColor)
		{
			Image l_image = GetImage(a_node);
			if (l_image != null)
			{
				a_graphics.DrawImage(l_image, a_bounds.X, a_bounds.Y + (a_bounds.Height - l_image.Height) / 2, l_image.Width, l_image.Height);
			}
		}

		private Image GetImage(TreeNodeAdv a_node)
		{
			if (string.IsNullOrEmpty(DataPropertyName))
			{
				Node l_node = a_node.Tag as Node;
				return l_node == null ? null : l_node.NodeIcon;
			}
			return GetValue(a_node) as Image;
		}
	}
}
