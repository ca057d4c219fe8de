namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Indexing by integer returns IDebugTooltipRO objects, while enumeration yields strings, so
    /// iterating does not return the objects that the indexer gives.
    /// </summary>
    [ComVisible(true), Guid("F71B3C26-576D-4A79-A97C-0494593A89C6")]
    public interface IDebugTooltipListRO : IEnumerable<string>, IEnumerable
    {
        int Count { get; }

        IDebugTooltipRO this[int a_id] { get; }
    }
}
