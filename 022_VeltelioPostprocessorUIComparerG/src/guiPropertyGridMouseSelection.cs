namespace Veltelio.Postprocessor.UI.ComparerGui
{
	using System.Linq;
	using System.Windows.Forms;
	using Veltelio.Postprocessor.Controls.SourceGrid;
	using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers;

	/// <summary>
	/// Mouse selection of the property grids: a click selects a row only when its line can be
	/// merged (Ctrl adds or removes it, Shift extends), and an extended selection keeps only
	/// mergeable rows, as the guiPropertyGrid.SelectedRow setter does.
	/// </summary>
	public class guiPropertyGridMouseSelection : MouseSelection
	{
		public static readonly guiPropertyGridMouseSelection CmprDefault = new guiPropertyGridMouseSelection();

		public override void OnMouseDown(CellContext sender, MouseEventArgs e)
		{
			guiPropertyLineBase l_line = guiComparerPropertyCell.GetPropertyLine(sender.Cell);
			if (l_line == null || !l_line.IsMergeAvailable)
				return;

			base.OnMouseDown(sender, e);
			DropNotMergeable(sender.Grid as guiPropertyGrid);
		}

		public override void OnMouseMove(CellContext sender, MouseEventArgs e)
		{
			base.OnMouseMove(sender, e);
			DropNotMergeable(sender.Grid as guiPropertyGrid);
		}

		private static void DropNotMergeable(guiPropertyGrid a_grid)
		{
			if (a_grid == null)
				return;

			foreach (int l_row in a_grid.Selection.GetSelectionRegion().GetRowsIndex())
			{
				if (!a_grid.AllLines.ElementAt(l_row).IsMergeAvailable)
					a_grid.Selection.SelectRow(l_row, false);
			}
		}
	}
}
