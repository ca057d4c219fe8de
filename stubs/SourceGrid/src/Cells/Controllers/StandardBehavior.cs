// Stand-in for SourceGrid's Cells.Controllers.StandardBehavior (vendored grid library, no registry serves it): the
// grid's keyboard handling (arrow and page keys move the focus through the grid's Process*Key methods) and the start
// of editing (double click or F2 on a cell whose editor allows it). Every grid has it from the start.
using System;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers
{
	public class StandardBehavior : ControllerBase
	{
		public static readonly StandardBehavior Default = new StandardBehavior();

		public override void OnKeyDown(CellContext sender, KeyEventArgs e)
		{
			base.OnKeyDown(sender, e);
			if(e.KeyCode == Keys.F2 && StartEdit(sender))
			{
				e.Handled = true;
				return;
			}
			sender.Grid.ProcessSpecialGridKey(e);
		}

		public override void OnDoubleClick(CellContext sender, EventArgs e)
		{
			base.OnDoubleClick(sender, e);
			StartEdit(sender);
		}

		private static bool StartEdit(CellContext a_context)
		{
			if(a_context.Cell == null || a_context.Cell.Editor == null || !a_context.Cell.Editor.EnableEdit)
				return false;
			return a_context.Cell.Editor.StartEdit(a_context);
		}
	}
}
