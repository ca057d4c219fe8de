/*
 * Read-only keyed collection of parameters: test a key with ContainsKey, then fetch the parameter
 * with Get.
 */
using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("FCD633ED-3F42-495F-860A-E9059C7D2797")]
    public interface IParameterListRO
    {
        int Count{ get; }

        bool ContainsKey( string key );

        IParameterRO Get( string key );
    }
}
