/*
 * Error and warning levels that the error and warning control can show, each paired with a
 * localised description key.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Warning levels shown in error and warning UserControl
    /// </summary>
    public enum eWarningLevel
    {
        /// <summary>
        /// Error takes 0 and the warnings run 1 to 5, and each description key ends in the same
        /// number as its value.
        /// </summary>
        [DescriptionLocalised("sWarningLevelDescription0")]
        Error = 0,
        [DescriptionLocalised("sWarningLevelDescription1")]
        Warning1 = 1,
        [DescriptionLocalised("sWarningLevelDescription2")]
        Warning2 = 2,
        [DescriptionLocalised("sWarningLevelDescription3")]
        Warning3 = 3,
        [DescriptionLocalised("sWarningLevelDescription4")]
        Warning4 = 4,
        [DescriptionLocalised("sWarningLevelDescription5")]
        Warning5 = 5
    }
}
