namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Multi-axis motion settings: Euler convention and angle style, axis reset, linearisation mode
    /// and tolerance, workplane definition and source, and a limit on machine angle change.
    /// </summary>
    [ComVisible(true), Guid("81ABCF83-49D0-4531-83F3-55104215C6A0")]
    public interface IMultiaxisRO
    {
        eEulerConventions EulerConvention { get; }

        eAngleStyles EulerAngleStyle { get; }

        bool UseConstantSurfaceSpeed { get; }

        eResetAxes ResetAxes { get; }

        eLinearisation Linearisation { get; }

        /// <summary>
        /// Tolerance is paired with the UseSpecificTolerance flag declared next to it.
        /// </summary>
        double Tolerance { get; }

        bool UseSpecificTolerance { get; }

        eWorkplaneDefinition WorkplaneDefinition { get; }

        eWorkplaneSource WorkplaneSource { get; }

        bool IgnoreToolpathWorkplaneShift { get; }

        /// <summary>
        /// LineariseFirstMove and LineariseJoinUpMoves are flags separate from the Linearisation
        /// mode above.
        /// </summary>
        bool LineariseFirstMove { get; }

        bool LineariseJoinUpMoves { get; }

        double MaximumMachinesAngleChange { get; }

        eRotationResponseBehaviour RotationResponseBehaviour { get; }

        bool WorkplaneEulerAnglesBasedOnItv { get; }

        bool AdjustmentMoveForAxialReset { get; }

        bool UseRotaryAxesForPositioning { get; }
    }
}
