using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Controls.uicDialogs
{
    /// <summary>
    /// Asks for the password of a protected option file. The dialog closes with OK only when the
    /// entry equals ValidPassword; Cancel closes it without a check.
    /// </summary>
    public partial class uicCheckPasswordDlg : Form
    {
        private string m_sValidPassword;

        public uicCheckPasswordDlg()
        {
            InitializeComponent();
            uicLocaliser.LocaliseControl(this, Strings.ResourceManager);
        }

        /// <summary>
        /// The password the entry must match.
        /// </summary>
        public string ValidPassword
        {
            get
            {
                return m_sValidPassword;
            }
            set
            {
                m_sValidPassword = value;
            }
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            if (string.Equals(m_tbPassword.Text, m_sValidPassword, StringComparison.Ordinal))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // A wrong entry keeps the dialog open and is cleared for the next try.
            DialogResult = DialogResult.None;
            m_tbPassword.Clear();
            m_tbPassword.Focus();
        }
    }
}
