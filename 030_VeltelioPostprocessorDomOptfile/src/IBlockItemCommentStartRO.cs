namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM view of the item that opens a comment inside a block.
    /// </summary>
    [ComVisible(true), Guid("BC4D1F38-538A-45BE-A7C8-391A6574387B")]
    public interface IBlockItemCommentStartRO : IBlockItemRO
    {
    }
}
