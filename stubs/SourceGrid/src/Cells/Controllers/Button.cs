// Stand-in for SourceGrid's Cells.Controllers.Button (vendored grid library, no registry serves it): raises Executed,
// with the cell's CellContext as sender, when the cell is clicked or Enter/Space is pressed on it.
using System;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers
{
	public class Button : ControllerBase
	{
		public Button()
		{
		}

		public event EventHandler Executed;

		public override void OnClick(CellContext sender, EventArgs e)
		{
			base.OnClick(sender, e);
			OnExecuted(sender, e);
		}

		public override void OnKeyDown(CellContext sender, KeyEventArgs e)
		{
			base.OnKeyDown(sender, e);
			if(e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
			{
				e.Handled = true;
				OnExecuted(sender, EventArgs.Empty);
			}
		}

		protected virtual void OnExecuted(CellContext sender, EventArgs e)
		{
			if(Executed != null)
				Executed(sender, e);
		}
	}
}
