/*
 * Lays out a horizontal and a vertical scroll bar around an owner-drawn area and maps scrolling to
 * drawing. The vertical bar's value is the top visible line, and the horizontal bar's value is a
 * pixel offset. DrawingOffset turns both into the origin a derived control paints from.
 * ClientAreaRectangle subtracts the border, the line-number bar and the visible bars.
 * UpdateScrollBars must run again whenever any of these changes. Derived controls supply
 * TotalLinesCount and the bar ranges.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Owner-drawn control scrolled by its own scroll bars, counted in lines vertically and in
    /// pixels horizontally. An optional line-number bar sits left of the text, and the vertical
    /// bar can be placed on the left.
    /// </summary>
    public class uicCustomScrollControl : uicCustomControlBase
    {
        private HScrollBar m_hScrollBar = new HScrollBar();
        private VScrollBar m_vScrollBar = new VScrollBar();
        /// <summary>
        /// When true, the vertical bar is placed at the left border and the text area moves right
        /// by its width.
        /// </summary>
        private bool m_vScrollBarLeftAlign = false;
        private bool m_showLineNumbers = false;
        private MouseScrollMode m_mouseScrollMode = MouseScrollMode.Default;
        private Point m_navigateScrollPosition = Point.Empty;

        public uicCustomScrollControl()
        {
            // Both bars start hidden, so ClientAreaRectangle subtracts neither until a derived
            // control shows them.
            m_hScrollBar.Visible = false;
            m_vScrollBar.Visible = false;
            m_hScrollBar.Cursor = Cursors.Default;
            m_vScrollBar.Cursor = Cursors.Default;
            this.Controls.Add(m_hScrollBar);
            this.Controls.Add(m_vScrollBar);

            // Vertical scrolling goes through the virtual VScrollBarValueChanged so derived
            // controls can react to a new top line; horizontal scrolling only repaints.
            m_vScrollBar.ValueChanged += new EventHandler(VScrollBarValueChanged);
            m_hScrollBar.ValueChanged += new EventHandler(delegate(object sender, EventArgs e) { this.Refresh(); });

            this.Controller.Add(new uicScrollController(this));
        }

        #region Properties

        public HScrollBar HScrollBar
        {
            get { return m_hScrollBar; }
        }

        public VScrollBar VScrollBar
        {
            get { return m_vScrollBar; }
        }

        public bool VScrollBarLeftAlign
        {
            get { return m_vScrollBarLeftAlign; }
            set
            {
                m_vScrollBarLeftAlign = value;
                // The bar is re-placed at once, which also shifts ClientAreaRectangle.
                UpdateScrollBars();
            }
        }

        public MouseScrollMode MouseScrollMode
        {
            get { return m_mouseScrollMode; }
            set { m_mouseScrollMode = value; }
        }

        /// <summary>
        /// Anchor of middle-button panning in client coordinates; Empty when not panning.
        /// </summary>
        public Point NavigateScrollPosition
        {
            get { return m_navigateScrollPosition; }
            set { m_navigateScrollPosition = value; }
        }

        public bool ShowLineNumbers
        {
            get { return m_showLineNumbers; }
            set
            {
                m_showLineNumbers = value;
                // Turning numbers on or off changes LineNumbersBarWidth, so the bars are re-placed
                // and the control repainted.
                UpdateScrollBars();
                this.Refresh();
            }
        }

        public virtual int LineHeight
        {
            get { return this.Font.Height; }
        }

        public virtual int TotalLinesCount
        {
            // The base has no lines. Derived controls override this, and the line-number bar and
            // the vertical range depend on it.
            get { return 0; }
        }

        public int TopVisibleLinePosition
        {
            get { return m_vScrollBar.Value; }
        }

        public int VisibleLinesCount
        {
            // Integer division counts only whole lines: a client height of 100 with a line height
            // of 13 gives 7.
            get { return ClientAreaRectangle.Height / LineHeight; }
        }

        /// <summary>
        /// Width of the line-number bar: the widest number plus 10 pixels, or 0 when numbers are
        /// hidden.
        /// </summary>
        public int LineNumbersBarWidth
        {
            get
            {
                if (!m_showLineNumbers)
                {
                    return 0;
                }
                // Math.Max keeps one digit of room for an empty text. With 250 lines, the width is
                // that of "250" plus 10.
                return TextRenderer.MeasureText(Convert.ToString(Math.Max(TotalLinesCount, 1)), this.Font).Width + 10;
            }
        }

        /// <summary>
        /// Offset of the text origin from the client area: the first visible line is drawn at the
        /// top.
        /// </summary>
        public virtual Point DrawingOffset
        {
            get { return new Point(-m_hScrollBar.Value, -TopVisibleLinePosition * LineHeight); }
        }

        /// <summary>
        /// The control less its border, the line-number bar and the visible scroll bars.
        /// </summary>
        public override Rectangle ClientAreaRectangle
        {
            get
            {
                Rectangle rect = new Rectangle(BorderWidth, BorderWidth, this.Width - 2 * BorderWidth, this.Height - 2 * BorderWidth);
                // Trace, with width 200, border 1, number bar 30 and a visible left vertical bar
                // of 17: width 198 becomes 181, then 151. X becomes 1 + 30 + 17 = 48. With the bar
                // on the right, X is 31.
                int left = LineNumbersBarWidth;
                if (m_vScrollBar.Visible)
                {
                    rect.Width -= m_vScrollBar.Width;
                    if (m_vScrollBarLeftAlign)
                    {
                        left += m_vScrollBar.Width;
                    }
                }
                rect.X += left;
                rect.Width -= LineNumbersBarWidth;
                if (m_hScrollBar.Visible)
                {
                    rect.Height -= m_hScrollBar.Height;
                }
                // Clamping keeps a control smaller than its border and bars from giving a negative
                // size.
                rect.Width = Math.Max(0, rect.Width);
                rect.Height = Math.Max(0, rect.Height);
                return rect;
            }
        }

        protected Rectangle hScrollBarAreaRectangle
        {
            get
            {
                // The horizontal bar runs along the bottom and leaves the corner beside a visible
                // vertical bar free, on whichever side that bar is.
                int vWidth = m_vScrollBar.Visible ? m_vScrollBar.Width : 0;
                return new Rectangle(BorderWidth + (m_vScrollBarLeftAlign ? vWidth : 0),
                                     this.Height - BorderWidth - m_hScrollBar.Height,
                                     Math.Max(0, this.Width - 2 * BorderWidth - vWidth),
                                     m_hScrollBar.Height);
            }
        }

        protected Rectangle vScrollBarAreaRectangle
        {
            get
            {
                // The vertical bar is shortened by the horizontal bar only while that bar is
                // visible.
                int hHeight = m_hScrollBar.Visible ? m_hScrollBar.Height : 0;
                return new Rectangle(m_vScrollBarLeftAlign ? BorderWidth : this.Width - BorderWidth - m_vScrollBar.Width,
                                     BorderWidth,
                                     m_vScrollBar.Width,
                                     Math.Max(0, this.Height - 2 * BorderWidth - hHeight));
            }
        }

        /// <summary>
        /// Largest value the user can scroll the horizontal bar to.
        /// </summary>
        protected virtual int MaxHScrollBarValue
        {
            // For example, Maximum 500 and LargeChange 100 give 401.
            get { return m_hScrollBar.Maximum - m_hScrollBar.LargeChange + 1; }
        }

        #endregion

        #region Scrolling

        /// <summary>
        /// Places the scroll bars on their areas; derived controls also set their ranges.
        /// </summary>
        protected virtual void UpdateScrollBars()
        {
            // Each area depends on whether the other bar is visible, so this must run again after
            // any visibility change.
            m_hScrollBar.Bounds = hScrollBarAreaRectangle;
            m_vScrollBar.Bounds = vScrollBarAreaRectangle;
        }

        protected virtual void VScrollBarValueChanged(object sender, EventArgs e)
        {
            UpdateView(false);
        }

        public void VScrollTo(int a_value)
        {
            // The value is clamped because setting ScrollBar.Value outside Minimum..Maximum
            // throws. With Minimum 0, Maximum 50 and LargeChange 20, the limit is 31, so 100 gives
            // 31 and -5 gives 0. When LargeChange exceeds the range, the limit falls back to
            // Minimum.
            int max = Math.Min(m_vScrollBar.Maximum, m_vScrollBar.Maximum - m_vScrollBar.LargeChange + 1);
            m_vScrollBar.Value = Math.Max(m_vScrollBar.Minimum, Math.Min(a_value, Math.Max(m_vScrollBar.Minimum, max)));
        }

        public void VScrollBy(int a_delta)
        {
            // Going through VScrollTo, an overshooting delta stops at the first or last reachable
            // line.
            VScrollTo(m_vScrollBar.Value + a_delta);
        }

        public void HScrollTo(int a_value)
        {
            // Uses the virtual MaxHScrollBarValue, so a derived control can change the horizontal
            // limit.
            int max = Math.Min(m_hScrollBar.Maximum, MaxHScrollBarValue);
            m_hScrollBar.Value = Math.Max(m_hScrollBar.Minimum, Math.Min(a_value, Math.Max(m_hScrollBar.Minimum, max)));
        }

        public void HScrollBy(int a_delta)
        {
            HScrollTo(m_hScrollBar.Value + a_delta);
        }

        #endregion

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // A new size changes both bar areas, so the bars are re-placed after the base resize.
            UpdateScrollBars();
        }
    }
}
