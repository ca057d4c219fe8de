/*
 * Puts the application's two questions to the user in modal dialogs owned by the window given to
 * the constructor. The overwrite question uses a small form, built on each call, with four buttons
 * and the file path as its text. It turns the pressed button into an answer plus a prompting mode.
 * Removing a function link is a plain Yes/No message box that shows the function name.
 */
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Asks the user the questions of the application (overwrite output files, remove dead
    /// function links) with message boxes owned by the main window.
    /// </summary>
    public class guiPrompter : IApplicationPrompter
    {
        #region Fields

        private IWin32Window m_owner;

        #endregion Fields

        #region Constructors

        public guiPrompter(IWin32Window a_owner)
        {
            m_owner = a_owner;
        }

        #endregion Constructors

        #region IApplicationPrompter

        /// <summary>
        /// Yes / Yes for all / No / No for all on the existing output file; the "for all" answers
        /// are handed back as the mode of the following files.
        /// </summary>
        public bool IsOverwriteOutputFiles(string a_path, out ePromptingMode a_mode)
        {
            // The form and the controls added to it are disposed when the using block ends, after
            // the answer has been read.
            using (Form dialog = new Form())
            {
                dialog.Text = Application.ProductName;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.ShowInTaskbar = false;
                dialog.AutoSize = true;
                dialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Bottom };
                buttons.Controls.Add(new Button { Text = Strings.sYes, DialogResult = DialogResult.Yes });
                // Retry and Ignore only carry the two "for all" buttons through ShowDialog. The
                // switch below maps them back to YesForAll and NoForAll.
                buttons.Controls.Add(new Button { Text = Strings.sYesForAll, DialogResult = DialogResult.Retry });
                buttons.Controls.Add(new Button { Text = Strings.sNo, DialogResult = DialogResult.No });
                buttons.Controls.Add(new Button { Text = Strings.sNoForAll, DialogResult = DialogResult.Ignore });
                dialog.Controls.Add(buttons);
                dialog.Controls.Add(new Label { Text = a_path, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(8) });
                // A zero height sets no minimum height. With AutoSize the form grows to fit the
                // path and the buttons but stays at least 360 pixels wide.
                dialog.MinimumSize = new Size(360, 0);

                switch (dialog.ShowDialog(m_owner))
                {
                    case DialogResult.Retry:
                        a_mode = ePromptingMode.YesForAll;
                        return true;
                    case DialogResult.Ignore:
                        a_mode = ePromptingMode.NoForAll;
                        return false;
                    case DialogResult.Yes:
                        a_mode = ePromptingMode.Prompt;
                        return true;
                    // No, and closing the dialog without a button (which gives Cancel), both
                    // refuse this file and keep prompting for the next one.
                    default:
                        a_mode = ePromptingMode.Prompt;
                        return false;
                }
            }
        }

        public bool IsRemoveFunctionLink(string a_functionName)
        {
            return MessageBox.Show(m_owner, a_functionName, Application.ProductName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        #endregion IApplicationPrompter
    }
}
