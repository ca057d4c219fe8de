/*
 * Presents a wrapped IArcsSplinesRO to COM clients through a COM-visible class that forwards each
 * arc and spline setting unchanged. No value is cached or converted. Every getter reads the
 * wrapped object at the moment of the call, so changes to the wrapped settings show up at once.
 */
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IArcsSplinesRO))]
    [GuidAttribute("B5D500B6-0FB6-4c43-9512-700C915A23D4")]
    public class domArcsSplinesComWrapper : IArcsSplinesRO
    {
        /// <summary>
        /// No null check is made, so a null argument leaves every getter to throw
        /// NullReferenceException.
        /// </summary>
        public domArcsSplinesComWrapper(IArcsSplinesRO a_arcsSplines)
        {
            m_arcsSplines = a_arcsSplines;
        }

        #region Attributes

        public bool ArcsEnabled
        {
            get { return m_arcsSplines.ArcsEnabled; }
        }

        /// <summary>
        /// The nine Enabled flags are separate per plane (XY, XZ, YZ) and per mode group. Each one
        /// forwards only its own wrapped flag, and none is derived from another.
        /// </summary>
        public bool Enabled3AxisXY
        {
            get { return m_arcsSplines.Enabled3AxisXY; }
        }

        public bool Enabled3AxisXZ
        {
            get { return m_arcsSplines.Enabled3AxisXZ; }
        }

        public bool Enabled3AxisYZ
        {
            get { return m_arcsSplines.Enabled3AxisYZ; }
        }

        public bool Enabled3plus2MxsXY
        {
            get { return m_arcsSplines.Enabled3plus2MxsXY; }
        }

        public bool Enabled3plus2MxsXZ
        {
            get { return m_arcsSplines.Enabled3plus2MxsXZ; }
        }

        public bool Enabled3plus2MxsYZ
        {
            get { return m_arcsSplines.Enabled3plus2MxsYZ; }
        }

        public bool Enabled3plus2WpXY
        {
            get { return m_arcsSplines.Enabled3plus2WpXY; }
        }

        public bool Enabled3plus2WpXZ
        {
            get { return m_arcsSplines.Enabled3plus2WpXZ; }
        }

        public bool Enabled3plus2WpYZ
        {
            get { return m_arcsSplines.Enabled3plus2WpYZ; }
        }

        public bool InternalLinearisation
        {
            get { return m_arcsSplines.InternalLinearisation; }
        }

        /// <summary>
        /// The radius and height limits pass through as raw doubles. No range check, and no
        /// ordering between MinRadius and MaxRadius, is enforced here.
        /// </summary>
        public double MaxRadius
        {
            get { return m_arcsSplines.MaxRadius; }
        }

        public double MinHeight
        {
            get { return m_arcsSplines.MinHeight; }
        }

        public double MinRadius
        {
            get { return m_arcsSplines.MinRadius; }
        }

        public bool QuadrantSplit
        {
            get { return m_arcsSplines.QuadrantSplit; }
        }

        /// <summary>
        /// Enum values pass straight through, so COM clients receive the same enum members the
        /// wrapped object reports.
        /// </summary>
        public eAngleStyles ArcAngleStyle
        {
            get { return m_arcsSplines.ArcAngleStyle; }
        }

        public eSplineMode SplineMode
        {
            get { return m_arcsSplines.SplineMode; }
        }

        public bool ArbitraryPlaneArcsSupported
        {
            get { return m_arcsSplines.ArbitraryPlaneArcsSupported; }
        }

        public bool FullCircleSupport
        {
            get { return m_arcsSplines.FullCircleSupport; }
        }

        public double ArcPlanarTolerance
        {
            get { return m_arcsSplines.ArcPlanarTolerance; }
        }

        public bool HelicalSupport
        {
            get { return m_arcsSplines.HelicalSupport; }
        }

        #endregion Attributes

        #region Fields

        private IArcsSplinesRO m_arcsSplines;

        #endregion Fields
    }
}
