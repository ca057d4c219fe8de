using System;

using System.Runtime.InteropServices;


using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Exposed to COM with a fixed Guid. Changing it breaks existing COM clients.
    /// </summary>
    [ComVisible(true)]
    [Guid("4BAB8B12-DDC4-4D07-ACB5-4F22E3A5D098")]
    public interface IParameterAxisRO: IParameterRO, INamedRO, IIdentifiedRO
    {
        /// <summary>
        /// Typed as object, so callers must cast to the concrete axis type.
        /// </summary>
        object Axis{ get; }

        /// <summary>
        /// Provides information whether this axis is rotary axis
        /// </summary>
        bool IsRotary{ get; }

        /// <summary>
        /// Provides info about whether axis is workplane axis or not
        /// </summary>
        bool IsWorkplaneAxis{ get; }
    }
}
