/*
 * Grid decorator that tints rows whose left and right block item lists differ. For each visible
 * row it reads the domBlockItemListTuple from the row's Tag and chooses a colour. A row with
 * content on only one side gets the inserted style's background. A row present on both sides but
 * different gets the replaced style's background. Both colours use alpha 100. IntersectWith
 * returns true unconditionally, so Draw runs for every painted range. Comparison must be set
 * before the first paint.
 */
using System.Drawing;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.SourceGrid.Decorators;
using static Veltelio.Postprocessor.Controls.SourceGrid.Grid;
using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiDecoratorDifferenceHighlighting : DecoratorBase
    {
        public guiDecoratorDifferenceHighlighting()
        {
        }

        public IBlockAggregatorTuple Comparison
        {
            get { return m_comparison; }
            set { m_comparison = value; }
        }

        public override void Draw(RangePaintEventArgs e)
        {
            foreach (int index in e.Grid.GetVisibleRows(true))
            {
                // Skips fixed header rows and rows past the tuple count; with FixedRows 1 and 10
                // tuples, row 0 is skipped, rows 1 to 10 are drawn and row 11 is skipped, since 10
                // < 11.
                if (index <= e.Grid.FixedRows - 1 || m_comparison.BlockItemListTuplesCount < index + e.Grid.FixedRows - 1)
                {
                    continue;
                }

                domBlockItemListTuple blockItemList = ((RowInfo)(e.Grid.Rows as GridRows)[index]).Tag as domBlockItemListTuple;
                if (blockItemList == null)
                {
                    continue;
                }

                // The range spans column 0 to the last column, so the whole row is tinted; an
                // empty rectangle means there is nothing to paint.
                Rectangle rectangle = e.Grid.RangeToRectangle(new Range(index, 0, index, e.Grid.Columns.Count - 1));
                if (rectangle == Rectangle.Empty)
                {
                    continue;
                }

                Color color;
                bool hasFirst = blockItemList.First != null && !blockItemList.First.IsEmpty;
                bool hasSecond = blockItemList.Second != null && !blockItemList.Second.IsEmpty;
                // The XOR is true when exactly one side has non-empty content; rows where both
                // sides are missing or empty fall through to the next test.
                if (hasFirst ^ hasSecond)
                {
                    // FromArgb keeps the style colour's RGB values and sets alpha to 100 out of
                    // 255.
                    color = Color.FromArgb(100, guiComparerSettings.Instance.TextStyleInserted.BackColor);
                }                
                else if (blockItemList.AreDifferent() && blockItemList.First != null && blockItemList.Second != null)
                {
                    color = Color.FromArgb(100, guiComparerSettings.Instance.TextStyleReplaced.BackColor);
                }
                else
                {
                    continue;
                }

                SolidBrush brush = new SolidBrush(color);

                Region region = new Region(rectangle);
                e.GraphicsCache.Graphics.FillRegion(brush, region);
            }
        }
        public override bool IntersectWith(Range range)
        {
            return true;
        }

        private IBlockAggregatorTuple m_comparison;
    }
}
