// Stand-in for DevAge.Drawing.BorderLine (companion library of the vendored SourceGrid): one side of a border.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevAge.Drawing
{
	public struct BorderLine
	{
		public BorderLine(Color a_color, int a_width)
			: this(a_color, a_width, DashStyle.Solid)
		{
		}

		public BorderLine(Color a_color, int a_width, DashStyle a_dashStyle)
		{
			Color = a_color;
			Width = a_width;
			DashStyle = a_dashStyle;
		}

		public Color Color { get; set; }
		public int Width { get; set; }
		public DashStyle DashStyle { get; set; }
	}
}
