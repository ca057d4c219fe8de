/*
 * A COM-visible linear unit choice among Metric, Imperial and AsInput, with implicit values 0 to
 * 2; inserting a member earlier in the list would renumber the members after it.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;
    using Fundamental;

    [Guid("6A87B5D9-531F-4aaa-9D4F-2E98544643B4")]
    [ComVisible(true)]
    public enum eUnitsLinear
    {
        [PlainTextDefinition("metric")]
        [DescriptionLocalisedAttribute("s71133166")]
        Metric,
        [PlainTextDefinition("imperial")]
        [DescriptionLocalisedAttribute("s71133153")]
        Imperial,
        [PlainTextDefinition("as input")]
        [DescriptionLocalisedAttribute("s71133125")]
        AsInput
    }
}
