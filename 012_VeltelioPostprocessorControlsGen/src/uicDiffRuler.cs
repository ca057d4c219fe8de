/*
 * Draws a narrow vertical strip that marks where differences fall in a text of LinesCount lines,
 * scaling each block's line range to pixel positions. Setting LinesCount, DiffItemList or
 * BottomOffset, or resizing the control, marks the cached rectangles dirty. The next paint
 * rebuilds them into two arrays: replaced blocks, whose opposite block has lines, and inserted
 * blocks or empty-line marks. Paint then fills each set with a brush taken from the default text
 * styles and outlines both with the same pen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicDiffRuler : Control
    {
        public uicDiffRuler()
        {
            this.TextStyleReplaced = uicComparerTextVisualStyles.DefaultTextStyleReplaced;
            this.TextStyleInserted = uicComparerTextVisualStyles.DefaultTextStyleInserted;
            // The brushes are built once from the styles assigned here, so later assignments to
            // TextStyleReplaced or TextStyleInserted do not change the colors drawn.
            m_brushDifferenced = new SolidBrush(TextStyleReplaced.BackColor);
            m_brushInserted = new SolidBrush(TextStyleInserted.BackColor);
        }
        public uicVisualStyle TextStyleReplaced { get; set; }
        public uicVisualStyle TextStyleInserted { get; set; }
        public int LinesCount
        {
            get { return m_linesCount; }
            set
            {
                // Only a real change invalidates the cache, so reassigning the same count causes
                // no recalculation.
                if (m_linesCount != value)
                {
                    m_linesCount = value;
                    m_diffRulerListIsDirty = true;
                }
            }
        }
        public List<uicComparisonTextBlockDiff> DiffItemList
        {
            get { return m_diffItemList; }
            set
            {
                // Assigning a list always marks the cache dirty, but changing the list in place
                // does not, so callers must reassign the list to see edits.
                m_diffItemList = value;
                m_diffRulerListIsDirty = true;
            }
        }
        protected void RecalculateDiffRulerList()
        {
            if (!m_diffRulerListIsDirty)
            {
                return;
            }

            // The flag is cleared before Refresh below repaints, so that repaint reuses the new
            // arrays instead of recalculating again.
            m_diffRulerListIsDirty = false;

            // A hidden ruler or a zero line count yields no marks, which also avoids dividing by
            // zero in the ratio.
            if (!Visible || LinesCount == 0)
            {
                m_diffRulerListInserted = new Rectangle[0];
                m_diffRulerListDifferenced = new Rectangle[0];
                return;
            }

            List<Rectangle> iRectList = new List<Rectangle>();
            List<Rectangle> dRectList = new List<Rectangle>();

            int x = 1;
            int y = 0;
            int height = 0;
            const int width = 5;

            double ratio = ((double)Height - BottomOffset) / LinesCount;
            foreach (uicComparisonTextBlockDiff textBlockDiff in m_diffItemList)
            {
                if (textBlockDiff.LastLine != -1)
                {
                    // when text block
                    y = (int)Math.Round((textBlockDiff.FirstLine) * ratio, 0);
                    height = ((((int)Math.Round((textBlockDiff.LastLine) * ratio, 0)) - y));

                    // A block with a line range must have a non-null OppositeDiff; the block
                    // counts as replaced when the opposite side also spans lines and as inserted
                    // when it does not.
                    if (textBlockDiff.OppositeDiff.LastLine != -1)
                    {
                        dRectList.Add(CreateRectangle(x, y, width, height));
                    }
                    else
                    {
                        iRectList.Add(CreateRectangle(x, y, width, height));
                    }
                }
                else
                {
                    // when empty line
                    y = (int)Math.Round((textBlockDiff.FirstLine) * ratio, 0);
                    // An empty-line entry becomes a fixed 2 px tick in the inserted set.
                    iRectList.Add(CreateRectangle(x, y, width, 2));
                }
            }
            m_diffRulerListInserted = iRectList.ToArray();
            m_diffRulerListDifferenced = dRectList.ToArray();
            Refresh();
        }

        protected Rectangle CreateRectangle(int a_x, int a_y, int a_width, int a_hight)
        {

            // The y value is clamped to at least 0 and shifted 16 px down, then capped at Height -
            // 21 so the mark stays visible; heights below 2 become 2. With Height 432, a y of 20
            // becomes 36, and a y of 500 becomes 411.
            a_y = Math.Max(0, a_y);
            a_y += 16;
            a_y = Math.Min(Height - 5 - 16, a_y);
            a_hight = Math.Max(2, a_hight);

            return new Rectangle(a_x, a_y, a_width, a_hight);
        }

        public int BottomOffset
        {
            get { return m_bottomOffset; }
            set
            {
                if (m_bottomOffset != value)
                {
                    m_bottomOffset = value;
                    m_diffRulerListIsDirty = true;
                }
            }
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            m_diffRulerListIsDirty = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {

            // The recalculation is lazy: it happens here on paint, not when the inputs change.
            if (m_diffRulerListIsDirty)
            {
                RecalculateDiffRulerList();
            }

            base.OnPaint(e);

            e.Graphics.SetClip(ClientRectangle);
            // The strip is cleared to the control color before the marks are drawn, so stale marks
            // from earlier layouts do not remain.
            e.Graphics.Clear(SystemColors.Control);

            if (m_diffRulerListDifferenced.Length > 0)
            {
                e.Graphics.FillRectangles(m_brushDifferenced, m_diffRulerListDifferenced);
                e.Graphics.DrawRectangles(m_penDifferenced, m_diffRulerListDifferenced);
            }

            if (m_diffRulerListInserted.Length > 0)
            {
                e.Graphics.FillRectangles(m_brushInserted, m_diffRulerListInserted);
                e.Graphics.DrawRectangles(m_penDifferenced, m_diffRulerListInserted);
            }
            e.Graphics.ResetClip();
        }

        private SolidBrush m_brushDifferenced;
        private SolidBrush m_brushInserted;
        private int m_linesCount;
        private Pen m_penDifferenced = new Pen(SystemColors.ControlDark);
        private bool m_diffRulerListIsDirty = true;
        private Rectangle[] m_diffRulerListDifferenced = new Rectangle[0];
        private Rectangle[] m_diffRulerListInserted = new Rectangle[0];
        private List<uicComparisonTextBlockDiff> m_diffItemList = new List<uicComparisonTextBlockDiff>();
        /// <summary>
        /// By default, 32 px at the bottom stay out of the line scaling.
        /// </summary>
        private int m_bottomOffset = 32;

    }
}
