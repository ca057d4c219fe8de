/*
 * Pairs two panes of a custom scroll control type and keeps their scrolling in step. One handler
 * per direction serves both panes; it uses the sender to pick source and target and copies the
 * value through the virtual SynchronizeVScrollBars and SynchronizeHScrollBars, so derived controls
 * can map positions differently. Left clicks on a diff ruler scroll that ruler's pane.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicComparisonCustomScrollControl<C> : uicComparisonControlBase<C>
        where C : uicCustomScrollControl, new()
    {
        public uicComparisonCustomScrollControl()
        {
            this.Control1.VScrollBar.ValueChanged += VScrollBar_ValueChanged;
            this.Control1.HScrollBar.ValueChanged += HScrollBar_ValueChanged;

            this.Control2.VScrollBar.ValueChanged += VScrollBar_ValueChanged;
            this.Control2.HScrollBar.ValueChanged += HScrollBar_ValueChanged;

            this.Control1.VScrollBarLeftAlign = true;

            this.Control1.VScrollBar.VisibleChanged += VScrollBar1_VisibleChanged;
            this.Control2.VScrollBar.VisibleChanged += VScrollBar2_VisibleChanged;

            this.DiffRuler1.MouseClick += DiffRuler1_MouseClick;
            this.DiffRuler2.MouseClick += DiffRuler2_MouseClick;
        }

        /// <summary>
        /// Centres the splitter: with Width 850 and SplitterWidth 50 the distance becomes 400. A
        /// control no wider than the splitter keeps its distance, since the result would be zero or
        /// negative.
        /// </summary>
        public virtual void SetDefaultSplitterWidth()
        {
            if (Width > m_splitContainerVertical.SplitterWidth)
            {
                m_splitContainerVertical.SplitterDistance =
                    (Width - m_splitContainerVertical.SplitterWidth) / 2;
            }
        }

        private void VScrollBar1_VisibleChanged(object sender, EventArgs e)
        {
            this.DiffRuler1.BottomOffset = this.Control1.VScrollBar.Visible ? 48 : 32;
        }

        private void VScrollBar2_VisibleChanged(object sender, EventArgs e)
        {
            this.DiffRuler2.BottomOffset = this.Control2.VScrollBar.Visible ? 48 : 32;
        }

        private void DiffRuler1_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button scrolls; other buttons go to this control's own OnMouseClick.
            if (e.Button != MouseButtons.Left)
            {
                base.OnMouseClick(e);
                return;
            }

            VScrollByDiffRuler(this.Control1, e.Y);
        }

        private void DiffRuler2_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                base.OnMouseClick(e);
                return;
            }

            VScrollByDiffRuler(this.Control2, e.Y);
        }

        private void VScrollByDiffRuler(C a_control, int a_y)
        {
            // Maps click height to a scroll value: with Maximum 1000, ruler height 532 and no
            // horizontal bar the factor is 1000/500 = 2, so a click at y 266 gives (266-16)*2 =
            // 500. The first ruler's height is used for either pane.
            decimal v = (decimal)a_control.VScrollBar.Maximum /
                (DiffRuler1.Height - (a_control.HScrollBar.Visible ? 48 : 32));
            v *= (a_y - 16);

            // bounds
            v = Math.Max(0m, v);
            // With the line above, keeps clicks outside the usable band within 0..Maximum.
            v = Math.Min(a_control.VScrollBar.Maximum, v);

            // Subtracting half the visible lines puts the target line mid-pane: with 40 visible
            // lines, 500 scrolls to 480.
            a_control.VScrollTo((int)Math.Round(v - (decimal)a_control.VisibleLinesCount / 2));
        }

        protected override SplitContainer CreateSplitContainer()
        {
            return new uicComparerTextBoxSplitContainer();
        }

        /// <summary>
        /// The casts expect the container built by CreateSplitContainer; clearing in place also
        /// empties any list shared with it by reference.
        /// </summary>
        public virtual void Clear()
        {
            ((uicComparerTextBoxSplitContainer)this.SplitContainerVertical).DiffItemList1.Clear();
            ((uicComparerTextBoxSplitContainer)this.SplitContainerVertical).DiffItemList2.Clear();
            this.SplitContainerVertical.Refresh();

            this.Refresh();
        }

        private void HScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (sender == this.Control1.HScrollBar)
                SynchronizeHScrollBars(Control1, Control2);
            else if (sender == this.Control2.HScrollBar)
                SynchronizeHScrollBars(Control2, Control1);
        }

        private void VScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (sender == this.Control1.VScrollBar)
            {
                // Detaching the target's handler while its value is set stops the change from
                // firing back into the source; it is reattached right after.
                Control2.VScrollBar.ValueChanged -= VScrollBar_ValueChanged;
                SynchronizeVScrollBars(Control1, Control2);
                Control2.VScrollBar.ValueChanged += VScrollBar_ValueChanged;
            }
            else if( sender == this.Control2.VScrollBar )
            {
                Control1.VScrollBar.ValueChanged -= VScrollBar_ValueChanged;
                SynchronizeVScrollBars(Control2, Control1);
                Control1.VScrollBar.ValueChanged += VScrollBar_ValueChanged;
            }
        }

        protected virtual void SynchronizeVScrollBars(C a_Control1, C a_Control2)
        {
            // Copies the value clamped to the target's range: 700 against a target Maximum of 500
            // gives 500.
            a_Control2.VScrollBar.Value = Math.Max(Math.Min(a_Control1.VScrollBar.Value, 
                a_Control2.VScrollBar.Maximum), 0);
        }

        protected virtual void SynchronizeHScrollBars(C a_Control1, C a_Control2)
        {
            // A disabled or hidden target bar is left alone.
            if (!a_Control2.HScrollBar.Enabled || !a_Control2.HScrollBar.Visible)
                return;

            a_Control2.HScrollBar.ValueChanged -= HScrollBar_ValueChanged;
            a_Control2.HScrollBar.Value = Math.Min(a_Control1.HScrollBar.Value,
                a_Control2.HScrollBar.Maximum);
            a_Control2.HScrollBar.ValueChanged += HScrollBar_ValueChanged;
        }
    }
}
