namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM view of the end-if condition marker that closes a branch inside a block list.
    /// </summary>
    [ComVisible(true), Guid("593B40D9-EFEC-402F-A536-7A53EB76BAF4")]
    public interface IBlockConditionMarkerEndIfRO : IBlockRO, IChildRO, IOptfileElementArrayListRO
    {
    }
}
