namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Extends IBlockItemRO with the referenced IStructureRO and a Folded flag for a structure
    /// block item.
    /// </summary>
    [ComVisible(true), Guid("590C6504-1F5B-4543-937F-DEE32EBF9A94")]
    public interface IBlockItemStructureRO : IBlockItemRO, IChildRO
    {

        bool Folded { get; }

        IStructureRO Reference { get; }
    }
}
