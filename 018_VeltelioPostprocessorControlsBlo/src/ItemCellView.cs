using System.Drawing;
using DevAge.Drawing;
using Veltelio.Postprocessor.Controls.SourceGrid;

namespace Veltelio.Postprocessor.Controls.BlockListView
{
	/// <summary>
	/// View of an ItemCell: the plain cell view with an optional brush drawn over the whole cell,
	/// which marks the cell (for example a difference in a comparison).
	/// </summary>
	public class ItemCellView : Veltelio.Postprocessor.Controls.SourceGrid.Cells.Views.Cell
	{
		private Brush m_highlightBrush;

		/// <summary>
		/// Brush drawn over the cell after its text; null draws nothing.
		/// </summary>
		public Brush HighlightBrush
		{
			get { return m_highlightBrush; }
			set { m_highlightBrush = value; }
		}

		protected override void OnDraw(CellContext a_context, GraphicsCache a_graphics, RectangleF a_rectangle)
		{
			base.OnDraw(a_context, a_graphics, a_rectangle);
			if(m_highlightBrush != null)
				a_graphics.Graphics.FillRectangle(m_highlightBrush, a_rectangle);
		}
	}
}
