/*
 * Callback carrying the sender and the settings entry being selected.
 */
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public delegate void guiSettingsSelectingEventHandler(object a_sender, eSettings a_setting);
}
