using System;

using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Adds rollover and angle style to an axis parameter.
    /// </summary>
    [ComVisible(true)]
    [Guid("12107A67-97E2-47F4-9385-157547B091BA")]
    public interface IParameterRotaryAxisRO: IParameterAxisRO, IParameterRO, INamedRO, IIdentifiedRO
    {
        /// <summary>
        /// Angle roll over property
        /// </summary>
        eAngleRollOver AngleRollOver { get; }

        /// <summary>
        /// Angle style property
        /// </summary>
        eAngleStyles AngleStyle { get; }
    }
}
