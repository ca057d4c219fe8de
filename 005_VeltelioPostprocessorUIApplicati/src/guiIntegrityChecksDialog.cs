/*
 * Builds a check-box tree of the available integrity checks: seven root checks, with Settings
 * expanded to show its six sub-checks. GetContents hands back what the explorer reports for the
 * whole tree.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.UILogic;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Tools › Integrity checks: the checks to run as a check-box tree of guiIntegrityNodeLeaf.
    /// After OK, GetContents holds every check the option file checker reads, each with its
    /// checked state.
    /// </summary>
    public class guiIntegrityChecksDialog : guiEditorDialogBase
    {
        #region Private Fields

        private guiChbExplorerBase<eCheckSettings, uilCheckContextItem> m_explorer;
        private Button m_btnOK;
        private Button m_btnCancel;
        private FlowLayoutPanel m_pnlButtons;

        #endregion
        #region Ctor

        public guiIntegrityChecksDialog()
        {
            InitializeComponent();
            // Has to run after InitializeComponent, because it replaces the resource keys set
            // there ("sOK", "sCancel", "sIntegrityCheck") with their texts.
            guiLocaliser.LocaliseControl(this);

            m_explorer.AddRootNode(guiIntegrityNodeLeaf.CreateNodeLeaf(eCheckSettings.History));
            // The node returned by AddRootNode is kept so the six Settings sub-checks can be
            // attached under it.
            guiChbTreeNodeBase<eCheckSettings, uilCheckContextItem> settings =
                m_explorer.AddRootNode(guiIntegrityNodeLeaf.CreateNodeLeaf(eCheckSettings.Settings));
            settings.AddLeafChild(eCheckSettings.SettingsGeneral);
            settings.AddLeafChild(eCheckSettings.SettingsFeedRates);
            settings.AddLeafChild(eCheckSettings.SettingsArcsSplines);
            settings.AddLeafChild(eCheckSettings.SettingsKinematics);
            settings.AddLeafChild(eCheckSettings.SettingsMultiAxis);
            settings.AddLeafChild(eCheckSettings.SettingsRetractReconfigure);
            // Expanded so the sub-checks are visible when the dialog opens.
            settings.Expand();
            m_explorer.AddRootNode(guiIntegrityNodeLeaf.CreateNodeLeaf(eCheckSettings.Commands));
            m_explorer.AddRootNode(guiIntegrityNodeLeaf.CreateNodeLeaf(eCheckSettings.Structures));
            m_explorer.AddRootNode(guiIntegrityNodeLeaf.CreateNodeLeaf(eCheckSettings.Formats));
            m_explorer.AddRootNode(guiIntegrityNodeLeaf.CreateNodeLeaf(eCheckSettings.Parameters));
            m_explorer.AddRootNode(guiIntegrityNodeLeaf.CreateNodeLeaf(eCheckSettings.Script));
        }

        #endregion
        #region Methods

        public Dictionary<eCheckSettings, uilCheckContextItem> GetContents()
        {
            // Reads the check states at the time of the call, so call it after the dialog has
            // closed with OK.
            return m_explorer.GetContents();
        }

        #endregion
        #region Designer generated code

        /// <summary>
        /// m_explorer is added before the button panel. WinForms docks the last-added control
        /// first, so the Fill explorer takes only the space left above the bottom panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_explorer = new guiChbExplorerBase<eCheckSettings, uilCheckContextItem>();
            this.m_pnlButtons = new FlowLayoutPanel();
            this.m_btnCancel = new Button();
            this.m_btnOK = new Button();
            this.m_pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_explorer
            // 
            this.m_explorer.Dock = DockStyle.Fill;
            this.m_explorer.Name = "m_explorer";
            this.m_explorer.TabIndex = 0;
            // 
            // m_pnlButtons
            // 
            this.m_pnlButtons.Controls.Add(this.m_btnCancel);
            this.m_pnlButtons.Controls.Add(this.m_btnOK);
            this.m_pnlButtons.Dock = DockStyle.Bottom;
            this.m_pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            this.m_pnlButtons.Height = 35;
            this.m_pnlButtons.Name = "m_pnlButtons";
            this.m_pnlButtons.TabIndex = 1;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = DialogResult.Cancel;
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(81, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "sCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = DialogResult.OK;
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(81, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "sOK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // guiIntegrityChecksDialog
            // 
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 380);
            this.Controls.Add(this.m_explorer);
            this.Controls.Add(this.m_pnlButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "guiIntegrityChecksDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "sIntegrityCheck";
            this.m_pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
