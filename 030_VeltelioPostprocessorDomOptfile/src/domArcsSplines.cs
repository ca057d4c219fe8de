/*
 * Holds the arc and spline output settings of an optfile as one DOM element, each change reported
 * through the base Notify mechanism. Its nine plane flags sit in three groups (3Axis, 3plus2Mxs,
 * 3plus2Wp), each covering XY, XZ and YZ, and the read-only ArcsEnabled folds them into a single
 * answer. Most boolean setters and SplineMode skip unchanged values and, after the specific
 * notification, raise a general Raw_ArcsSplines one. The numeric limits, ArcAngleStyle and a few
 * flags notify on every assignment and never raise Raw_ArcsSplines. A visitor reaches the element
 * through Accept, which makes one call and visits no children.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domArcsSplines : domElement<domOptfile, IOptfileVisitor>, IArcsSplinesRO
    {
        /// <summary>
        /// Nine plane flags, all false until set; ArcsEnabled reads each of them, so a new flag
        /// must be added there too to count.
        /// </summary>
        private bool m_Enabled3AxisXY;
        private bool m_Enabled3AxisXZ;
        private bool m_Enabled3AxisYZ;
        private bool m_Enabled3plus2MxsXY;
        private bool m_Enabled3plus2MxsXZ;
        private bool m_Enabled3plus2MxsYZ;
        private bool m_Enabled3plus2WpXY;
        private bool m_Enabled3plus2WpXZ;
        private bool m_Enabled3plus2WpYZ;
        /// <summary>
        /// MaxRadius starts at 10000 and ArcPlanarTolerance at 0.01; MinHeight and MinRadius start
        /// at zero.
        /// </summary>
        private double m_MaxRadius = 10000;
        private double m_MinHeight;
        private double m_MinRadius;
        private double m_dArcPlanarTolerance = 0.01;
        private bool m_InternalLinearisation;
        private bool m_QuadrantSplit;
        /// <summary>
        /// The two enum fields start at their enum's zero value until a setter runs.
        /// </summary>
        private eAngleStyles m_ArcAngleStyle;
        private eSplineMode m_SplineMode;
        private bool m_bArbitraryPlaneArcsSupported;
        private bool m_bFullCircleSupport;
        private bool m_helicalSupport;

        #region Overrides of domElement

        /// <summary>
        ///     Implementation of Visitor pattern.
        /// </summary>
        /// <param name="a_visitor">Visitor object to accept.</param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // Single call with no traversal, because this element owns no child elements.
            a_visitor.VisitArcsSplines(this);
        }

        #endregion

        #region IArcsSplinesRO Members

        [Comparable]
        public bool ArcsEnabled
        {
            get
            {
                // True as soon as any of the nine flags is set; with only Enabled3plus2WpYZ true
                // the chain yields true, and with all nine false it yields false. It has no setter
                // and sends no notification of its own, so observers learn of changes through the
                // individual flags.
                return Enabled3AxisXY || Enabled3AxisXZ || Enabled3AxisYZ || Enabled3plus2MxsXY
                       || Enabled3plus2MxsXZ || Enabled3plus2MxsYZ || Enabled3plus2WpXY || Enabled3plus2WpXZ
                       || Enabled3plus2WpYZ;
            }
        }

        [Comparable]
        public bool Enabled3AxisXY
        {
            get { return m_Enabled3AxisXY; }
            set
            {
                // An equal value returns at once, so setting a flag to its current value sends no
                // notification.
                if (m_Enabled3AxisXY == value) return;
                m_Enabled3AxisXY = value;
                // The specific notification carrying the new value goes out before the general
                // Raw_ArcsSplines one; the same order is kept in every guarded setter below.
                Notify(CreateNotification(eAction.Enabled3AxisXY, value));
                Notify(eAction.Raw_ArcsSplines);
            }
        }

        [Comparable]
        public bool Enabled3AxisXZ
        {
            get { return m_Enabled3AxisXZ; }
            set
            {
                if (m_Enabled3AxisXZ == value) return;
                m_Enabled3AxisXZ = value;
                Notify(CreateNotification(eAction.Enabled3AxisXZ, value));
                Notify(eAction.Raw_ArcsSplines);
            }
        }

        [Comparable]
        public bool Enabled3AxisYZ
        {
            get { return m_Enabled3AxisYZ; }
            set
            {
                if (m_Enabled3AxisYZ == value) return;
                m_Enabled3AxisYZ = value;
                Notify(CreateNotification(eAction.Enabled3AxisYZ, value));
                Notify(eAction.Raw_ArcsSplines);
            }
        }

        [Comparable]
        public bool Enabled3plus2MxsXY
        {
            get { return m_Enabled3plus2MxsXY; }
            set
            {
                if (m_Enabled3plus2MxsXY == value) return;
                m_Enabled3plus2MxsXY = value;
                Notify(CreateNotification(eAction.Enabled3plus2MxsXY, value));
                Notify(eAction.Raw_ArcsSplines);
            }
        }

        [Comparable]
        public bool Enabled3plus2MxsXZ
        {
            get { return m_Enabled3plus2MxsXZ; }
            set
            {
                if (m_Enabled3plus2MxsXZ == value) return;
                m_Enabled3plus2MxsXZ = value;
                Notify(CreateNotification(eAction.Enabled3plus2MxsXZ, value));
                Notify(eAction.Raw_ArcsSplines);
            }
        }

        [Comparable]
        public bool Enabled3plus2MxsYZ
        {
            get { return m_Enabled3plus2MxsYZ; }
            set
            {
                if (m_Enabled3plus2MxsYZ == value) return;
                m_Enabled3plus2MxsYZ = value;
                Notify(CreateNotification(eAction.Enabled3plus2MxsYZ, value));
                Notify(eAction.Raw_ArcsSplines);
            }
        }

        [Comparable]
        public bool Enabled3plus2WpXY
        {
            get { return m_Enabled3plus2WpXY; }
            set
            {
                if (m_Enabled3plus2WpXY == value) return;
                m_Enabled3plus2WpXY = value;
                Notify(CreateNotification(eAction.Enabled3plus2WpXY, value));
                Notify(eAction.Raw_ArcsSplines);
            }
        }

        [Comparable]
        public bool Enabled3plus2WpXZ
        {
            get { return m_Enabled3plus2WpXZ; }
            set
            {
                if (m_Enabled3plus2WpXZ == value) return;
                m_Enabled3plus2WpXZ = value;
                Notify(CreateNotification(eAction.Enabled3plus2WpXZ, value));
                Notify(eAction.Raw_ArcsSplines);
            }
        }

        [Comparable]
        public bool Enabled3plus2WpYZ
        {
            get { return m_Enabled3plus2WpYZ; }
            set
            {
                if (m_Enabled3plus2WpYZ == value) return;
                m_Enabled3plus2WpYZ = value;
                Notify(CreateNotification(eAction.Enabled3plus2WpYZ, value));
                Notify(eAction.Raw_ArcsSplines);
            }
        }

        [Comparable]
        public double MaxRadius
        {
            get { return m_MaxRadius; }
            // Unlike the plane flags, this setter has no equality guard and no Raw_ArcsSplines
            // notification, so every assignment notifies even when the value is unchanged. No
            // range check is made, so a MinRadius larger than MaxRadius is accepted.
            set
            {
                m_MaxRadius = value;
                Notify(CreateNotification(eAction.MaxRadius, value));
            }
        }

        [Comparable]
        public double MinHeight
        {
            get { return m_MinHeight; }
            set
            {
                m_MinHeight = value;
                Notify(CreateNotification(eAction.MinHeight, value));
            }
        }

        [Comparable]
        public double MinRadius
        {
            get { return m_MinRadius; }
            set
            {
                m_MinRadius = value;
                Notify(CreateNotification(eAction.MinRadius, value));
            }
        }

        [Comparable]
        public bool InternalLinearisation
        {
            get { return m_InternalLinearisation; }
            set
            {
                // Assigns and notifies on every set, including repeated equal values.
                m_InternalLinearisation = value;
                Notify(CreateNotification(eAction.InternalLinearisation, value));
            }
        }

        [Comparable]
        public bool QuadrantSplit
        {
            get { return m_QuadrantSplit; }
            set
            {
                m_QuadrantSplit = value;
                Notify(CreateNotification(eAction.QuadrantSplit, value));
            }
        }

        [Comparable]
        public eAngleStyles ArcAngleStyle
        {
            get { return m_ArcAngleStyle; }
            set
            {
                m_ArcAngleStyle = value;
                Notify(CreateNotification(eAction.ArcAngleStyle, value));
            }
        }

        [Comparable]
        public eSplineMode SplineMode
        {
            get { return m_SplineMode; }
            set
            {
                // Follows the guarded pattern: unchanged modes are ignored, and changes raise both
                // the SplineMode and Raw_ArcsSplines notifications.
                if (m_SplineMode == value) return;
                m_SplineMode = value;
                Notify(CreateNotification(eAction.SplineMode, value));
                Notify(eAction.Raw_ArcsSplines);
            }
        }

        /// <summary>
        /// Unlike the properties above, this one and the three after it carry no [Comparable]
        /// attribute.
        /// </summary>
        public bool ArbitraryPlaneArcsSupported
        {
            get { return m_bArbitraryPlaneArcsSupported; }
            set
            {
                // Guarded like the plane flags, so it notifies only on a real change and also
                // raises Raw_ArcsSplines.
                if (m_bArbitraryPlaneArcsSupported == value) return;
                m_bArbitraryPlaneArcsSupported = value;
                Notify(CreateNotification(eAction.ArbitraryPlaneArcsSupported, value));
                Notify(eAction.Raw_ArcsSplines);
            }
        }

        public bool FullCircleSupport
        {
            get { return m_bFullCircleSupport; }
            set
            {
                // No equality guard: every assignment notifies, and Raw_ArcsSplines is not raised.
                m_bFullCircleSupport = value;
                Notify(CreateNotification(eAction.FullCircleSupport, value));
            }
        }

        public double ArcPlanarTolerance
        {
            get { return m_dArcPlanarTolerance; }
            set
            {
                // Stored as given with no range check; each assignment notifies.
                m_dArcPlanarTolerance = value;
                Notify(CreateNotification(eAction.ArcPlanarTolerance, value));
            }
        }

        public bool HelicalSupport
        {
            get { return m_helicalSupport; }
            set
            {
                // Guarded, so only a real change notifies, followed by Raw_ArcsSplines.
                if (m_helicalSupport == value) return;
                m_helicalSupport = value;
                Notify(CreateNotification(eAction.HelicalSupport, value));
                Notify(eAction.Raw_ArcsSplines);
            }
        }

        #endregion

        #region IDomClonable Members

        /// <summary>
        ///     Makes a copy of this object.
        /// </summary>
        /// <returns>Copy of original object.</returns>
        public override object Clone()
        {
            // Delegates copying to the generic base Clone with this concrete type, so the copy
            // comes back as a domArcsSplines.
            return Clone<domArcsSplines>();
        }

        #endregion

        #region IDomContext Members

        /// <summary>
        ///     DOM region to which DOM element belongs to
        /// </summary>
        public override eContext Context
        {
            // Fixed context value that tags this element as part of the arcs and splines region.
            get { return eContext.ArcsSplines; }
        }

        #endregion
    }
}
