/*
 * Read-only view of a cycle parameter that adds an origin, a self origin and a sign factor to the
 * common parameter members.
 */
using System;

using System.Runtime.InteropServices;


using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("52A6EDC3-4E64-4951-BAF0-6D03054EA5C6")]
    public interface IParameterCycleRO: IParameterRO, INamedRO, IIdentifiedRO
    {
        eOrigin Origin{ get; }

        eOrigin OriginSelf { get;}

        eSignFactor Sign{ get; }
    }
}
