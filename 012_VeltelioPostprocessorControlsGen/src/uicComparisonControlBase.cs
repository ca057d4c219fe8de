/*
 * Shows two controls of the same type C side by side in a vertical SplitContainer, with two narrow
 * diff rulers, and forwards focus to whichever of the two last had it. The constructor creates
 * both controls, gets the split container from an overridable factory, and hooks each control's
 * GotFocus so LastActiveControl follows the user. It then lays out the container and makes
 * Control1 the starting focus target. When the composite itself receives focus, OnGotFocus passes
 * it on to LastActiveControl.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicComparisonControlBase<C> : UserControl where C : Control, new()
    {
        C m_control1;
        C m_control2;
        C m_lastActiveControl;
        uicDiffRuler m_DiffRuler1 = new uicDiffRuler();
        uicDiffRuler m_DiffRuler2 = new uicDiffRuler();
        protected SplitContainer m_splitContainerVertical;

        public uicComparisonControlBase()
        {
            m_control1 = new C();
            m_control2 = new C();
            BackColor = SystemColors.ControlLight;
            // CreateSplitContainer is virtual and runs inside this base constructor, so an
            // override executes before a derived class's constructor body and cannot rely on
            // fields that body sets.
            m_splitContainerVertical = CreateSplitContainer();
            // Both controls share one handler; the sender tells which one gained focus.
            Control1.GotFocus += new System.EventHandler(Control_GotFocus);
            Control2.GotFocus += new System.EventHandler(Control_GotFocus);
            InitialiseControls();
            // Seeding Control1 here gives OnGotFocus a target before the user has clicked into
            // either side.
            LastActiveControl = Control1;
        }
        void Control_GotFocus(object sender, System.EventArgs e)
        {
            // The as-cast yields null for a sender that is not a C; OnGotFocus then falls back to
            // Control1.
            LastActiveControl = sender as C;
        }
        public C Control1
        {
            get
            {
                return m_control1;
            }
        }
        public C Control2
        {
            get
            {
                return m_control2;
            }
        }
        public uicDiffRuler DiffRuler1
        {
            get
            {
                return m_DiffRuler1;
            }
        }
        public uicDiffRuler DiffRuler2
        {
            get
            {
                return m_DiffRuler2;
            }
        }
        public C LastActiveControl
        {
            get
            {
                return m_lastActiveControl;
            }
            set
            {
                m_lastActiveControl = value;
            }
        }
        public SplitContainer SplitContainerVertical
        {
            get
            {
                return m_splitContainerVertical;
            }
        }
        protected virtual SplitContainer CreateSplitContainer()
        {
            return new SplitContainer();
        }
        private void InitialiseControls()
        {
            // Each ruler is 8 px wide and docks to an outer edge: the first on the left, the
            // second on the right.
            this.m_DiffRuler1.Dock = DockStyle.Left;
            this.m_DiffRuler1.Width = 8;
            this.m_DiffRuler2.Dock = DockStyle.Right;
            this.m_DiffRuler2.Width = 8;

            // Layout is suspended so the property changes below do not each trigger a relayout;
            // ResumeLayout(false) at the end resumes without forcing an immediate layout pass.
            m_splitContainerVertical.Panel1.SuspendLayout();
            m_splitContainerVertical.Panel2.SuspendLayout();
            m_splitContainerVertical.SuspendLayout();
            m_splitContainerVertical.Dock = DockStyle.Fill;
            m_splitContainerVertical.Location = new System.Drawing.Point(0, 0);
            m_splitContainerVertical.Name = "m_splitContainerVertical";
            m_splitContainerVertical.TabStop = false;
            // The initial size only sets a starting proportion: a splitter distance of 348 on a
            // width of 695 gives two roughly equal panels, and Dock Fill then sizes the container
            // to this control.
            m_splitContainerVertical.Size = new System.Drawing.Size(695, 498);
            m_splitContainerVertical.SplitterDistance = 348;
            m_splitContainerVertical.TabIndex = 0;
            Controls.Add(m_splitContainerVertical);

            // Scaling is by DPI against a 96 DPI design base, so the fixed sizes above grow on
            // high-DPI screens.
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            m_splitContainerVertical.Panel1.ResumeLayout(false);
            m_splitContainerVertical.Panel2.ResumeLayout(false);
            m_splitContainerVertical.ResumeLayout(false);
        }
        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus goes back to the side the user last worked in, not always to the left one.
            if (LastActiveControl != null)
                LastActiveControl.Focus();
            else
                Control1.Focus();
        }
    }
}
