/*
 * Defines shared cell styles for the comparer property grid: a header style that shows a plus or
 * minus image for expandable property lines, and a name style that indents text by nesting level.
 * Each style keeps a single Default instance built in a static constructor and adjusts the base
 * view in PrepareView. Cells that are not property cells, or have no property line, keep the base
 * view unchanged.
 */
using Veltelio.Postprocessor.Controls.SourceGrid;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiVisualStyleCellHeader : guiVisualStyleCell
    {
        public readonly static guiVisualStyleCellHeader Default;
        static guiVisualStyleCellHeader()
        {
            Default = new guiVisualStyleCellHeader();
        }

        protected override void PrepareView(CellContext context)
        {
            base.PrepareView(context);

            if (!(context.Cell is guiComparerPropertyCell))
            {
                return;
            }
            guiPropertyLineBase l_line = (context.Cell as guiComparerPropertyCell).PropertyLine; ;
            if (l_line == null)
            {
                return;
            }

            // Lines without sublines or with an empty name get no image, and the image is reset to
            // null so a previous line's image is not reused.
            if (l_line.SubLines.Count == 0 || string.IsNullOrEmpty(l_line.Name))
            {
                ElementImage.Value = null;
                return;
            }
            // Minus marks an expanded line, plus a collapsed one.
            if (l_line.Expanded)
            {
                ElementImage.Value = Properties.Resources.ImageMinus;
            }
            else
            {
                ElementImage.Value = Properties.Resources.ImagePlus;
            }
        }
    }

    class guiVisualStyleName : guiVisualStyleCell
    {
        public readonly static guiVisualStyleName Default;
        static guiVisualStyleName()
        {
            Default = new guiVisualStyleName();
        }

        protected override void PrepareView(CellContext context)
        {
            base.PrepareView(context);
            guiPropertyLineBase l_line = guiComparerPropertyCell.GetPropertyLine(context.Cell);
            if (l_line == null)
            {
                return;
            }
            // Left padding is 2 plus 12 per nesting level: level 0 gives 2, level 2 gives 26; the
            // other sides stay at 2.
            Padding = new DevAge.Drawing.Padding(2 + (l_line.Level) * 12, 2, 2, 2);
        }
    }
}
