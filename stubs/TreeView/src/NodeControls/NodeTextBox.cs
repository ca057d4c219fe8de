// Stand-in for the vendored TreeViewAdv's NodeTextBox (third-party tree control, no registry serves it): draws the
// text of the bound property (a Node's Text when no property is named) in the node's CustomFontStyle.
using System.Drawing;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.TreeView.NodeControls
{
	public class NodeTextBox : NodeControl
	{
		internal override int MeasureWidth(TreeNodeAdv a_node, Graphics a_graphics, Font a_font)
		{
			using (Font l_font = GetFont(a_node, a_font))
			{
				return TextRenderer.MeasureText(a_graphics, GetText(a_node), l_font, Size.Empty, TextFormatFlags.NoPrefix).Width + 2;
			}
		}

		internal override void Draw(TreeNodeAdv a_node, Graphics a_graphics, Rectangle a_bounds, Font a_font, Color a_foreColor)
		{
			using (Font l_font = GetFont(a_node, a_font))
			{
				TextRenderer.DrawText(a_graphics, GetText(a_node), l_font, a_bounds, a_foreColor,
					TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			}
		}

		private string GetText(TreeNodeAdv a_node)
		{
			object l_value;
			if (string.IsNullOrEmpty(DataPropertyName))
			{
				Node l_node = a_node.Tag as Node;
				l_value = l_node != null ? l_node.Text : a_node.Tag;
			}
			else
			{
				l_value = GetValue(a_node);
			}
			return l_value == null ? string.Empty : l_value.ToString();
		}

		private static Font GetFont(TreeNodeAdv a_node, Font a_font)
		{
			Node l_node = a_node.Tag as Node;
			return new Font(a_font, l_node == null ? a_font.Style : l_node.CustomFontStyle);
		}
	}
}
