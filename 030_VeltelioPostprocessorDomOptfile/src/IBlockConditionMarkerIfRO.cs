/*
 * Adds a string Expression that can be read and set to the IBlockRO members, exposed to COM under
 * its own Guid.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("A77C88DC-419B-4B71-A424-0BF7EB0084A6")]
    public interface IBlockConditionMarkerIfRO : IBlockRO, IChildRO, IOptfileElementArrayListRO
    {

        string Expression { get; set; }
    }
}
