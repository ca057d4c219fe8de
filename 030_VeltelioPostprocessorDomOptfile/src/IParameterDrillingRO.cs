/*
 * Read-only view of a drilling parameter with the same three extra members as IParameterCycleRO:
 * Origin, OriginSelf and Sign.
 */
using System;

using System.Runtime.InteropServices;


using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("14C9122B-295F-45C2-92A8-9E27B84A2683")]
    public interface IParameterDrillingRO: IParameterRO, INamedRO, IIdentifiedRO
    {

        eOrigin Origin { get; }
        

        eOrigin OriginSelf { get; }
        

        eSignFactor Sign{ get; }
    }
}
