namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Adds a table output mode and the referenced ITableRO to the IBlockRO members for a table
    /// block.
    /// </summary>
    [ComVisible(true), Guid("0FD3F12B-3CF6-48a9-82C2-00F858E62941")]
    public interface IBlockTableRO : IBlockRO, IChildRO, IOptfileElementArrayListRO
    {

        eTableOutputMode TableOutputMode { get; }

        ITableRO Reference { get; }
    }
}
