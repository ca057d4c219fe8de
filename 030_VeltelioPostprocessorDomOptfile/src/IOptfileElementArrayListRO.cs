namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Marker of the read-only block, block item and column lists handed to the visitors.
    /// </summary>
    [ComVisible(true), Guid("10C0E1A1-AA6E-430A-BE5C-B4B2DD5CA780")]
    public interface IOptfileElementArrayListRO
    {
    }
}
