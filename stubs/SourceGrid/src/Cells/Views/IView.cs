// Stand-in for SourceGrid's Cells.Views.IView (vendored grid library, no registry serves it): how a cell is drawn
// and measured.
using System.Drawing;
using DevAge.Drawing;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Views
{
	public interface IView
	{
		bool WordWrap { get; set; }
		Font GetDrawingFont(GridVirtual a_grid);
		void DrawCell(CellContext a_context, GraphicsCache a_graphics, RectangleF a_rectangle);
		Size Measure(CellContext a_context, Graphics a_graphics);
	}
}
