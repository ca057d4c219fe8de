/*
 * Grid decorator that paints the property grid's row selection. IntersectWith defers to the
 * selection, so only ranges touching it are repainted. Draw takes the current selection region and
 * returns at once when it is empty. Otherwise, it fills each range's rectangle with the selection
 * back colour and skips ranges whose rectangle is empty.
 */
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.SourceGrid.Decorators;
using Veltelio.Postprocessor.Controls.SourceGrid.Selection;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiDecoratorPropertyGridSelection : DecoratorBase
    {                
        public guiDecoratorPropertyGridSelection(guiPropertyGridRowSelection a_selection)
        {
            m_selection = a_selection;
        }

        public override bool IntersectWith(Range range)
        {
            return m_selection.IntersectsWith(range);
        }

        public override void Draw(RangePaintEventArgs e)
        {
            RangeRegion region = m_selection.GetSelectionRegion();
            if (region.IsEmpty())
            {
                return;
            }

            // The brush comes from the graphics cache, so one brush per colour is reused across
            // ranges and paints.
            Brush brush = e.GraphicsCache.BrushsCache.GetBrush(m_selection.BackColor);
            foreach (Range range in region.GetRanges())
            {
                Rectangle rect = e.Grid.RangeToRectangle(range);
                if(rect == Rectangle.Empty)
                    continue;
                Region reg = new Region(rect);
                e.GraphicsCache.Graphics.FillRegion(brush, reg);
            }
        }

        guiPropertyGridRowSelection m_selection;
    }
}
