// Stand-in for SourceGrid's Cells.Views.ViewBase (vendored grid library, no registry serves it): colours, font,
// padding, alignment and border of a view. Before each draw PrepareView lets a subclass set them for the cell.
using System.Drawing;
using DevAge.Drawing;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Views
{
	public abstract class ViewBase : IView
	{
		protected ViewBase()
		{
			Padding = new DevAge.Drawing.Padding(2);
			TextAlignment = ContentAlignment.MiddleLeft;
			Border = new RectangleBorder(new BorderLine(), new BorderLine(Color.LightGray, 1),
				new BorderLine(Color.LightGray, 1), new BorderLine());
		}

		/// <summary>Colour behind the cell; Color.Empty draws nothing behind it.</summary>
		public Color BackColor { get; set; }

		/// <summary>Text colour; Color.Empty takes the grid's.</summary>
		public Color ForeColor { get; set; }

		/// <summary>Font; null takes the grid's.</summary>
		public Font Font { get; set; }

		public DevAge.Drawing.Padding Padding { get; set; }

		public bool WordWrap { get; set; }

		public ContentAlignment TextAlignment { get; set; }

		public RectangleBorder Border { get; set; }

		public virtual Font GetDrawingFont(GridVirtual a_grid)
		{
			return Font ?? a_grid.Font;
		}

		public void DrawCell(CellContext a_context, GraphicsCache a_graphics, RectangleF a_rectangle)
		{
			PrepareView(a_context);
			OnDraw(a_context, a_graphics, a_rectangle);
		}

		public Size Measure(CellContext a_context, Graphics a_graphics)
		{
			PrepareView(a_context);
			return OnMeasure(a_context, a_graphics);
		}

		/// <summary>Sets the view up for the cell about to be drawn or measured.</summary>
		protected virtual void PrepareView(CellContext context)
		{
		}

		protected abstract void OnDraw(CellContext a_context, GraphicsCache a_graphics, RectangleF a_rectangle);

		protected abstract Size OnMeasure(CellContext a_context, Graphics a_graphics);
	}
}
