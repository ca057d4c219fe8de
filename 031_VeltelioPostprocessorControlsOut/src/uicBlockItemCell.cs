/*
 * Draws one block item cell as a stack of text lines, each one line-height tall, starting at the
 * given point. For each non-empty line it fills the style background and draws a gray border in
 * detailed mode, writes the text shifted by m_textOffset, and paints the highlight style when the
 * view reports this cell under the mouse. A black frame around the whole cell marks it as
 * selected.
 */
using System.Drawing;
using Veltelio.Postprocessor.Controls.GeneralControls;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    public class uicBlockItemCell : uicCellBase
    {
        /// <summary>
        /// Moves each line's text one pixel below the top edge of its row rectangle.
        /// </summary>
        Size m_textOffset = new Size(0, 1);

        public uicBlockItemCell(IDebugBlockItem a_item, Size a_size, uicDebugSelectionPosition a_position, int a_textLinePosition)
            : base(a_item, a_size, a_position, a_textLinePosition)
        {
        }

        public override void Draw(uicPaintArgument a_gfx, Point a_point, System.Drawing.Point a_startLinePoint)
        {
            Point offset = a_point;

            foreach (var line in this.Lines)
            {
                if (!string.IsNullOrEmpty(line.Text))
                {
                    var r = new Rectangle(offset, new Size(this.Size.Width, a_gfx.DebugOutputView.LineHeight));
                
                    if(a_gfx.IsDetailed)
                    {
                        a_gfx.Graphics.FillRectangle(new SolidBrush(this.Style.BackColor), r);

                        a_gfx.Graphics.DrawRectangle(new Pen(Color.Gray, 1f), r);
                    }

                    a_gfx.Graphics.DrawString(line.Text, a_gfx.Font, new SolidBrush(this.Style.ForeColor), Point.Add(offset, m_textOffset), a_gfx.DebugOutputView.StringFormat);

                    // The highlight fill comes after DrawString, so it is painted on top of the
                    // line's text.
                    if (a_gfx.DebugOutputView.MouseOverControl == this)
                    {
                        a_gfx.Graphics.FillRectangle(new SolidBrush(uicVisualStyles.HighlightedItemStyle.BackColor), r);

                        a_gfx.Graphics.DrawRectangle(new Pen(Color.Gray, 1f), r);
                    }
                }

                // Empty lines still advance one line height, so later lines keep their vertical
                // slots.
                offset.Offset(0, a_gfx.DebugOutputView.LineHeight);
                // Only the first line starts at a_point.X. Later lines restart at
                // a_startLinePoint.X, so a cell that begins mid-row wraps back to the line start.
                // Example: a_point (120, 40), a_startLinePoint.X 0, LineHeight 16 gives the second
                // line at (0, 56).
                offset.X = a_startLinePoint.X;
            }

            // Selection is inclusive at both ends. The frame spans the full Size from a_point,
            // inset one pixel on each side.
            if (a_gfx.DebugOutputView.Selection != null && a_gfx.DebugOutputView.Selection.Start <= this.Position && a_gfx.DebugOutputView.Selection.End >= this.Position)
            {
                a_gfx.Graphics.DrawRectangle(new Pen(Color.Black, 1f), a_point.X + 1, a_point.Y + 1, this.Size.Width - 2, this.Size.Height - 2);
            }
        }
    }
}
