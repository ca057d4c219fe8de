/*
 * Header cell that paints a two-row header. The lower half shows the cell's own value, and the
 * upper half forms a band shared by several columns that carries the warning caption. The cell
 * whose value is "1" starts the shared band, each later cell widens it, and the cell "4" draws the
 * caption across the width gathered so far. This depends on the cells painting from "1" to "4" in
 * order, and the band rectangle is static, so all instances share it.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using System.Drawing;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicWarningHeaderCell : DataGridViewColumnHeaderCell
    {
        /// <summary>
        /// Shared by every instance, so it carries the band from one column's paint to the next.
        /// </summary>
        private static Rectangle s_commonHeaderRect;

        protected override void Paint(Graphics a_graphics, Rectangle a_clipBounds, Rectangle a_cellBounds, Int32 a_rowIndex,
         DataGridViewElementStates a_cellState, object a_value, object a_formattedValue, string a_errorText,
          DataGridViewCellStyle a_cellStyle, DataGridViewAdvancedBorderStyle a_advancedBorderStyle, DataGridViewPaintParts a_paintParts)
        {
            if (a_value.ToString() == "1")
            {
                s_commonHeaderRect = a_cellBounds;
                // The band starts at the first column's bounds, shifted 5 right and 4 down for
                // text padding.
                s_commonHeaderRect.Offset(5, 4);
            }
            else
            {
                // Each later column adds its width, so by "4" the band spans every column in the
                // group.
                s_commonHeaderRect.Width += a_cellBounds.Width;
            }
            Rectangle buttonBounds = a_cellBounds;
            buttonBounds.Width += 2;
            // The base paints only the background and border, two pixels wider than the cell, with
            // no text of its own.
            base.Paint(a_graphics, a_clipBounds, buttonBounds, a_rowIndex,
             a_cellState, string.Empty, string.Empty, a_errorText,
              a_cellStyle, a_advancedBorderStyle, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            RectangleF titleBounds = (RectangleF)a_cellBounds;
            // Moves the value text into the lower half, below the shared band.
            titleBounds.Offset(5, 4 + a_cellBounds.Height / 2);
            a_graphics.DrawString(a_value.ToString(), a_cellStyle.Font, SystemBrushes.ControlText, titleBounds, format);

            buttonBounds.Width -= 3;
            // A light and a dark line at half height divide the band from the lower row.
            a_graphics.DrawLine(SystemPens.ControlLightLight, buttonBounds.Left, buttonBounds.Height / 2 - 1, buttonBounds.Right, buttonBounds.Height / 2 - 1);
            a_graphics.DrawLine(SystemPens.Control, buttonBounds.Left, buttonBounds.Height / 2, buttonBounds.Right, buttonBounds.Height / 2);
            // Column "4" closes the group: its right edge runs the full height and the caption is
            // drawn in the band.
            if (a_value.ToString() == "4")
            {
                a_graphics.DrawLine(SystemPens.ControlLightLight, buttonBounds.Right - 1, buttonBounds.Top + 1, buttonBounds.Right - 1, buttonBounds.Height - 3);
                a_graphics.DrawLine(SystemPens.ControlLight, buttonBounds.Right, buttonBounds.Top + 1, buttonBounds.Right, buttonBounds.Height - 3);

                a_graphics.DrawString(Strings.sWarn, a_cellStyle.Font, SystemBrushes.ControlText, (RectangleF)s_commonHeaderRect, format);
            }
            else
            {
                // The other columns draw their right edge only in the lower half, so the upper
                // band looks continuous.
                a_graphics.DrawLine(SystemPens.ControlLightLight, buttonBounds.Right - 1, buttonBounds.Height / 2, buttonBounds.Right - 1, buttonBounds.Height - 3);
                a_graphics.DrawLine(SystemPens.ControlLight, buttonBounds.Right, buttonBounds.Height / 2, buttonBounds.Right, buttonBounds.Height - 3);

            }
        }

    }

}
