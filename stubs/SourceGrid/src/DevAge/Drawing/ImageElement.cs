// Stand-in for the image visual element of DevAge.Drawing (companion library of the vendored SourceGrid): the image
// a cell view draws, placed by its alignment inside the content rectangle.
using System.Drawing;

namespace DevAge.Drawing
{
	public class ImageElement
	{
		public Image Value { get; set; }

		public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;

		/// <summary>Draws the image at its natural size; returns the width it takes (0 without an image).</summary>
		public float Draw(Graphics a_graphics, RectangleF a_area)
		{
			if(Value == null)
				return 0;
			float l_x = a_area.X;
			float l_y = a_area.Y;
			switch(Alignment)
			{
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					l_x += (a_area.Width - Value.Width) / 2;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					l_x = a_area.Right - Value.Width;
					break;
			}
			switch(Alignment)
			{
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					l_y += (a_area.Height - Value.Height) / 2;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					l_y = a_area.Bottom - Value.Height;
					break;
			}
			a_graphics.DrawImage(Value, new RectangleF(l_x, l_y, Value.Width, Value.Height));
			return Value.Width;
		}
	}
}
