/*
 * A parameter value that also exposes its group states, visited through
 * VisitParameterValueGroupStart and VisitParameterValueGroupEnd.
 */
using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("74C65017-8E8D-4029-A473-962663DD36FB")]
    public interface IParameterValueGroupRO : IParameterValueRO
    {
        domGroupStateList States{ get; }
    }
}
