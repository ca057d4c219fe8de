// Stand-in for SourceGrid's Cells.Views.Cell (vendored grid library, no registry serves it): the plain cell view:
// back colour, the image (ElementImage; the cell's value when that is an image, else its Image), the value's text
// (wrapped if WordWrap) and the border.
using System;
using System.Drawing;
using DevAge.Drawing;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Views
{
	public class Cell : ViewBase
	{
		private const int c_imageGap = 2;

		private readonly ImageElement m_elementImage = new ImageElement();
		private string m_text;

		public ImageElement ElementImage
		{
			get { return m_elementImage; }
		}

		protected override void PrepareView(CellContext context)
		{
			base.PrepareView(context);
			ICell l_cell = context.Cell as ICell;
			object l_value = l_cell == null ? null : l_cell.Value;
			m_elementImage.Value = l_value as System.Drawing.Image ?? (l_cell == null ? null : l_cell.Image);
			m_text = l_value == null || l_value is System.Drawing.Image ? null : l_value.ToString();
		}

		protected override void OnDraw(CellContext a_context, GraphicsCache a_graphics, RectangleF a_rectangle)
		{
			if(BackColor.A > 0)
				a_graphics.Graphics.FillRectangle(a_graphics.BrushsCache.GetBrush(BackColor), a_rectangle);
			RectangleF l_content = Padding.Apply(a_rectangle);
			bool l_hasText = !string.IsNullOrEmpty(m_text);
			// Alone the image is centred; with text it goes before it.
			m_elementImage.Alignment = l_hasText ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
			float l_imageWidth = m_elementImage.Draw(a_graphics.Graphics, l_content);
			if(l_imageWidth > 0)
			{
				l_content.X += l_imageWidth + c_imageGap;
				l_content.Width = Math.Max(0, l_content.Width - l_imageWidth - c_imageGap);
			}
			if(l_hasText)
			{
				using(StringFormat l_format = CreateFormat())
				{
					Color l_foreColor = ForeColor.IsEmpty ? a_context.Grid.ForeColor : ForeColor;
					a_graphics.Graphics.DrawString(m_text, GetDrawingFont(a_context.Grid), a_graphics.BrushsCache.GetBrush(l_foreColor), l_content, l_format);
				}
			}
			Border.Draw(a_graphics, a_rectangle);
		}

		protected override Size OnMeasure(CellContext a_context, Graphics a_graphics)
		{
			SizeF l_size = SizeF.Empty;
			if(!string.IsNullOrEmpty(m_text))
				l_size = a_graphics.MeasureString(m_text, GetDrawingFont(a_context.Grid));
			if(m_elementImage.Value != null)
				l_size = new SizeF(l_size.Width + m_elementImage.Value.Width + (l_size.Width > 0 ? c_imageGap : 0),
					Math.Max(l_size.Height, m_elementImage.Value.Height));
			return new Size((int) Math.Ceiling(l_size.Width) + Padding.Left + Padding.Right + 1,
				(int) Math.Ceiling(l_size.Height) + Padding.Top + Padding.Bottom + 1);
		}

		private StringFormat CreateFormat()
		{
			StringFormat l_format = new StringFormat();
			if(!WordWrap)
			{
				l_format.FormatFlags |= StringFormatFlags.NoWrap;
				l_format.Trimming = StringTrimming.EllipsisCharacter;
			}
			int l_alignment = (int) TextAlignment;
			// ContentAlignment holds one bit per place: left/centre/right columns and top/middle/bottom rows.
			l_format.Alignment = (l_alignment & 0x444) != 0 ? StringAlignment.Far : (l_alignment & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Near;
			l_format.LineAlignment = (l_alignment & 0x700) != 0 ? StringAlignment.Far : (l_alignment & 0x070) != 0 ? StringAlignment.Center : StringAlignment.Near;
			return l_format;
		}
	}
}
