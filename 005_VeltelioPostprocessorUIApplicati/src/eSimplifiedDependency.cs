using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Values for Dependency as required in Simple UI.
    /// </summary>
    public enum eSimplifiedDependency
    {
        /// <summary>
        /// Dependent is 2, not 1, so the two values are not consecutive.
        /// </summary>
        [DescriptionLocalisedAttribute("sIndependent")]
        Independent = 0,
        [DescriptionLocalisedAttribute("sDependent")]
        Dependent = 2
    }
}
