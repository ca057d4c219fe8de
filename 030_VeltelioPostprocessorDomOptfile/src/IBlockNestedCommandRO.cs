namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A block that nests a command. It adds the referenced ICommandRO and an AdvancedMode flag to
    /// the IBlockRO members.
    /// </summary>
    [ComVisible(true), Guid("9B3CFA98-5004-4826-B90F-E21D3C1D0B05")]
    public interface IBlockNestedCommandRO : IBlockRO, IChildRO, IOptfileElementArrayListRO
    {

        bool AdvancedMode { get; }

        ICommandRO Reference { get; }
    }
}
