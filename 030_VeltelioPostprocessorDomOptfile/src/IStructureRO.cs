/*
 * Named, identified read-only structure with a description, a user flag, and its block items as a
 * domBlockItemList.
 */
using System;

using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("456DA512-AE13-42F9-805B-242BDAF22D75")]
    public interface IStructureRO : INamedRO, IIdentifiedRO
    {
        string Description{ get; }

        bool IsUser{ get; }

        domBlockItemList Items{ get; }
    }
}
