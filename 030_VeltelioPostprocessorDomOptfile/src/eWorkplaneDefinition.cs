/*
 * A COM-visible choice between Machine and Euler workplane definitions, each tagged with a
 * PlainTextDefinition string and localised description key; Machine is 0.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;
    using Fundamental;

    [Guid("E0DB24DF-EDC7-41c2-9837-D05BB23DFB85")]
    [ComVisible(true)]
    public enum eWorkplaneDefinition
    {
        [PlainTextDefinition("machine")]
        [DescriptionLocalisedAttribute("s71133164")]
        Machine,
        [PlainTextDefinition("euler")]
        [DescriptionLocalisedAttribute("s71133148")]
        Euler
    }
}
