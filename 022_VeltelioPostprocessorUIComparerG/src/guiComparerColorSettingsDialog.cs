/*
 * Edits the three text back colours in a reused dialog. Each swatch button's BackColor holds the
 * pending colour, and a shared colour picker changes it. Nothing reaches the shared settings until
 * OK is clicked. Cancel leaves the settings as they were, and the next showing starts again from
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.ComparerApplication;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Lets the user pick the back colours of normal, replaced and inserted text. Made once by the
    /// main form and shown again on every use. OK stores the colours and tells the views.
    /// </summary>
    public class guiComparerColorSettingsDialog : Form
    {
        #region Private members

        /// <summary>
        /// Supplies the notification manager that OkClick uses to announce the change.
        /// </summary>
        private domComparerApplication m_application;
        /// <summary>
        /// Swatches for normal, replaced and inserted text, in rows 0 to 2.
        /// </summary>
        private Button m_buttonNormal;
        private Button m_buttonReplaced;
        private Button m_buttonInserted;
        private Button m_buttonOk;
        private Button m_buttonCancel;
        /// <summary>
        /// One picker serves all three swatches, and its Color is set from the clicked button
        /// before each use.
        /// </summary>
        private ColorDialog m_colorDialog;

        #endregion

        public guiComparerColorSettingsDialog(Form a_owner, domComparerApplication a_application)
        {
            m_application = a_application;
            // Setting Owner keeps the dialog above the main form.
            Owner = a_owner;
            InitializeComponent();
        }

        /// <summary>
        /// The swatches start from the current settings each time the dialog is shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // Reloading here discards colours picked in an earlier showing that ended with Cancel,
            // because the same instance is shown again.
            m_buttonNormal.BackColor = guiComparerSettings.Instance.TextStyleNormal.BackColor;
            m_buttonReplaced.BackColor = guiComparerSettings.Instance.TextStyleReplaced.BackColor;
            m_buttonInserted.BackColor = guiComparerSettings.Instance.TextStyleInserted.BackColor;
            base.OnShown(e);
        }

        private void ColorButtonClick(object sender, EventArgs e)
        {
            // The cast holds because only AddRow subscribes this handler, and only to swatch
            // buttons.
            var button = (Button)sender;
            m_colorDialog.Color = button.BackColor;
            // A cancelled picker leaves the swatch unchanged.
            if (m_colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                button.BackColor = m_colorDialog.Color;
            }
        }

        /// <summary>
        /// This runs before the dialog closes, because the OK button's DialogResult closes the form
        /// after its click handlers.
        /// </summary>
        private void OkClick(object sender, EventArgs e)
        {
            guiComparerSettings.Instance.TextStyleNormal.BackColor = m_buttonNormal.BackColor;
            guiComparerSettings.Instance.TextStyleReplaced.BackColor = m_buttonReplaced.BackColor;
            guiComparerSettings.Instance.TextStyleInserted.BackColor = m_buttonInserted.BackColor;
            guiComparerSettings.Instance.Save();
            m_application.NotificationManager.Notify(new domNotification(eContext.ComparerGui, eAction.BackColorsChanged));
        }

        /// <summary>
        /// Row n puts its label at y = 15 + 30n and its swatch at y = 10 + 30n. For example, row 2
        /// (inserted) puts the swatch at y 70.
        /// </summary>
        private Button AddRow(int a_nRow, string a_sText)
        {
            Controls.Add(new Label { Text = a_sText, Location = new Point(12, 15 + a_nRow * 30), AutoSize = true });
            var button = new Button { Location = new Point(150, 10 + a_nRow * 30), Size = new Size(60, 23), FlatStyle = FlatStyle.Flat };
            button.Click += ColorButtonClick;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The last swatch ends at y 93, so OK and Cancel sit at y 105 in the 140-high client area.
        /// Enter and Esc act as OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            Text = Strings.sPostComparerColours;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(230, 140);

            m_colorDialog = new ColorDialog();
            m_buttonNormal = AddRow(0, Strings.sUnchanged);
            m_buttonReplaced = AddRow(1, Strings.sReplace);
            m_buttonInserted = AddRow(2, Strings.sInsert);

            m_buttonOk = new Button { Text = Strings.sOK, DialogResult = DialogResult.OK, Location = new Point(54, 105), Size = new Size(75, 23) };
            m_buttonOk.Click += OkClick;
            m_buttonCancel = new Button { Text = Strings.sCancel, DialogResult = DialogResult.Cancel, Location = new Point(135, 105), Size = new Size(75, 23) };
            Controls.Add(m_buttonOk);
            Controls.Add(m_buttonCancel);
            AcceptButton = m_buttonOk;
            CancelButton = m_buttonCancel;
        }
    }
}
