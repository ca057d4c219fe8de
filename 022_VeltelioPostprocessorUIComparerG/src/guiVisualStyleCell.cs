/*
 * Cell view, shared through Default, that sets a property cell's background from the comparer
 * settings according to its line's comparison state. It is recomputed in PrepareView for each
 * cell.
 */
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Views;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Color = System.Drawing.Color;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiVisualStyleCell : Cell
    {
        public static readonly guiVisualStyleCell Default;

        static guiVisualStyleCell()
        {
            Default = new guiVisualStyleCell(); ;
        }

        protected override void PrepareView(CellContext context)
        {
            base.PrepareView(context);

            guiPropertyLineBase l_line = guiComparerPropertyCell.GetPropertyLine(context.Cell);
            if (l_line == null) return;

            // A line with no counterpart on the other side always gets the inserted colour,
            // whatever its other flags.
            if (!l_line.HasOpposite)
            {
                BackColor = guiComparerSettings.Instance.TextStyleInserted.BackColor;
                return;
            }

            // A non-empty line gets the replaced colour if it is a differing leaf, or a collapsed
            // parent that hides differing children; an expanded parent shows normal, leaving its
            // children to show the change.
            if ((!l_line.IsEmpty) && ((l_line.IsDifferent && l_line.SubLines.Count == 0) || (!l_line.Expanded && l_line.HasDifferenceChild)))
            {
                BackColor = guiComparerSettings.Instance.TextStyleReplaced.BackColor;
            }
            else
            {
                BackColor = guiComparerSettings.Instance.TextStyleNormal.BackColor;
            }
        }
    }
}
