namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Adds the referenced ITextRO to IBlockRO. InterfaceIsDual lets COM clients call it both
    /// through IDispatch and through the vtable.
    /// </summary>
    [ComVisible(true), Guid("7DF752F3-D024-40DD-B9BA-BBACCECF5371"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBlockNestedTextRO : IBlockRO, IChildRO, IOptfileElementArrayListRO
    {
        ITextRO Reference { get; }
    }
}
