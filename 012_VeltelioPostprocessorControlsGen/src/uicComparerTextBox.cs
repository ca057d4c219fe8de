using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicComparerTextBox : uicTextControlBase, IComparerTextBox
    {
        public uicComparerTextBox()
        {
            // Adds the decorator that draws the word differences of each line.
            Decorator.AddDecorator(uicComparerTextDecorator.Instance);
        }

        /// <summary>
        /// Clears the text box and all related information
        /// </summary>
        public override void Clear()
        {
            base.Clear();

            DiffItemList.Clear();
            Lines.Clear();
        }

        /// <summary>
        /// use to scroll to next difference, if there is no such difference, return -1
        /// </summary>
        private int NextDiffLine
        {
            get
            {
                if (m_diffItemList.Count == 0)
                    return -1;
                // Finds the first block that starts at or below the last visible line. The list is
                // in line order, so Find returns the nearest one.
                uicComparisonTextBlockDiff nextDiffLine = m_diffItemList.Find(
                    (o) => { return o.FirstLine >= (this.TopVisibleLinePosition + this.VisibleLinesCount - 1); });

                if (nextDiffLine == null)
                    return -1;
                return nextDiffLine.FirstLine;
            }
        }

        /// <summary>
        /// use to scroll to previous difference, if there is no such difference, return -1
        /// </summary>
        private int PreviouseDiffLine
        {
            get
            {
                if (m_diffItemList.Count == 0)
                    return -1;
                // The nearest block starting at or above the top line. When the top line is itself
                // a block start, Ctrl+PgUp returns that block again instead of moving.
                uicComparisonTextBlockDiff prevDiffLine = m_diffItemList.FindLast(
                    (o) => { return o.FirstLine <= TopVisibleLinePosition; });

                if (prevDiffLine == null)
                    return -1;
                return prevDiffLine.FirstLine;
            }
        }

        /// <summary>
        /// Line positions that separate texts shown one after another; the script comparer clears
        /// it with the text.
        /// </summary>
        public List<int> TextLineSeparators { get; } = new List<int>();

        protected List<uicComparisonTextBlockDiff> m_diffItemList =
            new List<uicComparisonTextBlockDiff>();
        public List<uicComparisonTextBlockDiff> DiffItemList
        {
            set { m_diffItemList = value; }
            get { return m_diffItemList; }
        }

        /// <summary>
        /// Override because we need to process Ctrl+PgUp, Ctrl+PgDown
        /// This is the nasty hack, because class uicTextControlBase is not designed as abstract
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Ctrl+PgUp and Ctrl+PgDn (virtual keys 33 and 34) jump between blocks. Any other key
            // pressed with Ctrl alone is passed on to the base class.
            if (m.Msg == 0x0100 /*WM_KEYDOWN*/ && Control.ModifierKeys == Keys.Control)
            {
                if (m.WParam.ToInt32() != 33 && m.WParam.ToInt32() != 34)
                {
                    base.WndProc(ref m);
                    return;
                }

                int nextLine = -1;
                if (m.WParam.ToInt32() == 33)
                    nextLine = PreviouseDiffLine;
                else if (m.WParam.ToInt32() == 34)
                    nextLine = NextDiffLine;

                // scroll only if it has another difference
                if (nextLine == -1)
                    return;

                // Subtracts half a page so that the block lands in the middle of the view.
                VScrollTo(nextLine - (int)Math.Floor(VScrollBar.LargeChange / 2.0f)); // scroll to the center
            }
            else
                base.WndProc(ref m);
        }

        #region IComparerTextBox Members

        Padding IComparerTextBox.Margin
        {
            get
            {
                return this.Margin;
            }
            set
            {
                this.Margin = value;
            }
        }

        Rectangle IComparerTextBox.ClientRectangle
        {
            get
            {
                return this.ClientRectangle;
            }
        }

        #endregion
    }

    /// <summary>
    /// This class really exitsts only to subscribe the OnPaint event.
    /// I have chosen that variant, because in the case if textboxes are splitted two times it still would be working
    /// We have current lines numbers (top and bottom visible for each text)
    /// SplitContainer splits {list1, list2} on two sets:
    /// {list1, list2}
    /// {list1Diff, list2Diff} - the pair is diffItems1[i] - diffItems2[i]
    /// For the diff pairs where both diffs are still visible we draw differences
    /// </summary>
    public class uicComparerTextBoxSplitContainer : SplitContainer
    {
        private List<uicComparisonTextBlockDiff> m_diffItemList1 =
            new List<uicComparisonTextBlockDiff>();
        public List<uicComparisonTextBlockDiff> DiffItemList1
        {
            set { m_diffItemList1 = value; Refresh(); }
            get { return m_diffItemList1; }
        }

        private List<uicComparisonTextBlockDiff> m_diffItemList2 =
            new List<uicComparisonTextBlockDiff>();
        public List<uicComparisonTextBlockDiff> DiffItemList2
        {
            set { m_diffItemList2 = value; Refresh(); }
            get { return m_diffItemList2; }
        }

        private int m_lineHeight = 0;
        public int LineHeight
        {
            set { m_lineHeight = value; }
            get { return m_lineHeight; }
        }

        /// <summary>
        /// Offset in pixels.
        /// We need display it only if the comparison window is showed in maximized state
        /// </summary>
        private bool m_showTitleOffset = false;

        /// <summary>
        /// A 2-pixel gap at the top by default. With a title shown it is 23 pixels, and any extra
        /// offset is added to either value.
        /// </summary>
        private int m_verticalOffset = 2;
        private int m_topVisibleLine1 = 0;
        private int m_bottomVisibleLine1 = 0;
        private int m_topVisibleLine2 = 0;
        private int m_bottomVisibleLine2 = 0;

        public uicComparerTextBoxSplitContainer(bool a_showTitleOffset = false, int a_extraVerticalOffset = 0)
        {
            m_showTitleOffset = a_showTitleOffset;
            if (m_showTitleOffset)
                m_verticalOffset = 23;
            m_verticalOffset += a_extraVerticalOffset;
            // A wide splitter leaves room for the connector marks drawn between the two panes.
            this.SplitterWidth = 50;
        }

        /// <summary>
        /// We need clear all the diff items eitherwise.
        /// Because when we EnableChanged from True to False
        /// there is some rendering trash on the last lines
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Clearing the lists when the control is disabled keeps stale connectors from being
            // painted over the greyed panes.
            if (!this.Enabled)
            {
                m_bottomVisibleLine1 = 0;
                m_bottomVisibleLine2 = 0;

                m_diffItemList1.Clear();
                m_diffItemList2.Clear();

                m_topVisibleLine1 = 0;
                m_topVisibleLine2 = 0;
            }
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Drawing is clipped to the splitter area below the vertical offset, so connectors
            // never cover the title strip.
            e.Graphics.SetClip(new Rectangle(this.SplitterRectangle.X, this.SplitterRectangle.Y + m_verticalOffset,
                this.SplitterRectangle.Width, this.SplitterRectangle.Height - m_verticalOffset));
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            DrawFirstDiffs(e.Graphics);
            DrawSecondDiffs(e.Graphics);

            e.Graphics.ResetClip();
        }

        public bool ShowTitleOffset
        {
            set { m_showTitleOffset = value; }
            get { return m_showTitleOffset; }
        }

        public int TopVisibleLine1
        {
            set { m_topVisibleLine1 = value; }
            get { return m_topVisibleLine1; }
        }
        public int BottomVisibleLine1
        {
            set { m_bottomVisibleLine1 = value; }
            get { return m_bottomVisibleLine1; }
        }
        public int TopVisibleLine2
        {
            set { m_topVisibleLine2 = value; }
            get { return m_topVisibleLine2; }
        }
        public int BottomVisibleLine2
        {
            set { m_bottomVisibleLine2 = value; }
            get { return m_bottomVisibleLine2; }
        }

        private bool DiffIsVisible(uicComparisonTextBlockDiff a_diff, int a_topVisibleLine1, int a_topVisibleLine2)
        {
            // A block is hidden only when both it and its partner are outside the view, so a
            // connector stays drawn while either end can be seen.
            if (a_diff.FirstLine > a_topVisibleLine1 + VisibleLineCount ||
                a_diff.LastLine < a_topVisibleLine1)
            {
                if (a_diff.OppositeDiff != null)
                {
                    if (a_diff.OppositeDiff.FirstLine > a_topVisibleLine2 + VisibleLineCount ||
                        a_diff.OppositeDiff.LastLine < a_topVisibleLine2)
                        return false;
                }
                else
                {
                    // #432 check for the empty diff
                    if (a_diff.OppositeLine > a_topVisibleLine2 + VisibleLineCount ||
                        a_diff.OppositeLine < a_topVisibleLine2)
                        return false;
                }
            }
            return true;
        }

        private void DrawFirstDiffs(Graphics a_gfx)
        {
            for (int i = 0; i < m_diffItemList1.Count; i++)
            {
                if (DiffIsVisible(m_diffItemList1[i], TopVisibleLine1, TopVisibleLine2))
                {
                    int x1 = SplitterRectangle.X;
                    int x2 = x1 + 5;
                    // The bracket around a block spans from the top of its first line to the
                    // bottom of its last line. Zero-height blocks (LastLine -1) shrink it to a
                    // single point.
                    int y1 = (m_diffItemList1[i].FirstLine - TopVisibleLine1) * LineHeight + SplitterRectangle.Y
                        + this.Margin.Top + m_verticalOffset;
                    int y2 = 0;
                    if (m_diffItemList1[i].LastLine != -1)
                        y2 = (m_diffItemList1[i].LastLine - TopVisibleLine1 + 1) * LineHeight + SplitterRectangle.Y
                            + this.Margin.Top + m_verticalOffset;
                    else
                        y2 = y1;

                    a_gfx.DrawLines(SystemPens.ControlDark, new Point[]{
                        new Point(x1, y1),
                        new Point(x2, y1),
                        new Point(x2, y2),
                        new Point(x1, y2)});

                    // Converting middle position in second text control to children container coordinates
                    int YStart = y2 - (int)Math.Round((y2 - y1) / 2.0f);
                    int YEnd = 0;

                    if (m_diffItemList1[i].OppositeDiff != null && m_diffItemList1[i].OppositeDiff.LastLine != -1)
                    {
                        int y11 = (m_diffItemList1[i].OppositeDiff.FirstLine - TopVisibleLine2) * LineHeight + SplitterRectangle.Y
                            + this.Margin.Top;
                        int y22 = (m_diffItemList1[i].OppositeDiff.LastLine - TopVisibleLine2 + 1) * LineHeight + SplitterRectangle.Y
                            + this.Margin.Top;
                        YEnd = y22 - (int)Math.Round((y22 - y11) / 2.0f);
                    }
                    else // #432 lines with "empty" OppositeDiff items, we need to draw small lines with y - height like y1-y2 at main text box
                    {
                        // For a zero-height partner, a short tick marks the insertion point on the
                        // other side, and the connector ends there.
                        YEnd = (m_diffItemList1[i].OppositeLine - TopVisibleLine2) * LineHeight + SplitterRectangle.Y
                            + this.Margin.Top;

                        a_gfx.DrawLine(SystemPens.ControlDark, SplitterRectangle.Right - 5, YEnd + m_verticalOffset,
                            SplitterRectangle.Right, YEnd + m_verticalOffset);
                    }
                    YEnd += m_verticalOffset;

                    a_gfx.DrawLine(SystemPens.ControlDark, x2, YStart, SplitterRectangle.Right - 5, YEnd);
                }
            }
        }

        /// <summary>
        /// For the second list we need adopt borders because of SplitterRectangle
        /// </summary>
        /// <param name="a_gfx"></param>
        private void DrawSecondDiffs(Graphics a_gfx)
        {
            for (int i = 0; i < m_diffItemList2.Count; i++)
            {
                if (DiffIsVisible(m_diffItemList2[i], TopVisibleLine2, TopVisibleLine1))
                {
                    int x1 = SplitterRectangle.Right - 5;
                    int x2 = SplitterRectangle.Right;
                    int y1 = (m_diffItemList2[i].FirstLine - TopVisibleLine2) * LineHeight + SplitterRectangle.Y
                        + this.Margin.Top + m_verticalOffset;
                    int y2 = 0;
                    if (m_diffItemList2[i].LastLine != -1)
                        y2 = (m_diffItemList2[i].LastLine - TopVisibleLine2 + 1) * LineHeight + SplitterRectangle.Y
                            + this.Margin.Top + m_verticalOffset;
                    else
                        y2 = y1;

                    a_gfx.DrawLines(SystemPens.ControlDark, new Point[]{
                        new Point(x2, y1),
                        new Point(x1, y1),
                        new Point(x1, y2),
                        new Point(x2, y2)});

                    int YStart = y2 - (int)Math.Round((y2 - y1) / 2.0f);
                    int YEnd = 0;

                    if (m_diffItemList2[i].OppositeDiff != null && m_diffItemList2[i].OppositeDiff.LastLine != -1)
                    {
                        int y11 = (m_diffItemList2[i].OppositeDiff.FirstLine - TopVisibleLine1) * LineHeight + SplitterRectangle.Y
                            + this.Margin.Top;
                        int y22 = (m_diffItemList2[i].OppositeDiff.LastLine - TopVisibleLine1 + 1) * LineHeight + SplitterRectangle.Y
                            + this.Margin.Top;
                        YEnd = y22 - (int)Math.Round((y22 - y11) / 2.0f);
                    }
                    else // #432 lines with "empty" OppositeDiff items, we need to draw small lines with y - height like y1-y2 at main text box
                    {
                        YEnd = (m_diffItemList2[i].OppositeLine - TopVisibleLine1) * LineHeight + SplitterRectangle.Y
                            + this.Margin.Top;

                        a_gfx.DrawLine(SystemPens.ControlDark, SplitterRectangle.X + 5, YEnd + m_verticalOffset,
                            SplitterRectangle.X, YEnd + m_verticalOffset);
                    }
                    YEnd += m_verticalOffset;

                    a_gfx.DrawLine(SystemPens.ControlDark, x1, YStart, 5 + SplitterRectangle.X, YEnd);
                }
            }
        }

        private int VisibleLineCount
        {
            get
            {
                if (this.LineHeight == 0)
                    return 0;

                // Rounded up so that a line shown only in part still counts as visible. It is 0
                // before LineHeight has been set.
                return System.Convert.ToInt32(Math.Ceiling((this.Height / (double)this.LineHeight)));
            }
        }
    }
}
