/*
 * Lists the ways the Simple UI can hold a parameter's value, each labelled by a localised
 * description key.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Values for ValueHolderType as required in Simple UI
    /// </summary>
    public enum eSimplifiedParameterValueHolderType
    {
        [DescriptionLocalisedAttribute("sNull")]
        Null = 0,
        [DescriptionLocalisedAttribute("sExplicit")]
        Explicit = 1,
        /// <summary>
        /// Numbers jump from 1 to 5, so the values are not contiguous.
        /// </summary>
        [DescriptionLocalisedAttribute("sFunction")]
        Function = 5,
        [DescriptionLocalisedAttribute("sExpression")]
        Expression = 6
    }
}
