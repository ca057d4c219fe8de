/*
 * Scrolls a uicCustomScrollControl in response to mouse drags, a middle-click pan mode, the wheel,
 * and the arrow and paging keys. A mouse press starts a UI timer whose ticks do the continuous
 * scrolling while CheckMouseScrollMode finds an enabled button held or a pan anchor set. With no
 * anchor, a tick auto-scrolls when the cursor is near an edge. With an anchor from a middle click,
 * a tick shows a pan cursor for the direction and scrolls at a speed that grows with the distance
 * from the anchor. Releasing the button clears the anchor and stops the timer unless the release
 * happens over the anchor, which keeps pan mode running without a held button.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicScrollController : uicControllerBase 
    {
        public uicScrollController(uicCustomScrollControl a_control)
        {
            m_control = a_control;
            m_timer.Tick += new EventHandler(m_timer_Tick);
        }

        /// <summary>
        /// Edge band in pixels: a cursor within 10 of a side of the client area triggers
        /// auto-scrolling toward that side.
        /// </summary>
        protected Padding m_mouseScrollPadding = new Padding(10, 10, 10, 10);
        private int m_hScrollFactor;
        private int m_vScrollFactor;
        /// <summary>
        /// Half the NoMove2D cursor size, used as the dead zone around the anchor when choosing the
        /// pan cursor; a 32 x 32 cursor would give 16 x 16.
        /// </summary>
        protected Size navigateScrollOffset = new Size(Cursors.NoMove2D.Size.Width / 2, Cursors.NoMove2D.Size.Height / 2);
        private uicCustomScrollControl m_control;
        /// <summary>
        /// Windows Forms timer, so Tick runs on the UI thread and can work on the control directly.
        /// </summary>
        private Timer m_timer = new Timer();
        
        private void m_timer_Tick(object sender, EventArgs e)
        {
            // Skips the tick when no enabled scroll button is held and no anchor is set, or once
            // the control is disposed; the timer itself keeps running.
            if (!CheckMouseScrollMode() || m_control.IsDisposed)
            {
                return;
            }

            Point mousePos = m_control.MousePosition;

            // Edge mode checks each axis separately, so a cursor in a corner scrolls diagonally;
            // with a client width of 500, X below 10 scrolls left and X above 490 scrolls right,
            // by three small changes per tick.
            if (m_control.NavigateScrollPosition.IsEmpty)
            {
                m_hScrollFactor = 0;
                m_vScrollFactor = 0;

                if (mousePos.X < m_mouseScrollPadding.Left)
                {
                    m_hScrollFactor = -m_control.HScrollBar.SmallChange * 3;
                }
                else if (mousePos.X > m_control.ClientSize.Width - m_mouseScrollPadding.Right)
                {
                    m_hScrollFactor = m_control.HScrollBar.SmallChange * 3;
                }

                if (mousePos.Y < m_mouseScrollPadding.Top)
                {
                    m_vScrollFactor = -m_control.VScrollBar.SmallChange * 3;
                }
                else if (mousePos.Y > m_control.ClientSize.Height - m_mouseScrollPadding.Bottom)
                {
                    m_vScrollFactor = m_control.VScrollBar.SmallChange * 3;
                }
            }
            else
            {
                // In pan mode the diagonal directions are tested before the straight ones, and a
                // cursor within navigateScrollOffset of the anchor on both axes shows NoMove2D.
                if (mousePos.X < m_control.NavigateScrollPosition.X - navigateScrollOffset.Width &&
                    mousePos.Y < m_control.NavigateScrollPosition.Y - navigateScrollOffset.Height)
                {
                    Cursor.Current = Cursors.PanNW;
                }
                else if (mousePos.X < m_control.NavigateScrollPosition.X - navigateScrollOffset.Width &&
                    mousePos.Y > m_control.NavigateScrollPosition.Y + navigateScrollOffset.Height)
                {
                    Cursor.Current = Cursors.PanSW;
                }
                else if (mousePos.X > m_control.NavigateScrollPosition.X + navigateScrollOffset.Width &&
                    mousePos.Y > m_control.NavigateScrollPosition.Y + navigateScrollOffset.Height)
                {
                    Cursor.Current = Cursors.PanSE;
                }
                else if (mousePos.X > m_control.NavigateScrollPosition.X + navigateScrollOffset.Width &&
                    mousePos.Y < m_control.NavigateScrollPosition.Y - navigateScrollOffset.Height)
                {
                    Cursor.Current = Cursors.PanNE;
                }
                else if (mousePos.X < m_control.NavigateScrollPosition.X - navigateScrollOffset.Width)
                {
                    Cursor.Current = Cursors.PanWest;
                }
                else if (mousePos.X > m_control.NavigateScrollPosition.X + navigateScrollOffset.Width)
                {
                    Cursor.Current = Cursors.PanEast;
                }
                else if (mousePos.Y < m_control.NavigateScrollPosition.Y - navigateScrollOffset.Height)
                {
                    Cursor.Current = Cursors.PanNorth;
                }
                else if (mousePos.Y > m_control.NavigateScrollPosition.Y + navigateScrollOffset.Height)
                {
                    Cursor.Current = Cursors.PanSouth;
                }
                else
                {
                    Cursor.Current = Cursors.NoMove2D;
                }

                // Speed is the offset from the anchor, with the dead zone taken from the hotspot
                // of the cursor just chosen; horizontal uses the raw pixel offset, while vertical
                // divides by LineHeight and truncates. With the anchor at (200, 200), a hotspot of
                // 16 and LineHeight 15, the mouse at (260, 290) scrolls 60 horizontally and 6
                // vertically per tick, and at (210, 190) both stay 0.
                m_hScrollFactor = Math.Abs(m_control.MousePosition.X - m_control.NavigateScrollPosition.X) <= Cursor.Current.HotSpot.X ? 0 : m_control.MousePosition.X - m_control.NavigateScrollPosition.X;
                m_vScrollFactor = (Math.Abs(m_control.MousePosition.Y - m_control.NavigateScrollPosition.Y) <= Cursor.Current.HotSpot.Y) ? 
                    0 : (m_control.MousePosition.Y - m_control.NavigateScrollPosition.Y) / m_control.LineHeight;
            }

            // Vertical scroll is applied before horizontal; in edge mode both factors were reset
            // above, so a cursor away from the edges scrolls by 0.
            m_control.VScrollBy(m_vScrollFactor);
            m_control.HScrollBy(m_hScrollFactor);
        }
       

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(sender, e);

            // A middle press with no anchor sets one at the press point; any other press,
            // including a second middle click, leaves pan mode and lets the control restore its
            // own cursor.
            if (m_control.NavigateScrollPosition.IsEmpty && e.Button == MouseButtons.Middle)
            {
                m_control.NavigateScrollPosition = e.Location;
                Cursor.Current = Cursors.NoMove2D;
            }
            else
            {
                m_control.NavigateScrollPosition = Point.Empty;
                m_control.UpdateCursor();
            }
            m_control.Refresh();

            // Started on every press; ticks scroll only while CheckMouseScrollMode allows it.
            m_timer.Start();
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(sender, e);
            // Without a current cursor there is no image to test, so the anchor and the timer are
            // left as they are.
            if (Cursor.Current == null)
            {
                return;
            }

            // Rectangle covering the current cursor image, shifted so its hotspot sits on the
            // mouse point; if the anchor lies inside it, the button was released without moving
            // off the anchor and pan mode stays active.
            Rectangle cursorBounds = new Rectangle(m_control.MousePosition, Cursor.Current.Size);
            cursorBounds.Offset(-Cursor.Current.HotSpot.X, -Cursor.Current.HotSpot.Y);

            if (!cursorBounds.Contains(m_control.NavigateScrollPosition))
            {
                m_control.UpdateCursor();

                m_control.NavigateScrollPosition = Point.Empty;
                m_timer.Stop();
            }

            m_control.Refresh();
        }

        private bool CheckMouseScrollMode()
        {
            // MouseScrollMode is a flag set, and each enabled button mode is tested against the
            // buttons held right now; the middle mode also counts as active while an anchor
            // exists, even with no button held.
            if ((m_control.MouseScrollMode & MouseScrollMode.ByLeftButton) == MouseScrollMode.ByLeftButton && (Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
            {
                return true;
            }

            if ((m_control.MouseScrollMode & MouseScrollMode.ByMiddleButton) == MouseScrollMode.ByMiddleButton && ((Control.MouseButtons & MouseButtons.Middle) == MouseButtons.Middle || !m_control.NavigateScrollPosition.IsEmpty))
            {
                return true;
            }

            if ((m_control.MouseScrollMode & MouseScrollMode.ByRightButton) == MouseScrollMode.ByRightButton && (Control.MouseButtons & MouseButtons.Right) == MouseButtons.Right)
            {
                return true;
            }

            return false;
        }

        public override void OnMouseWheel(object sender, MouseEventArgs e)
        {
            base.OnMouseWheel(sender, e);

            // Only the wheel direction is used, so a delta of 240 scrolls as far as 120; a
            // positive delta scrolls toward the start. Shift switches to horizontal scrolling, and
            // Ctrl suppresses vertical scrolling.
            if (m_control.IsShiftPressed)
            {
                m_control.HScrollBy(-Math.Sign(e.Delta) * m_control.HScrollBar.SmallChange * 3);
                return;
            }

            if (!m_control.IsCtrlPressed)
            {
                m_control.VScrollBy(-Math.Sign(e.Delta) * m_control.VScrollBar.SmallChange * 3);
            }
        }

        public override void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(sender, e);

            switch (e.KeyCode)
            {
                case Keys.Up:
                    m_control.VScrollBy(-m_control.VScrollBar.SmallChange);
                    break;
                case Keys.Down:
                    m_control.VScrollBy(m_control.VScrollBar.SmallChange);
                    break;

                case Keys.Left:
                    m_control.HScrollBy(-m_control.HScrollBar.SmallChange);
                    break;
                case Keys.Right:
                    m_control.HScrollBy(m_control.HScrollBar.SmallChange);
                    break;

                case Keys.PageUp:
                    // With Ctrl held, the page keys do not scroll here.
                    if (!e.Control)
                    {
                        m_control.VScrollBy(-m_control.VScrollBar.LargeChange);
                    }
                    break;
                case Keys.PageDown:
                    if (!e.Control)
                    {
                        m_control.VScrollBy(m_control.VScrollBar.LargeChange);
                    }
                    break;

                case Keys.Home:
                    // Home and End jump to the vertical bar's Minimum and Maximum, while the arrow
                    // keys use SmallChange and the page keys LargeChange.
                    m_control.VScrollTo(m_control.VScrollBar.Minimum);
                    break;
                case Keys.End:
                    m_control.VScrollTo(m_control.VScrollBar.Maximum);
                    break;
            }
        }
    }
}
