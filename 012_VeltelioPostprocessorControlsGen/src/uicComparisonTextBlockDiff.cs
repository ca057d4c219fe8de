/*
 * Describes one block of lines found by a text comparison: its first and last line, a line number
 * on the other side, and a link to the paired block in the other text. Every line field starts at
 * -1, meaning unset.
 */
namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicComparisonTextBlockDiff
    {
        uicComparisonTextBlockDiff m_oppositeDiff;
        /// <summary>
        /// uicDiffRuler reads LastLine == -1 as an empty-line marker and draws it as a 2 px tick at
        /// FirstLine.
        /// </summary>
        int m_firstLine = -1;
        int m_lastLine = -1;
        int m_oppositeLine = -1;

        public uicComparisonTextBlockDiff()
        {
        }
        public int FirstLine
        {
            get { return m_firstLine; }
            set { m_firstLine = value; }
        }
        public int LastLine
        {
            get { return m_lastLine; }
            set { m_lastLine = value; }
        }
        public int OppositeLine
        {
            get { return m_oppositeLine; }
            set { m_oppositeLine = value; }
        }
        /// <summary>
        /// Pair of the equal text blocks location at second control
        /// </summary>
        public uicComparisonTextBlockDiff OppositeDiff
        {
            get { return m_oppositeDiff; }
            set { m_oppositeDiff = value; }
        }
    }
}
