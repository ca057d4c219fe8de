/*
 * A COM-visible set of value kinds, each tagged with a PlainTextDefinition string and a localised
 * description key, with explicit numbers 0 to 7.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;
    using Fundamental;

    [Guid("3524317D-846F-4d38-9A97-6C5E6CD0280E")]
    [ComVisible(true)]
    public enum eValueType
    {
        /// <summary>
        /// None is 0, so an uninitialised eValueType reads as None.
        /// </summary>
        [PlainTextDefinition("none")]
        [DescriptionLocalisedAttribute("sTypeNone")]
        None = 0,
        /// <summary>
        /// The numbers are explicit, so reordering the members keeps each value unchanged, and a
        /// new member needs an unused number.
        /// </summary>
        [PlainTextDefinition("integer")]
        [DescriptionLocalisedAttribute("sTypeInteger")]
        Integer = 1,
        [PlainTextDefinition("string")]
        [DescriptionLocalisedAttribute("sTypeString")]
        String = 2,
        [PlainTextDefinition("real")]
        [DescriptionLocalisedAttribute("sTypeReal")]
        Real = 3,
        [PlainTextDefinition("duration")]
        [DescriptionLocalisedAttribute("sTypeDuration")]
        Duration = 4,
        [PlainTextDefinition("group")]
        [DescriptionLocalisedAttribute("sTypeGroup")]
        Group = 5,
        [PlainTextDefinition("date")]
        [DescriptionLocalisedAttribute("sTypeDate")]
        Date = 6,
        [PlainTextDefinition("time")]
        [DescriptionLocalisedAttribute("sTypeTime")]
        Time = 7
    }
}
