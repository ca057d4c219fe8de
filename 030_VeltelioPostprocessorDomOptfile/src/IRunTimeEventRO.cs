using System;

using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Runtime event with a value and a level.
    /// </summary>
    [ComVisible(true)]
    [Guid("B55FB604-EE4A-4FB4-8111-93C2111A13FC")]
    public interface IRunTimeEventRO: IIdentifiedRO
    {
        // value ( value = expression with real/integer ids )
        eRuntimeEventValue Value{ get; }

        // level ( level = expression with real/integer ids )
        int Level{ get; }
    }
}
