using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Defines the ArcsSplines parameters
    /// </summary>
    public class domArcsSplines : domElement<domOptfile, IOptfileVisitor>
    {
        #region Constructors

        /// <summary>
        /// Default constructor. Initializes a new instance of <see cref="domArcsSplines"/> class.
        /// </summary>
        public domArcsSplines()
        {
        }

        #endregion

        /// <summary>
        /// Overidden base class method.
        /// Accepts the <see cref="IOptfileVisitor"/> instance
        /// to access the instance of this class.
        /// </summary>
        /// <param name="a_visitor">Instance of <see cref="IOptfileVisitor"/>.
        /// </param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // It only visits this element. There are no child elements to walk.
            a_visitor.Visit(this);
        }

        /// <summary>
        /// Property: AngleMax - upper setting for maximum angle attribute for a spline
        /// </summary>
        [Comparable()]
        public double AngleMax
        {
            // There is no range check, so AngleMin may be set above AngleMax. The same holds for
            // MinRadius and MaxRadius.
            get { return m_AngleMax; }
            set
            {
                // The value is stored and a notification is sent on every assignment, with no
                // comparison to the old value. All setters in this class follow this pattern.
                m_AngleMax = value;
                this.Notify(CreateNotification(eAction.AngleMax, value));
            }

        }
        /// <summary>
        /// Property: AngleMin - lower setting for maximum angle attribute for a spline
        /// </summary>
        [Comparable()]
        public double AngleMin
        {
            get { return m_AngleMin; }
            set
            {
                m_AngleMin = value;
                this.Notify(CreateNotification(eAction.AngleMin, value));
            }

        }
        /// <summary>
        /// Property: AngleZero - threshold setting for maximum angle attribute for a spline
        /// </summary>
        [Comparable()]
        public double AngleZero
        {
            get { return m_AngleZero; }
            set
            {
                m_AngleZero = value;
                this.Notify(CreateNotification(eAction.AngleZero, value));
            }

        }

        /// <summary>
        /// This property is set 'true' when at least one of the 'Enabled' properties is 'true'
        /// Otherwise - it is 'false'. This correcponds to the enabled state of the tab page in the GUI.
        /// </summary>
        [Comparable()]
        public Boolean ArcsEnabled
        {
            // This is derived on each read and has no setter or notification of its own. Observers
            // must react to the nine per-plane notifications instead. Example: only
            // Enabled3plus2WpYZ set to true still gives true.
            get { return (m_Enabled3AxisXY || m_Enabled3AxisXZ || m_Enabled3AxisYZ ||
                          m_Enabled3plus2MxsXY || m_Enabled3plus2MxsXZ || m_Enabled3plus2MxsYZ || 
                          m_Enabled3plus2WpXY || m_Enabled3plus2WpXZ || m_Enabled3plus2WpYZ); }
        }

        /// <summary>
        /// Property: Enabled3AxisXY - when 'true' then arcs and splines output is produced on the XY plane
        /// </summary>
        [Comparable()]
        public Boolean Enabled3AxisXY
        {
            get { return m_Enabled3AxisXY; }
            set
            {
                // Each plane flag is independent. Turning one on does not clear the others.
                m_Enabled3AxisXY = value;
                this.Notify(CreateNotification(eAction.Enabled3AxisXY, value));
            }

        }
        /// <summary>
        /// Property: Enabled3AxisXZ - when 'true' then arcs and splines output is produced on the XZ plane
        /// </summary>
        [Comparable()]
        public Boolean Enabled3AxisXZ
        {
            get { return m_Enabled3AxisXZ; }
            set
            {
                m_Enabled3AxisXZ = value;
                this.Notify(CreateNotification(eAction.Enabled3AxisXZ, value));
            }

        }
        /// <summary>
        /// Property: Enabled3AxisYZ - when 'true' then arcs and splines output is produced on the YZ plane
        /// </summary>
        [Comparable()]
        public Boolean Enabled3AxisYZ
        {
            get { return m_Enabled3AxisYZ; }
            set
            {
                m_Enabled3AxisYZ = value;
                this.Notify(CreateNotification(eAction.Enabled3AxisYZ, value));
            }

        }

        /// <summary>
        /// Property: Enabled3plus2MxsXY - when 'true' then arcs and splines output is produced on the XY plane
        /// </summary>
        [Comparable()]
        public Boolean Enabled3plus2MxsXY
        {
            get { return m_Enabled3plus2MxsXY; }
            set
            {
                m_Enabled3plus2MxsXY = value;
                this.Notify(CreateNotification(eAction.Enabled3plus2MxsXY, value));
            }

        }
        /// <summary>
        /// Property: Enabled3plus2MxsXZ - when 'true' then arcs and splines output is produced on the XZ plane
        /// </summary>
        [Comparable()]
        public Boolean Enabled3plus2MxsXZ
        {
            get { return m_Enabled3plus2MxsXZ; }
            set
            {
                m_Enabled3plus2MxsXZ = value;
                this.Notify(CreateNotification(eAction.Enabled3plus2MxsXZ, value));
            }

        }
        /// <summary>
        /// Property: Enabled3plus2MxsYZ - when 'true' then arcs and splines output is produced on the YZ plane
        /// </summary>
        [Comparable()]
        public Boolean Enabled3plus2MxsYZ
        {
            get { return m_Enabled3plus2MxsYZ; }
            set
            {
                m_Enabled3plus2MxsYZ = value;
                this.Notify(CreateNotification(eAction.Enabled3plus2MxsYZ, value));
            }

        }

        /// <summary>
        /// Property: Enabled3plus2WpXY - when 'true' then arcs and splines output is produced on the XY plane
        /// </summary>
        [Comparable()]
        public Boolean Enabled3plus2WpXY
        {
            get { return m_Enabled3plus2WpXY; }
            set
            {
                m_Enabled3plus2WpXY = value;
                this.Notify(CreateNotification(eAction.Enabled3plus2WpXY, value));
            }

        }
        /// <summary>
        /// Property: Enabled3plus2WpXZ - when 'true' then arcs and splines output is produced on the XZ plane
        /// </summary>
        [Comparable()]
        public Boolean Enabled3plus2WpXZ
        {
            get { return m_Enabled3plus2WpXZ; }
            set
            {
                m_Enabled3plus2WpXZ = value;
                this.Notify(CreateNotification(eAction.Enabled3plus2WpXZ, value));
            }

        }
        /// <summary>
        /// Property: Enabled3plus2WpYZ - when 'true' then arcs and splines output is produced on the YZ plane
        /// </summary>
        [Comparable()]
        public Boolean Enabled3plus2WpYZ
        {
            get { return m_Enabled3plus2WpYZ; }
            set
            {
                m_Enabled3plus2WpYZ = value;
                this.Notify(CreateNotification(eAction.Enabled3plus2WpYZ, value));
            }

        }

        /// <summary>
        /// Property: MaxRadius - set the maximum radius of any arc calculated to be bigger than this will
        /// be output as a spline
        /// </summary>
        [Comparable()]
        public double MaxRadius
        {
            get { return m_MaxRadius; }
            set
            {
                m_MaxRadius = value;
                this.Notify(CreateNotification(eAction.MaxRadius, value));
            }

        }
        /// <summary>
        /// Property: MinHeight - set the minimum height for a section to be output as an arc of spline.
        /// Sections smaller than this will be output as straight lines
        /// </summary>
        [Comparable()]
        public double MinHeight
        {
            get { return m_MinHeight; }
            set
            {
                m_MinHeight = value;
                this.Notify(CreateNotification(eAction.MinHeight, value));
            }

        }
        /// <summary>
        /// Property: MinRadius - set the minimum radius, any section with a radius smaller than this will
        /// be output as a linear movement
        /// </summary>
        [Comparable()]
        public double MinRadius
        {
            get { return m_MinRadius; }
            set
            {
                m_MinRadius = value;
                this.Notify(CreateNotification(eAction.MinRadius, value));
            }

        }

        /// <summary>
        /// Property: InternalLinearisation - when 'true' circular sections will be output internally by the
        /// post-processor and not in the NC code
        /// </summary>
        [Comparable()]
        public Boolean InternalLinearisation
        {
            get { return m_InternalLinearisation; }
            set
            {
                m_InternalLinearisation = value;
                this.Notify(CreateNotification(eAction.InternalLinearisation, value));
            }

        }
        /// <summary>
        /// Property: QuadrantSplit - when 'true' circular sections get split into quadrants
        /// </summary>
        [Comparable()]
        public Boolean QuadrantSplit
        {
            get { return m_QuadrantSplit; }
            set
            {
                m_QuadrantSplit = value;
                this.Notify(CreateNotification(eAction.QuadrantSplit, value));
            }

        }
        /// <summary>
        /// Property: SplineMode - set the mode for outputting splines in NC code
        /// </summary>
        [Comparable()]
        public eSplineMode SplineMode
        {
            get { return m_SplineMode; }
            set
            {
                m_SplineMode = value;
                this.Notify(CreateNotification(eAction.SplineMode, value));
            }

        }
        /// <summary>
        /// Property: Tolerance - if 'UseToleranceFromCLDATA' is off use this value for arcs and splines
        /// </summary>
        [Comparable()]
        public double Tolerance
        {
            get { return m_Tolerance; }
            set
            {
                // The value is stored even while UseToleranceFromCLDATA is true.
                m_Tolerance = value;
                this.Notify(CreateNotification(eAction.Tolerance, value));
            }

        }
        /// <summary>
        /// Property: UseToleranceFromCLDATA - when 'true' the tolerance that has been included in
        /// the CLDATA file will be used
        /// </summary>
        [Comparable()]
        public Boolean UseToleranceFromCLDATA
        {
            get { return m_UseToleranceFromCLDATA; }
            set
            {
                m_UseToleranceFromCLDATA = value;
                this.Notify(CreateNotification(eAction.UseToleranceFromCLDATA, value));
            }

        }

        private double m_AngleMax;
        private double m_AngleMin;
        private double m_AngleZero;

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
        /// MaxRadius is the only field here with a non-zero default. The other numbers start at 0
        /// and the flags at false.
        /// </summary>
        private double m_MaxRadius = 10000;
        private double m_MinHeight;
        private double m_MinRadius;
        private bool m_InternalLinearisation;
        private bool m_QuadrantSplit;
        private eSplineMode m_SplineMode;
        private double m_Tolerance;
        private bool m_UseToleranceFromCLDATA;

        /// <summary>
        /// Creates a clone of this instance.
        /// </summary>
        /// <returns>A clone of this instance.
        /// </returns>
        public override object Clone()
        {
            var result = this.Clone<domArcsSplines>();
            return result;
        }

        /// <summary>
        /// Gets the enumerator that determines context for current dom element.
        /// Data that is inside this element cannot access other dom-elements context.
        /// They should be obtainable without context.
        /// </summary>
        public override eContext Context
        {
            get { return eContext.ArcsSplines; }
        }
    }
}
