/*
 * A COM-visible enum with a fixed Guid, listing three table kinds; each is tagged with a lowercase
 * PlainTextDefinition string and has an implicit value from 0 to 2.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;
    using Fundamental;

    [Guid("1306E9A8-8C15-40cf-9275-3B53581B63CE")]
    [ComVisible(true)]
    public enum eTableType
    {
        [PlainTextDefinition("toolpath")]
        Toolpath,
        [PlainTextDefinition("tool")]
        Tool,
        [PlainTextDefinition("workplane")]
        Workplane
    }
}
