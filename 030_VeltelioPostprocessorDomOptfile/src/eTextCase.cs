/*
 * A COM-visible enum of three text case options, each paired with a PlainTextDefinition string and
 * a localised description key, with implicit values 0 to 2.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;
    using Fundamental;

    [Guid("9A2240DB-6866-4768-9F87-472A8D0CB7D2")]
    [ComVisible(true)]
    public enum eTextCase
    {
        /// <summary>
        /// NotChanged is 0, so it is the default for an unset value of this type.
        /// </summary>
        [PlainTextDefinition("not changed")]
        [DescriptionLocalisedAttribute("sNotChanged")]
        NotChanged,
        [PlainTextDefinition("upper")]
        [DescriptionLocalisedAttribute("sUpper")]
        Upper,
        [PlainTextDefinition("lower")]
        [DescriptionLocalisedAttribute("sLower")]
        Lower
    }
}
