// Stand-in for DevAge.Drawing.Padding (companion library of the vendored SourceGrid): the space a cell view keeps
// between its border and its content.
namespace DevAge.Drawing
{
	public struct Padding
	{
		public Padding(int a_left, int a_top, int a_right, int a_bottom)
		{
			Left = a_left;
			Top = a_top;
			Right = a_right;
			Bottom = a_bottom;
		}

		public Padding(int a_all)
			: this(a_all, a_all, a_all, a_all)
		{
		}

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }

		/// <summary>Shrinks a rectangle by the padding.</summary>
		public System.Drawing.RectangleF Apply(System.Drawing.RectangleF a_rectangle)
		{
			return new System.Drawing.RectangleF(a_rectangle.X + Left, a_rectangle.Y + Top,
				System.Math.Max(0, a_rectangle.Width - Left - Right), System.Math.Max(0, a_rectangle.Height - Top - Bottom));
		}
	}
}
