using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Controls.uicDialogs
{
    /// <summary>
    /// Asks for a line number from 1 to MaxLineValue.
    /// </summary>
    public partial class uicGoToLineDlg : Form
    {
        public uicGoToLineDlg()
        {
            InitializeComponent();
            uicLocaliser.LocaliseControl(this, Strings.ResourceManager);
        }

        /// <summary>
        /// Highest line that can be entered (at least 1). Set it before Line: a Line above it is
        /// lowered to it.
        /// </summary>
        public int MaxLineValue
        {
            get
            {
                return (int)m_numLine.Maximum;
            }
            set
            {
                m_numLine.Maximum = Math.Max(1, value);
            }
        }

        /// <summary>
        /// The entered line, 1-based. A value outside 1..MaxLineValue is clamped into it.
        /// </summary>
        public int Line
        {
            get
            {
                return (int)m_numLine.Value;
            }
            set
            {
                m_numLine.Value = Math.Max(m_numLine.Minimum, Math.Min(m_numLine.Maximum, value));
            }
        }

        private void uicGoToLineDlg_Shown(object sender, EventArgs e)
        {
            // The current line is selected so that typing replaces it.
            m_numLine.Select(0, m_numLine.Text.Length);
            m_numLine.Focus();
        }
    }
}
