namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM view of the else condition marker inside a block list.
    /// </summary>
    [ComVisible(true), Guid("AA4D585F-D001-48F4-ACDB-A9D271E61816")]
    public interface IBlockConditionMarkerElseRO : IBlockRO, IChildRO, IOptfileElementArrayListRO
    {
    }
}
