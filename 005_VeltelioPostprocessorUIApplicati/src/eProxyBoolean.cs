using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// A switch as the property grids show it.
    /// </summary>
    public enum eProxyBoolean
    {
        [DescriptionLocalisedAttribute("sNo")]
        False = 0,
        [DescriptionLocalisedAttribute("sYes")]
        True = 1
    }
}
