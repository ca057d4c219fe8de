using System;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Class to create styled text ranges.
    /// </summary>
    public class uicComparerStyledRangesFactoryLeft : uicStyledRangesFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="uicComparerStyledRangesFactoryLeft"/> class.
        /// </summary>
        /// <param name="a_control">The text control.</param>
        public uicComparerStyledRangesFactoryLeft(uicTextControlBase a_control)
            : base(a_control)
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
            // Empty or null text yields one empty range; otherwise a_start..a_end must lie inside
            // the text.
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
            // Lines without diff data, or an empty area, are drawn in one normal range.
            if (line == null || line.ComparisonResult.Length == 0 || a_start == a_end)
            {
                foreach (uicStyledTextRange s in this.CreateNormalStyledTextRangesBase(a_line, a_start, a_end))
                {
                    yield return s;
                }
            }
            else
            {
                // start is the next uncoloured position; ranges are yielded in order and never
                // overlap, and diff items must be sorted by StartA.
                Int32 start = a_start;

                foreach (var di in line.ComparisonResult)
                {
                    // Plain text before this diff item is flushed as normal.
                    if (di.StartA > start && di.StartA < a_end)
                    {
                        yield return new uicStyledTextRange(start, line.Text.Substring(start, di.StartA - start), this.TextStyleNormal);
                        start = di.StartA;
                    }

                    // Only diff items that overlap the visible area a_start..a_end are coloured.
                    if (di.StartA + di.deletedA >= a_start && di.StartA <= a_end - 1)
                    {
                        // On the left, the part matched by inserted B text counts as replaced and
                        // the extra deleted A text as inserted; e.g. deletedA 5, insertedB 2 gives
                        // replaced 2, inserted 3.
                        Int32 replaced = Math.Min(di.deletedA, di.insertedB);
                        Int32 inserted = Math.Max(0, di.deletedA - replaced);

                        // Clips the parts that fall before start or past a_end, so a diff item cut
                        // by the area edge stays in bounds.
                        if (start > di.StartA + inserted)
                        {
                            replaced -= Math.Max(0, start - (di.StartA + inserted));
                        }
                        if (Math.Max(start, di.StartA + inserted) + replaced > a_end)
                        {
                            replaced -= Math.Max(0, Math.Max(start, di.StartA + inserted) + replaced - a_end);
                        }

                        if (start > di.StartA)
                        {
                            inserted -= Math.Max(0, start - di.StartA);
                        }
                        if (start + inserted > a_end)
                        {
                            inserted -= Math.Max(0, start + inserted - a_end);
                        }

                        // Left side draws the inserted part first, then the replaced part.
                        if (start < a_end && inserted > 0)
                        {
                            yield return new uicStyledTextRange(start, line.Text.Substring(start, inserted), this.TextStyleInserted);
                            start += inserted;
                        }

                        if (start < a_end && replaced > 0)
                        {
                            yield return new uicStyledTextRange(start, line.Text.Substring(start, replaced), this.TextStyleReplaced);
                            start += replaced;
                        }
                    }
                }

                // Text left after the last diff item is normal.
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
