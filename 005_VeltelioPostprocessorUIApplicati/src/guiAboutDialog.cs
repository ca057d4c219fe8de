using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// About box: the program's picture, product name, version and copyright.
    /// </summary>
    public class guiAboutDialog : Form
    {
        public guiAboutDialog(Icon a_icon, Bitmap a_image)
        {
            Text = Strings.sAbout;
            Icon = a_icon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // With AutoSize and GrowAndShrink the form fits itself to the panel, which in turn
            // sizes itself to the picture and labels.
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.FlowDirection = FlowDirection.TopDown;
            panel.AutoSize = true;
            panel.Padding = new Padding(8);
            panel.Controls.Add(new PictureBox { Image = a_image, SizeMode = PictureBoxSizeMode.AutoSize });
            panel.Controls.Add(new Label { Text = domApplicationVersion.FullName, AutoSize = true });
            panel.Controls.Add(new Label { Text = domApplicationVersion.FullyQualifiedVersionString, AutoSize = true });
            panel.Controls.Add(new Label { Text = domApplicationVersion.Copyright, AutoSize = true });
            Button buttonOk = new Button { Text = Strings.sOK, DialogResult = DialogResult.OK };
            panel.Controls.Add(buttonOk);
            Controls.Add(panel);
            // The single OK button is both the accept and the cancel button, so Enter and Escape
            // each close the dialog with DialogResult.OK.
            AcceptButton = buttonOk;
            CancelButton = buttonOk;
        }
    }
}
