/*
 * A fixed dialog with two check boxes and Yes, No and Cancel buttons, each of which closes it with
 * its DialogResult. The properties expose the check boxes themselves, so a caller can set and read
 * their text and checked state.
 */
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Asks whether to save the modified option files, one check box per side. Yes saves the
    /// checked sides, No drops the changes, Cancel stops the caller.
    /// </summary>
    public class guiSaveModifiedFilesDialogue : Form
    {
        /// <summary>
        /// AutoEllipsis shortens text wider than the 396-pixel box.
        /// </summary>
        private CheckBox m_fileCheckBox1;
        private CheckBox m_fileCheckBox2;

        public guiSaveModifiedFilesDialogue()
        {
            InitializeComponent();
        }

        public CheckBox FileCheckBox1
        {
            get { return m_fileCheckBox1; }
        }

        public CheckBox FileCheckBox2
        {
            get { return m_fileCheckBox2; }
        }

        /// <summary>
        /// Enter acts as Yes and Esc as Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            Text = Strings.sSave;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 110);

            m_fileCheckBox1 = new CheckBox { Location = new Point(12, 12), Size = new Size(396, 24), AutoEllipsis = true };
            m_fileCheckBox2 = new CheckBox { Location = new Point(12, 40), Size = new Size(396, 24), AutoEllipsis = true };
            var buttonYes = new Button { Text = Strings.sYes, DialogResult = DialogResult.Yes, Location = new Point(171, 76), Size = new Size(75, 23) };
            var buttonNo = new Button { Text = Strings.sNo, DialogResult = DialogResult.No, Location = new Point(252, 76), Size = new Size(75, 23) };
            var buttonCancel = new Button { Text = Strings.sCancel, DialogResult = DialogResult.Cancel, Location = new Point(333, 76), Size = new Size(75, 23) };

            Controls.AddRange(new Control[] { m_fileCheckBox1, m_fileCheckBox2, buttonYes, buttonNo, buttonCancel });
            AcceptButton = buttonYes;
            CancelButton = buttonCancel;
        }
    }
}
