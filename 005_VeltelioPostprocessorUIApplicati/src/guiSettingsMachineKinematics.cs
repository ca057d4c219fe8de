namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page of the machine kinematics: the machine of the option file in its preview.
    /// </summary>
    public class guiSettingsMachineKinematics : guiSettingsControlBase
    {
        #region Fields

        private guiSettingsMKPreview m_preview;

        #endregion Fields

        #region Constructors

        public guiSettingsMachineKinematics()
        {
            m_preview = new guiSettingsMKPreview();
            this.Controls.Add(m_preview);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        #endregion Constructors

        #region Methods

        public override void ReloadSettings()
        {
            m_preview.ReloadSettings();
        }

        #endregion Methods
    }
}
