/*
 * Base user control that paints itself with double buffering and draws an optional border and a
 * dotted focus rectangle. After the framework's own handling, it passes key-preview, drag-enter
 * and mouse down, up, move and wheel events on to its uicControllerCollection. Text measurement
 * shares one StringFormat whose tab stop is the width of eight digits in the current font,
 * recomputed whenever the font changes. Subclasses can override UpdateData, Clear, UpdateCursor
 * and ClientAreaRectangle. UpdateView optionally calls UpdateData and then repaints at once, and
 * resizes, focus changes and view updates all end in Refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicCustomControlBase : UserControl 
    {
        protected System.ComponentModel.IContainer components;

        /// <summary>
        /// Reads the static Control.ModifierKeys, so it reports the keyboard state at the moment of
        /// the call rather than the state stored in any event; the Shift and Alt checks below work
        /// the same way.
        /// </summary>
        public bool IsCtrlPressed
        {
            get
            {
                return (ModifierKeys & Keys.Control) != 0;
            }
        }

        public bool IsShiftPressed
        {
            get
            {
                return (ModifierKeys & Keys.Shift) != 0;
            }
        }

        /// <summary>
        /// Converts the screen cursor position to this control's client coordinates; inside this
        /// class and its subclasses the name resolves here instead of to the static
        /// Control.MousePosition, which is in screen coordinates.
        /// </summary>
        public Point MousePosition
        {
            get
            {
                Point cursorPos = Cursor.Position;
                return this.PointToClient(new Point(cursorPos.X, cursorPos.Y));                
            }
        }


        public bool IsAltPressed
        {
            get
            {
                return (ModifierKeys & Keys.Alt) != 0;
            }
        }

        /// <summary>
        /// Mouse button checks read the static Control.MouseButtons, the buttons held right now;
        /// the right and middle variants are visible only to subclasses.
        /// </summary>
        public bool IsLeftMouseButtonsPressed
        {
            get
            {
                return  (MouseButtons & MouseButtons.Left) != 0;
            }
        }

        protected bool IsRightMouseButtonsPressed
        {
            get
            {
                return (MouseButtons & MouseButtons.Right) != 0;
            }
        }

        protected bool IsMiddleMouseButtonsPressed
        {
            get
            {
                return (MouseButtons & MouseButtons.Middle) != 0;
            }
        }

        /// <summary>
        /// Controllers that receive the input events passed on by the overrides below; the
        /// collection is created together with the control.
        /// </summary>
        protected uicControllerCollection Controller
        {
            get
            {
                return m_controller;
            }
        }

        private uicDecoratorList m_decorator = new uicDecoratorList();

        public uicDecoratorList Decorator
        {
            get
            {
                return m_decorator;
            }
        }

        private bool m_showFocusRectangle = true;
        /// <summary>
        /// The constructor replaces this with the measured width, so 60 is only the value before
        /// the first measurement.
        /// </summary>
        private float m_tabSize = 60;
        

        /// <summary>
        /// Used for measurement and handed out through the StringFormat property; the flags set in
        /// the constructor keep text on one line, unclipped and untrimmed, with trailing spaces
        /// counted.
        /// </summary>
        protected StringFormat m_stringFormat = new StringFormat(StringFormat.GenericTypographic);

        private Cursor m_defaultCursor = Cursors.Default;
        

        public uicCustomControlBase()
        {
            this.BorderStyle = BorderStyle.None;
            this.DoubleBuffered = true;

            m_stringFormat.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
            m_stringFormat.Trimming = StringTrimming.None;

            SetControlStyles();

            this.BackColor = SystemColors.Window;

            // Runs only after the format flags are set, because the tab width is measured with
            // this same format and would otherwise use the plain GenericTypographic settings.
            UpdateTabStops();

            Select();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            // Tab width depends on the font, so the tab stop is recomputed; without this, tabs
            // would keep the spacing of the previous font.
            UpdateTabStops();
        }

        public virtual int BorderWidth
        {
            get
            {
                return 0;
            }
        }

        private uicControllerCollection m_controller = new uicControllerCollection();

        public bool ShowFocusRectangle
        {
            get
            {
                return m_showFocusRectangle;
            }

            set
            {
                m_showFocusRectangle = value;
            }
        }

        public float TabSize
        {
            get
            {
                return m_tabSize;

            }
        }

        /// <summary>
        /// Measures eight digits with no layout width limit (0) and makes that width the first tab
        /// stop, starting at offset 0; if the digits measure 56.4 wide, TabSize becomes 56.4 and
        /// the first tab lands there.
        /// </summary>
        private void UpdateTabStops()
        {
            using (Graphics g = this.CreateGraphics())
            {
                m_tabSize = g.MeasureString("12345678", this.Font, 0, m_stringFormat).Width;
            }

            m_stringFormat.SetTabStops(0, new float[] { m_tabSize });
        }

        public StringFormat StringFormat
        {
            get
            {
                return m_stringFormat;
            }
        }

        public Cursor DefaultCursor
        {
            get
            {
                return m_defaultCursor;
            }

            set
            {
                m_defaultCursor = value;
            }
        }

        /// <summary>
        /// Repaints without reloading data; the bool overload decides whether UpdateData runs
        /// first.
        /// </summary>
        public virtual void UpdateView()
        {
            UpdateView(false);
        }

        public virtual void UpdateView(bool a_updateText)
        {
            if (a_updateText)
            {
                UpdateData();
            }

            // Refresh invalidates the control and paints it synchronously, so the view is current
            // when this returns.
            this.Refresh();
        }

        /// <summary>
        /// Clear, UpdateData and UpdateCursor are empty hooks here, so calling them on the base
        /// class has no effect.
        /// </summary>
        public virtual void Clear()
        {

        }

        public virtual void UpdateData()
        {

        }

        public virtual void UpdateCursor()
        {
        }


        /// <summary>
        /// UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together let OnPaint draw
        /// everything into an off-screen buffer without a separate background erase; ResizeRedraw
        /// repaints the whole control on resize, and Selectable lets it take focus.
        /// </summary>
        private void SetControlStyles()
        {
            this.SetStyle(
                ControlStyles.ContainerControl | ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw | ControlStyles.Selectable |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        

        /// <summary>
        /// Repaints on gaining and losing focus so that the dotted focus rectangle drawn in OnPaint
        /// appears or disappears.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            this.Refresh();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            this.Refresh();
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            Controller.OnPreviewKeyDown(this, e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Repaints immediately on every resize without reloading data.
            UpdateView();
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);

            Controller.OnDragEnter(this, drgevent);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            Controller.OnMouseDown(this, e);

            // Focus is taken only after the controllers have handled the press; gaining focus also
            // triggers a repaint through OnGotFocus.
            this.Focus();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            Controller.OnMouseUp(this, e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            Controller.OnMouseMove(this, e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            Controller.OnMouseWheel(this, e);
        }

        /// <summary>
        /// Area inside which the focus rectangle is drawn; by default the whole client rectangle.
        /// </summary>
        public virtual Rectangle ClientAreaRectangle 
        { 
            get
            {
                return this.ClientRectangle;
            }
        }

        protected virtual void OnPaintBorder(PaintEventArgs e)
        {
            // A disabled control draws no border at all.
            if (!this.Enabled)
            {
                return;
            }

            if (this.BorderStyle == BorderStyle.FixedSingle)
            {
                // Coordinates end at Width - 1 and Height - 1 because those are the last pixel
                // column and row; a 100 x 20 control gets a closed outline through (0,0), (99,0),
                // (99,19) and (0,19).
                e.Graphics.DrawLines(new Pen(SystemColors.ControlDarkDark),
                                              new Point[] {
                                              new Point(0, 0), new Point(this.Width - 1, 0),
                                              new Point(this.Width - 1, this.Height - 1),
                                              new Point(0, this.Height - 1),
                                              new Point(0, 0) });
            }

            if (this.BorderStyle == BorderStyle.Fixed3D)
            {
                // Two-pixel sunken frame: the outer top and left edges use ControlLight, the inner
                // top and left ControlDark, the inner right and bottom ControlLight, and the
                // outermost right and bottom ControlLightLight.
                Pen curPen = new Pen(SystemColors.ControlLight);

                e.Graphics.DrawLine(curPen, 0, 0, this.Width - 2, 0);// top line
                e.Graphics.DrawLine(curPen, 0, 0, 0, this.Height - 2);// left line

                curPen = new Pen(SystemColors.ControlDark);

                e.Graphics.DrawLine(curPen, 1, 1, this.Width - 3, 1);// top line
                e.Graphics.DrawLine(curPen, 1, 1, 1, this.Height - 3);// left line

                curPen = new Pen(SystemColors.ControlLight);

                e.Graphics.DrawLine(curPen, this.Width - 2, this.Height - 2, this.Width - 2, 0);// right line
                e.Graphics.DrawLine(curPen, this.Width - 2, this.Height - 2, 0, this.Height - 2);// bottom line

                curPen = new Pen(SystemColors.ControlLightLight);

                e.Graphics.DrawLine(curPen, this.Width - 1, this.Height - 1, this.Width - 1, 0);// right line
                e.Graphics.DrawLine(curPen, this.Width - 1, this.Height - 1, 0, this.Height - 1);// bottom line

            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            OnPaintBorder(e);

            // Drawn last, over the border, and only while the control has focus and
            // ShowFocusRectangle is on; width and height are reduced by one so the right and
            // bottom dotted lines fall inside the area.
            if ((ShowFocusRectangle) && (this.Focused))
            {
                Pen regionPen = new Pen(SystemColors.ControlDarkDark);
                regionPen.DashStyle = DashStyle.Dot;
                e.Graphics.DrawRectangle(regionPen, ClientAreaRectangle.X,
                                                    ClientAreaRectangle.Y,
                                                    ClientAreaRectangle.Width - 1,
                                                    ClientAreaRectangle.Height - 1);

            }

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, when one exists, before the base class releases the
            // control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }
    }
}
