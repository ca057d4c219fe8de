/*
 * Adds a string Expression, with both a getter and a setter, to the block members inherited from
 * IBlockRO, and exposes it to COM.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("36D14959-4827-47E9-9529-880B7CFB2FE0")]
    public interface IBlockConditionMarkerElseIfRO : IBlockRO, IChildRO, IOptfileElementArrayListRO
    {

        string Expression { get; set; }
    }
}
