using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Where the find dialog searches: the active document or the whole option file.
    /// </summary>
    public enum eLookIn
    {
        [DescriptionLocalisedAttribute("sCurrentDocument")]
        CurrentDocument = 0,
        [DescriptionLocalisedAttribute("sEverywhere")]
        Everywhere
    }
}
