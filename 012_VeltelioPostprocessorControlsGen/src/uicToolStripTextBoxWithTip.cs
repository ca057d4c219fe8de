using System;
using System.Drawing;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Class represents text box with displayed help tip.
    /// This tip will disappear when user clicks the control.
    /// </summary>
    public class uicToolStripTextBoxWithTip : ToolStripTextBox
    {
        private string m_sTip;
        /// <summary>
        /// Default constructor
        /// </summary>
        public uicToolStripTextBoxWithTip()
            :base()
        {
        }

        /// <summary>
        /// Text displayed while the box is empty.
        /// </summary>
        public string Tip
        {
            get
            {
                return m_sTip;
            }
            set
            {
                m_sTip = value;
                Revert();
            }
        }

        /// <summary>
        /// Clear, if tip, change color
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            // A Text equal to the tip is taken as showing the tip, so typing exactly the tip text
            // also clears the box on focus.
            if ( string.Equals( m_sTip, this.Text ) )
            {
                Text = string.Empty;
                ForeColor = Color.Black;
            }
            base.OnGotFocus(e);
        }

        /// <summary>
        /// if empty - revert to tip
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            // Empty text or leftover tip text brings back the grey tip.
            if (string.IsNullOrEmpty(this.Text) || string.Equals(m_sTip, this.Text))
            {
                Revert();
            }
            base.OnLostFocus(e);
        }

        /// <summary>
        /// if tip is displayed - do not raise the event
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            // The event is suppressed when the text equals the tip, so setting the tip and typing
            // the tip text both stay silent; clearing the tip on focus still raises it.
            if (string.Equals(m_sTip, this.Text)) return;

            base.OnTextChanged(e);
        }

        /// <summary>
        /// Revert to tip text and ForeColor = Gray;
        /// </summary>
        public void Revert()
        {
            Text = m_sTip;
            ForeColor = Color.Gray;
        }
    }
}
