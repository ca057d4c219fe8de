/*
 * Declares getter-only settings for arc and spline output, published to COM. It holds one enable
 * flag per plane for the 3-axis group and for the groups named Mxs and Wp, plus radius and height
 * limits, a planar tolerance and style and mode enumerations.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComVisible with a fixed Guid gives COM clients a stable interface identifier, so changing
    /// the Guid breaks clients built against the old one.
    /// </summary>
    [ComVisible(true), Guid("D48DFC7B-64DC-4053-A133-3A735D2462B2")]
    public interface IArcsSplinesRO
    {
        bool ArcsEnabled { get; }

        bool Enabled3AxisXY { get; }

        bool Enabled3AxisXZ { get; }

        bool Enabled3AxisYZ { get; }

        bool Enabled3plus2MxsXY { get; }

        bool Enabled3plus2MxsXZ { get; }

        bool Enabled3plus2MxsYZ { get; }

        bool Enabled3plus2WpXY { get; }

        bool Enabled3plus2WpXZ { get; }

        bool Enabled3plus2WpYZ { get; }

        bool InternalLinearisation { get; }

        double MaxRadius { get; }

        double MinHeight { get; }

        double MinRadius { get; }

        bool QuadrantSplit { get; }

        eAngleStyles ArcAngleStyle { get; }

        eSplineMode SplineMode { get; }

        bool ArbitraryPlaneArcsSupported { get; }

        double ArcPlanarTolerance { get; }

        bool FullCircleSupport { get; }

        bool HelicalSupport { get; }
    }
}
