using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Possible values columns of Simple tab can be
    /// </summary>
    public enum eSimplifiedColumnsValueHolderType
    {
        /// <summary>
        /// Values are 2, 5 and 6; Function and Expression share their numbers with
        /// eSimplifiedParameterValueHolderType.
        /// </summary>
        [DescriptionLocalisedAttribute("sParameter")]
        Parameter = 2,
        [DescriptionLocalisedAttribute("sFunction")]
        Function = 5,
        [DescriptionLocalisedAttribute("sExpression")]
        Expression = 6
    }
}
