using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Factory for styled text ranges, which are the parameters of the uicTextEditControl class
    /// </summary>
    public class uicStyledRangesFactory
    {
        /// <summary>
        /// text control, which styled text ranges we're creating
        /// </summary>
        protected uicTextControlBase m_control;
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="a_control">text control, which styled text ranges we're creating</param>
        public uicStyledRangesFactory( uicTextControlBase a_control )
        {
            m_control = a_control;
        }

        /// <summary>
        /// Creates the enumeration of styled ranges to mark the area as selected
        /// </summary>
        /// <param name="a_line">source line</param>
        /// <param name="a_start">area start position</param>
        /// <param name="a_end">area end position</param>
        /// <returns>The enumeration of styled ranges representing the selected area</returns>
        protected virtual IEnumerable<uicStyledTextRange> CreateSelectedStyledTextRanges( 
            uicTextLineInfo a_line, 
            int             a_start, 
            int             a_end )
        {
            uicVisualStyle style;
            // Selected text is drawn in a different style when the control does not have focus.
            if ( m_control.Focused )
            {
                style = uicVisualStyles.TextStyleSelected;
            }
            else
            {
                style = uicVisualStyles.TextStyleSelectedInactive;
            }
            yield return new uicStyledTextRange(
                a_start,
                string.IsNullOrEmpty( a_line.Text ) ? string.Empty : a_line.Text.Substring( a_start, a_end - a_start ),
                style );
        }

        /// <summary>
        /// Creates the enumeration of styled ranges to mark the area as normal (not selected)
        /// </summary>
        /// <param name="a_line">source line</param>
        /// <param name="a_start">area start position</param>
        /// <param name="a_end">area end position</param>
        /// <returns>The enumeration of styled ranges representing the normal area</returns>
        protected virtual IEnumerable<uicStyledTextRange> CreateNormalStyledTextRanges( 
            uicTextLineInfo a_line, 
            int             a_start, 
            int             a_end )
        {
            yield return new uicStyledTextRange(
                a_start,
                string.IsNullOrEmpty( a_line.Text ) ? string.Empty : a_line.Text.Substring( a_start, a_end - a_start ),
                uicVisualStyles.TextStyleNormal );
        }

        /// <summary>
        /// Factory method to create the styled text ranges, which are the parameters of the uicTextEditControl class
        /// </summary>
        /// <param name="a_line">Text line, which ranges we're creating</param>
        /// <returns>Enumeration of styled text ranges</returns>
        public virtual IEnumerable<uicStyledTextRange> TextLineToStyledTextRanges(uicTextLineInfo a_line)
        {
            // Text must not be null here, although the range creators accept a null or empty line.
            int lineLength = a_line.Text.Length;

            // Lines outside the selected line span, empty lines and an empty selection are drawn
            // as a single normal range.
            if (m_control.Selection.IsEmpty ||
                a_line.Position < m_control.Selection.Start.Line || 
                a_line.Position > m_control.Selection.End.Line ||
                lineLength == 0)
            {
                // No selection
                foreach (uicStyledTextRange range in CreateNormalStyledTextRanges( a_line, 0, lineLength ))
                {
                    yield return range;
                }
                yield break;
            }

            // A line strictly between the first and last selected lines is selected as a whole.
            if ( a_line.Position > m_control.Selection.Start.Line &&
                 a_line.Position < m_control.Selection.End.Line )
            {
                // The line is entirely whithin the selection
                foreach (uicStyledTextRange range in CreateSelectedStyledTextRanges( a_line, 0, lineLength ))
                {
                    yield return range;
                }
                yield break;
            }

            // From here the line is the first or last line of the selection, or both; ranges are
            // produced left to right and each starts where the one before ended.
            int startPos = 0;
            int endPos = 0;
            // The selection part begins in that line
            if ( a_line.Position == m_control.Selection.Start.Line )
            {
                // The normal (not selected) part begins
                endPos = m_control.Selection.Start.Character;
                foreach (uicStyledTextRange range in CreateNormalStyledTextRanges( a_line, startPos, endPos ))
                {
                    yield return range;
                }
                // On the first selection line the normal prefix may be empty, for example when the
                // selection starts at character 0.
                startPos = endPos;
            }
            // The selected part ends in the middle of line
            if ( a_line.Position == m_control.Selection.End.Line )
            {
                // The selection ends in the body of the text. Only few symbols are selected
                endPos = m_control.Selection.End.Character;
            }
            else
            {
                // The selection ends at the end of the line
                endPos = lineLength;
            }
            // Selected part starts
            foreach (uicStyledTextRange range in CreateSelectedStyledTextRanges( a_line, startPos, endPos ))
            {
                yield return range;
            }
            // For a line "abcdef" selected from 2 to 4, the ranges are "ab" normal, "cd" selected
            // and "ef" normal.
            startPos = endPos;

            // A tail is added only when the selection ends before the line end, so a selection
            // reaching the end produces no empty trailing range.
            if ( startPos < lineLength )
            {
                // Normal (not selected) part continues after the selection
                endPos = lineLength;
                foreach (uicStyledTextRange range in CreateNormalStyledTextRanges( a_line, startPos, endPos) )
                {
                    yield return range;
                }
            }
        }
    }
}
