// Stand-in for SourceGrid's Cells.Controllers.Link (vendored grid library, no registry serves it): a Button that
// shows the hand cursor while the mouse is over its cell.
using System;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers
{
	public class Link : Button
	{
		public Link()
		{
		}

		public override void OnMouseEnter(CellContext sender, EventArgs e)
		{
			base.OnMouseEnter(sender, e);
			sender.Grid.Cursor = Cursors.Hand;
		}

		public override void OnMouseLeave(CellContext sender, EventArgs e)
		{
			base.OnMouseLeave(sender, e);
			sender.Grid.Cursor = sender.Grid.NormalCursor;
		}
	}
}
