/*
 * Two-value choice for output to tape, each with a localised display description.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public enum eSimplifiedOutputToTape
    {
        [DescriptionLocalisedAttribute("sNever")]
        Never = 0,
        [DescriptionLocalisedAttribute("sAlways")]
        Always = 1
    }
}
