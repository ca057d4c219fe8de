/*
 * Grid cell that holds a bool and paints it as a radio button centred in the cell, filling the
 * selection colour when the row is selected. A left click, Space or Enter sets the value to true.
 * Nothing in this cell ever sets it back to false.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicDataGridViewRadioCell : DataGridViewCell
    {
        /// <summary>
        /// The value type is fixed to bool, which is what Convert.ToBoolean in Paint reads.
        /// </summary>
        public override Type ValueType
        {
            get { return typeof(bool); }
            // Any attempt to change the value type throws, so it always stays bool.
            set { throw new System.Exception("Value type cann't be changed for 'DataGridViewRadioCell'!!!"); }
        }

        //checks for selection
        private static bool PaintSelectionBackground(DataGridViewPaintParts paintParts)
        {
            // True only when the grid asks for the selection background to be painted. Without
            // that flag, a selected row keeps the normal back colour.
            return (paintParts & DataGridViewPaintParts.SelectionBackground) != 0;
        }

        //paints radio button
        protected override void Paint(Graphics a_graphics, Rectangle a_clipBounds, Rectangle a_cellBounds, int a_rowIndex, DataGridViewElementStates a_cellState, object a_value, object a_formattedValue, string a_errorText, DataGridViewCellStyle a_cellStyle, DataGridViewAdvancedBorderStyle a_advancedBorderStyle, DataGridViewPaintParts a_paintParts)
        {
            //check is this row selected
            bool isSelected = (a_cellState & DataGridViewElementStates.Selected) != 0;

            //selecting proper state for renderer
            RadioButtonState buttonState = Convert.ToBoolean(a_value) == true ? RadioButtonState.CheckedNormal : RadioButtonState.UncheckedNormal;

            //retrieving size of radiobutton
            Size buttonSize = RadioButtonRenderer.GetGlyphSize(a_graphics, buttonState);

            //filling background
            a_graphics.FillRectangle(new SolidBrush(PaintSelectionBackground(a_paintParts) && isSelected ? a_cellStyle.SelectionBackColor : a_cellStyle.BackColor), a_cellBounds);

            //drawing border
            base.PaintBorder(a_graphics, a_clipBounds, a_cellBounds, a_cellStyle, a_advancedBorderStyle);

            //drawing radio button
            RadioButtonRenderer.DrawRadioButton(a_graphics, new Point(a_cellBounds.Left + (a_cellBounds.Width - buttonSize.Width) / 2, a_cellBounds.Top + (a_cellBounds.Height - buttonSize.Height) / 2), buttonState);
        }

        //change value of cell when cell is clicked
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Base handling runs first, and only then is the value set.
            base.OnMouseClick(e);

            // Only the left button checks the cell; right and middle clicks leave the value
            // unchanged.
            if (e.Button == MouseButtons.Left)
            {
                Value = true;
            }
        }

        //change value of cell if key "enter" or "space" is pressed
        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            base.OnKeyDown(e, rowIndex);

            // KeyData includes modifier keys, so Shift+Space or Ctrl+Enter do not match and leave
            // the value unchanged.
            if ((e.KeyData == Keys.Space) || (e.KeyData == Keys.Enter))
            {
                Value = true;
            }
        }
    }
}
