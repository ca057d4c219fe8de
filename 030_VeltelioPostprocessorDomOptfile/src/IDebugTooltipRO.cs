namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A COM-visible tooltip entry that carries only a string Id.
    /// </summary>
    [ComVisible(true), Guid("2A0D9DCA-7509-46B7-82C2-A0F238887934")]
    public interface IDebugTooltipRO
    {
        string Id { get; }
    }
}
