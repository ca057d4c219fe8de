namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Converter of the NC comments page (guiSettingsFormatNCCommentsProxy).
    /// </summary>
    public class guiSettingsFormatNCCommentsConverter : guiObjectConverter
    {
    }
}
