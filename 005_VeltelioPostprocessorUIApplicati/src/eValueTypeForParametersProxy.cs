/*
 * Lists the value types a parameter can take, each with a localised type-name key, as a subset of
 * the values of eValueType.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// This enum holds all <see cref="eValueType"/> values related to parameters.
    /// </summary>
    public enum eValueTypeForParametersProxy
    {
        [DescriptionLocalised("sTypeInteger")]
        Integer = 1,
        [DescriptionLocalised("sTypeString")]
        String = 2,
        [DescriptionLocalised("sTypeReal")]
        Real = 3,
        [DescriptionLocalised("sTypeDuration")]
        Duration = 4,
        /// <summary>
        /// Value 5 is skipped, so Date sits one gap after Duration, and code stepping through the
        /// numbers must not assume they are contiguous.
        /// </summary>
        [DescriptionLocalised("sTypeDate")]
        Date = 6,
        [DescriptionLocalised("sTypeTime")]
        Time = 7
    }
}
