namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM view of the item that closes a comment inside a block.
    /// </summary>
    [ComVisible(true), Guid("185BF71F-0379-4153-96FB-E81EFEEAA52D")]
    public interface IBlockItemCommentEndRO : IBlockItemRO
    {
    }
}
