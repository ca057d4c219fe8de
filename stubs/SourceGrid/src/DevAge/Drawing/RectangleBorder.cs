// Stand-in for DevAge.Drawing.RectangleBorder (companion library of the vendored SourceGrid): the four border
// lines of a cell or a selection, drawn inside the rectangle.
using System.Drawing;

namespace DevAge.Drawing
{
	public struct RectangleBorder
	{
		public RectangleBorder(BorderLine a_all)
			: this(a_all, a_all, a_all, a_all)
		{
		}

		public RectangleBorder(BorderLine a_top, BorderLine a_right, BorderLine a_bottom, BorderLine a_left)
		{
			Top = a_top;
			Right = a_right;
			Bottom = a_bottom;
			Left = a_left;
		}

		public BorderLine Top { get; set; }
		public BorderLine Right { get; set; }
		public BorderLine Bottom { get; set; }
		public BorderLine Left { get; set; }

		public void Draw(GraphicsCache a_graphics, RectangleF a_rectangle)
		{
			float l_right = a_rectangle.Right - 1;
			float l_bottom = a_rectangle.Bottom - 1;
			DrawLine(a_graphics, Top, a_rectangle.Left, a_rectangle.Top, l_right, a_rectangle.Top);
			DrawLine(a_graphics, Right, l_right, a_rectangle.Top, l_right, l_bottom);
			DrawLine(a_graphics, Bottom, a_rectangle.Left, l_bottom, l_right, l_bottom);
			DrawLine(a_graphics, Left, a_rectangle.Left, a_rectangle.Top, a_rectangle.Left, l_bottom);
		}

		private static void DrawLine(GraphicsCache a_graphics, BorderLine a_line, float a_x1, float a_y1, float a_x2, float a_y2)
		{
			if(a_line.Width <= 0 || a_line.Color.A == 0)
				return;
			a_graphics.Graphics.DrawLine(a_graphics.PensCache.GetPen(a_line.Color, a_line.Width, a_line.DashStyle), a_x1, a_y1, a_x2, a_y2);
		}
	}
}
