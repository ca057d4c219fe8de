using System;
using System.Collections.Generic;
using System.Linq;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Class to create styled text ranges.
    /// </summary>
    public class uicComparerStyledRangesFactoryRight : uicStyledRangesFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="uicComparerStyledRangesFactoryRight"/> class.
        /// </summary>
        /// <param name="a_control">The text control.</param>
        public uicComparerStyledRangesFactoryRight(uicTextControlBase a_control) : 
            base(a_control)
        {
            this.TextStyleNormal = uicComparerTextVisualStyles.DefaultTextStyleNormal;
            this.TextStyleReplaced = uicComparerTextVisualStyles.DefaultTextStyleReplaced;
            this.TextStyleInserted = uicComparerTextVisualStyles.DefaultTextStyleInserted;
        }

        #region Properties

        /// <summary>
        /// Style for normal text.
        /// </summary>
        public uicVisualStyle TextStyleNormal { get; set; }

        /// <summary>
        /// Style for replaced text.
        /// </summary>
        public uicVisualStyle TextStyleReplaced { get; set; }

        /// <summary>
        /// Style for inserted text.
        /// </summary>
        public uicVisualStyle TextStyleInserted { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Create an ordered list of styled text ranges.
        /// </summary>
        /// <param name="a_line">The text line.</param>
        /// <param name="a_start">The start position of destination area.</param>
        /// <param name="a_end">The end position of destination area.</param>
        /// <returns>An ordered list of styled text ranges.</returns>
        private IEnumerable<uicStyledTextRange> CreateNormalStyledTextRangesBase(uicTextLineInfo a_line, Int32 a_start, Int32 a_end)
        {
            // Same rule as the left factory: empty text yields one empty range.
            yield return new uicStyledTextRange(a_start, String.IsNullOrEmpty(a_line.Text) ? String.Empty : a_line.Text.Substring(a_start, a_end - a_start), this.TextStyleNormal);
        }

        /// <summary>
        /// Create an ordered list of styled text ranges.
        /// </summary>
        /// <param name="a_line">The text line.</param>
        /// <param name="a_start">The start position of destination area.</param>
        /// <param name="a_end">The end position of destination area.</param>
        /// <returns>An ordered list of styled text ranges.</returns>
        protected override IEnumerable<uicStyledTextRange> CreateNormalStyledTextRanges(uicTextLineInfo a_line, Int32 a_start, Int32 a_end)
        {
            uicComparisonTextLineInfo line = a_line as uicComparisonTextLineInfo;
            if (line == null || line.ComparisonResult.Length == 0 || a_start == a_end)
            {
                foreach (uicStyledTextRange s in this.CreateNormalStyledTextRangesBase(a_line, a_start, a_end))
                {
                    yield return s;
                }
            }
            else
            {
                // Mirror of the left factory on B positions: diff items must be sorted by StartB.
                Int32 start = a_start;

                foreach (var di in line.ComparisonResult)
                {
                    if (di.StartB > start && di.StartB < a_end)
                    {
                        yield return new uicStyledTextRange(start, line.Text.Substring(start, di.StartB - start), this.TextStyleNormal);
                        start = di.StartB;
                    }

                    if (di.StartB + di.insertedB >= a_start && di.StartB <= a_end - 1)
                    {
                        Int32 replaced = Math.Min(di.deletedA, di.insertedB);
                        // On the right, extra inserted B text beyond the replaced part is
                        // inserted; e.g. deletedA 2, insertedB 5 gives replaced 2, inserted 3.
                        Int32 inserted = Math.Max(0, di.insertedB - replaced);

                        // Clips the parts that fall before start or past a_end.
                        if (start > di.StartB + replaced)
                        {
                            inserted -= Math.Max(0, start - (di.StartB + replaced));
                        }
                        if (Math.Max(start, di.StartB + replaced) + inserted > a_end)
                        {
                            inserted -= Math.Max(0, Math.Max(start, di.StartB + replaced) + inserted - a_end);
                        }

                        if (start > di.StartB)
                        {
                            replaced -= Math.Max(0, start - di.StartB);
                        }
                        if (start + replaced > a_end)
                        {
                            replaced -= Math.Max(0, start + replaced - a_end);
                        }

                        // Right side draws the replaced part first, then the inserted part, the
                        // reverse of the left side.
                        if (start < a_end && replaced > 0)
                        {
                            yield return new uicStyledTextRange(start, line.Text.Substring(start, replaced), this.TextStyleReplaced);
                            start += replaced;
                        }

                        if (start < a_end && inserted > 0)
                        {
                            yield return new uicStyledTextRange(start, line.Text.Substring(start, inserted), this.TextStyleInserted);
                            start += inserted;
                        }
                    }
                    
                }

                if (start < a_end)
                {
                    yield return new uicStyledTextRange(start, line.Text.Substring(start, a_end - start), this.TextStyleNormal);
                    start = a_end;
                }
            }
        }

        #endregion
    }
}
