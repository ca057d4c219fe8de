// Stand-in for SourceGrid's Cells.Controllers.MouseSelection (vendored grid library, no registry serves it): a left
// click focuses and selects the cell (Ctrl toggles it, Shift selects from the anchor), dragging extends the
// selection. Fixed rows and columns are not selected. Every grid has it from the start.
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers
{
	public class MouseSelection : ControllerBase
	{
		public static readonly MouseSelection Default = new MouseSelection();

		public override void OnMouseDown(CellContext sender, MouseEventArgs e)
		{
			base.OnMouseDown(sender, e);
			if(e.Button != MouseButtons.Left || !IsSelectable(sender.Grid, sender.Position))
				return;
			Selection.SelectionBase l_selection = sender.Grid.Selection;
			bool l_multi = l_selection.EnableMultiSelection;
			if(l_multi && (Control.ModifierKeys & Keys.Shift) != 0 && !l_selection.ActivePosition.IsEmpty())
				ExtendTo(l_selection, sender.Position);
			else if(l_multi && (Control.ModifierKeys & Keys.Control) != 0)
			{
				l_selection.Focus(sender.Position, false);
				l_selection.SelectCell(sender.Position, !l_selection.IsSelectedCell(sender.Position));
			}
			else
				l_selection.Focus(sender.Position, true);
		}

		public override void OnMouseMove(CellContext sender, MouseEventArgs e)
		{
			base.OnMouseMove(sender, e);
			GridVirtual l_grid = sender.Grid;
			if(e.Button != MouseButtons.Left || !l_grid.Selection.EnableMultiSelection
				|| !IsSelectable(l_grid, l_grid.MouseDownPosition))
				return;
			Position l_under = l_grid.PositionAtPoint(e.Location);
			if(IsSelectable(l_grid, l_under) && l_grid.PositionToCellRange(l_under).Start != l_grid.Selection.ActivePosition)
				ExtendTo(l_grid.Selection, l_under);
		}

		private static bool IsSelectable(GridVirtual a_grid, Position a_position)
		{
			return !a_position.IsEmpty() && a_position.Row >= a_grid.FixedRows && a_position.Column >= a_grid.FixedColumns;
		}

		private static void ExtendTo(Selection.SelectionBase a_selection, Position a_position)
		{
			Position l_anchor = a_selection.Anchor.IsEmpty() ? a_selection.ActivePosition : a_selection.Anchor;
			a_selection.Focus(a_position, false);
			a_selection.ResetSelection(true);
			a_selection.SelectRange(new Range(l_anchor, a_position), true);
		}
	}
}
