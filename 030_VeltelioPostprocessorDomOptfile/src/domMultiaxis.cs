/*
 * Keeps an option file's multiaxis settings as one DOM element. Each property reads or writes its
 * own private field, and each setter sends a notification keyed by the matching eAction member.
 * Visitors reach the element through Accept, which passes it to VisitMultiaxis. Clone copies it
 * through the generic base helper, and Context always reports the multiaxis context. The settings
 * share no state with one another, so they can be assigned in any order.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Holds the multiaxis settings of an option file. Every setter reports its own typed
    /// notification.
    /// </summary>
    public class domMultiaxis : domElement<domOptfile, IOptfileVisitor>, IMultiaxisRO
    {
        /// <summary>
        /// Each field backs exactly one property. Enum fields that are never assigned hold the
        /// member whose value is 0, and bool fields start false.
        /// </summary>
        private eEulerConventions m_EulerConvention;
        private eAngleStyles m_EulerAngleStyle;
        private bool m_UseConstantSurfaceSpeed;
        private eResetAxes m_ResetAxes;
        private eLinearisation m_Linearisation;
        /// <summary>
        /// Default used until a value is assigned.
        /// </summary>
        private double m_Tolerance = 0.001;
        /// <summary>
        /// This starts false and has no link to m_Tolerance in this class, so assigning Tolerance
        /// does not turn it on.
        /// </summary>
        private bool m_UseSpecificTolerance;
        private eWorkplaneDefinition m_WorkplaneDefinition;
        private eWorkplaneSource m_WorkplaneSource;
        private bool m_IgnoreToolpathWorkplaneShift;
        private bool m_LineariseFirstMove;
        private bool m_LineariseJoinUpMoves;
        /// <summary>
        /// Default used until a value is assigned.
        /// </summary>
        private double m_MaximumMachinesAngleChange = 360;
        /// <summary>
        /// Like the other enum fields, this holds the member with value 0 until
        /// RotationResponseBehaviour is assigned.
        /// </summary>
        private eRotationResponseBehaviour m_RotationResponseBehaviour;
        private bool m_WorkplaneEulerAnglesBasedOnItv;
        private bool m_AdjustmentMoveForAxialReset;
        private bool m_UseRotaryAxesForPositioning;
        /// <summary>
        /// This is separate from m_EulerAngleStyle even though both have the type eAngleStyles.
        /// </summary>
        private eAngleStyles m_MachineAngleStyle;

        #region Overrides of domElement

        /// <summary>
        ///     Implementation of Visitor pattern.
        /// </summary>
        /// <param name="a_visitor">Visitor object to accept.</param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // The visitor gets this instance itself, so it can read every property through the
            // element.
            a_visitor.VisitMultiaxis(this);
        }

        public override object Clone()
        {
            // The base helper is given the concrete type, so the copy it returns is a
            // domMultiaxis.
            return Clone<domMultiaxis>();
        }

        public override eContext Context
        {
            // This is a constant that does not depend on any setting, so every instance reports
            // the same context.
            get { return eContext.Multiaxis; }
        }

        #endregion

        #region IMultiaxisRO Members

        /// <summary>
        /// Every public setting in this class, including MachineAngleStyle below, carries
        /// [Comparable].
        /// </summary>
        [Comparable]
        public eEulerConventions EulerConvention
        {
            get { return m_EulerConvention; }
            set
            {
                // The field is stored before Notify runs, so a listener that reads the property
                // during the notification already sees the new value. No equality check is made,
                // so assigning the current value still sends a notification.
                m_EulerConvention = value;
                Notify(CreateNotification(eAction.EulerConvention, value));
            }
        }

        [Comparable]
        public eAngleStyles EulerAngleStyle
        {
            get { return m_EulerAngleStyle; }
            set
            {
                // Assigning this leaves MachineAngleStyle unchanged, because the two properties
                // use separate fields.
                m_EulerAngleStyle = value;
                Notify(CreateNotification(eAction.EulerAngleStyle, value));
            }
        }

        [Comparable]
        public bool UseConstantSurfaceSpeed
        {
            get { return m_UseConstantSurfaceSpeed; }
            set
            {
                m_UseConstantSurfaceSpeed = value;
                Notify(CreateNotification(eAction.UseConstantSurfaceSpeed, value));
            }
        }

        [Comparable]
        public eResetAxes ResetAxes
        {
            get { return m_ResetAxes; }
            set
            {
                m_ResetAxes = value;
                Notify(CreateNotification(eAction.ResetAxes, value));
            }
        }

        [Comparable]
        public eLinearisation Linearisation
        {
            get { return m_Linearisation; }
            set
            {
                m_Linearisation = value;
                Notify(CreateNotification(eAction.Linearisation, value));
            }
        }

        [Comparable]
        public double Tolerance
        {
            // This returns 0.001 until the first assignment. The setter stores any double,
            // including zero or a negative value, and sends a notification.
            get { return m_Tolerance; }
            set
            {
                m_Tolerance = value;
                Notify(CreateNotification(eAction.Tolerance, value));
            }
        }

        [Comparable]
        public bool UseSpecificTolerance
        {
            get { return m_UseSpecificTolerance; }
            set
            {
                // Setting this does not change Tolerance, and setting Tolerance does not change
                // this flag.
                m_UseSpecificTolerance = value;
                Notify(CreateNotification(eAction.UseSpecificTolerance, value));
            }
        }

        [Comparable]
        public eWorkplaneDefinition WorkplaneDefinition
        {
            get { return m_WorkplaneDefinition; }
            set
            {
                m_WorkplaneDefinition = value;
                Notify(CreateNotification(eAction.WorkplaneDefinition, value));
            }
        }

        [Comparable]
        public eWorkplaneSource WorkplaneSource
        {
            get { return m_WorkplaneSource; }
            set
            {
                m_WorkplaneSource = value;
                Notify(CreateNotification(eAction.WorkplaneSource, value));
            }
        }

        [Comparable]
        public bool IgnoreToolpathWorkplaneShift
        {
            get { return m_IgnoreToolpathWorkplaneShift; }
            set
            {
                m_IgnoreToolpathWorkplaneShift = value;
                Notify(CreateNotification(eAction.IgnoreToolpathWorkplaneShift, value));
            }
        }

        [Comparable]
        public bool LineariseFirstMove
        {
            get { return m_LineariseFirstMove; }
            set
            {
                m_LineariseFirstMove = value;
                Notify(CreateNotification(eAction.LineariseFirstMove, value));
            }
        }

        [Comparable]
        public bool LineariseJoinUpMoves
        {
            get { return m_LineariseJoinUpMoves; }
            set
            {
                m_LineariseJoinUpMoves = value;
                Notify(CreateNotification(eAction.LineariseJoinUpMoves, value));
            }
        }

        [Comparable]
        public double MaximumMachinesAngleChange
        {
            // This returns 360 until it is assigned. The setter applies no range check, so a value
            // such as 720 is stored and notified unchanged.
            get { return m_MaximumMachinesAngleChange; }
            set
            {
                m_MaximumMachinesAngleChange = value;
                Notify(CreateNotification(eAction.MaximumMachinesAngleChange, value));
            }
        }

        [Comparable]
        public eRotationResponseBehaviour RotationResponseBehaviour
        {
            get { return m_RotationResponseBehaviour; }
            set
            {
                // Here, as in every setter, the eAction member has the same name as the property,
                // so a listener can tell which setting changed from the action alone.
                m_RotationResponseBehaviour = value;
                Notify(CreateNotification(eAction.RotationResponseBehaviour, value));
            }
        }

        [Comparable]
        public bool WorkplaneEulerAnglesBasedOnItv
        {
            get { return m_WorkplaneEulerAnglesBasedOnItv; }
            set
            {
                m_WorkplaneEulerAnglesBasedOnItv = value;
                Notify(CreateNotification(eAction.WorkplaneEulerAnglesBasedOnItv, value));
            }
        }

        [Comparable]
        public bool AdjustmentMoveForAxialReset
        {
            get { return m_AdjustmentMoveForAxialReset; }
            set
            {
                m_AdjustmentMoveForAxialReset = value;
                Notify(CreateNotification(eAction.AdjustmentMoveForAxialReset, value));
            }
        }

        [Comparable]
        public bool UseRotaryAxesForPositioning
        {
            get { return m_UseRotaryAxesForPositioning; }
            set
            {
                m_UseRotaryAxesForPositioning = value;
                Notify(CreateNotification(eAction.UseRotaryAxesForPositioning, value));
            }
        }

        #endregion

        /// <summary>
        /// Angle style of the machine's rotary axes.
        /// </summary>
        [Comparable]
        public eAngleStyles MachineAngleStyle
        {
            // This property is outside the IMultiaxisRO region, but it follows the same pattern as
            // the others: it stores the value and then sends a notification with
            // eAction.MachineAngleStyle.
            get { return m_MachineAngleStyle; }
            set
            {
                m_MachineAngleStyle = value;
                Notify(CreateNotification(eAction.MachineAngleStyle, value));
            }
        }
    }
}
