/*
 * A COM-visible enum of three workplane sources, each tagged with a PlainTextDefinition string and
 * a localised description key, with implicit values 0 to 2.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;
    using Fundamental;

    [Guid("CC0D9432-D5A5-4614-8DAD-46DD5961F365")]
    [ComVisible(true)]
    public enum eWorkplaneSource
    {
        /// <summary>
        /// OriginalZOnly is 0, so it is the default value.
        /// </summary>
        [PlainTextDefinition("original z only")]
        [DescriptionLocalisedAttribute("s97033001")]
        OriginalZOnly,
        [PlainTextDefinition("original")]
        [DescriptionLocalisedAttribute("s97033002")]
        Original,
        /// <summary>
        /// The PlainTextDefinition string here is "tv and ov", which differs from the member name.
        /// </summary>
        [PlainTextDefinition("tv and ov")]
        [DescriptionLocalisedAttribute("s97033003")]
        ToolVectorAndOrientation
    }
}
