namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Converter of the option file information page (guiSettingsInfoGeneralProxy).
    /// </summary>
    public class guiOptfileInfoConverter : guiObjectConverter
    {
    }
}
