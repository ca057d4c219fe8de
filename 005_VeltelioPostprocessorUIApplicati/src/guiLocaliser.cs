using System.Resources;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.uicDialogs;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Replaces the resource keys that the designers put into texts (e.g. "s71256009") by their texts.
    /// </summary>
    public static class guiLocaliser
    {
        /// <summary>
        /// Localises the control and everything in it from the common strings.
        /// </summary>
        public static void LocaliseControl(Control a_control)
        {
            LocaliseControl(a_control, Strings.ResourceManager);
        }

        public static void LocaliseControl(Control a_control, ResourceManager a_resourceManager)
        {
            uicLocaliser.LocaliseControl(a_control, a_resourceManager);
        }
    }
}
