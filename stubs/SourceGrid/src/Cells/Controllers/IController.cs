// Stand-in for SourceGrid's Cells.Controllers.IController (vendored grid library, no registry serves it): what a
// controller hears from the grid, with the context of the cell concerned.
using System;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers
{
	public interface IController
	{
		void OnMouseEnter(CellContext sender, EventArgs e);
		void OnMouseLeave(CellContext sender, EventArgs e);
		void OnMouseDown(CellContext sender, MouseEventArgs e);
		void OnMouseUp(CellContext sender, MouseEventArgs e);
		void OnMouseMove(CellContext sender, MouseEventArgs e);
		void OnClick(CellContext sender, EventArgs e);
		void OnDoubleClick(CellContext sender, EventArgs e);
		void OnKeyDown(CellContext sender, KeyEventArgs e);
	}
}
