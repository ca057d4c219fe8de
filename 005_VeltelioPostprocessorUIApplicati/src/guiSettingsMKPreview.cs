using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.MachineView;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// The page inside the settings dialog used for previewing a kinematics machine to
    /// show the current axes as they might look after selecting a different machine
    /// </summary>
    public partial class guiSettingsMKPreview : UserControl
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        public guiSettingsMKPreview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reload the settings in the machine view to ensure that we'll see the latest axes in the preview window
        /// </summary>
        public void ReloadSettings()
        {
            // This reads the global application state on every call, so each reload shows
            // whichever machine setup is active now.
            guiGlobal.Instance.Application.Optfile.Kinematics.Accept(machineView);
            // Passing true also invalidates the view's child controls, so the whole preview
            // repaints with the reloaded axes at once.
            machineView.Invalidate(true);
        }
    }
}
