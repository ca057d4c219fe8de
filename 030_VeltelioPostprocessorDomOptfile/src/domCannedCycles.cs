/*
 * Holds the canned drilling cycle settings of an optfile as one DOM element. The constructor
 * indexes the drilling parameters of a given parameter list by Id and sets sign and origin
 * defaults on six of them; the resulting dictionary and a collection of per-cycle support flags
 * are then exposed to callers. Setters store the value and notify through the base class on every
 * assignment. Accept passes a visitor first to this element and then to the supported-cycles
 * collection, gated by the visitor's start call.
 */
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domCannedCycles : domElement<domOptfile, IOptfileVisitor>, ICannedCyclesRO
    {
        #region Constructor, save / restore methods

        /// <summary>
        /// Requires a non-null parameter list whose drilling Ids are unique and include CP, FD, BT,
        /// DI, DT and RT; a missing list or Id makes the constructor throw.
        /// </summary>
        public domCannedCycles(domParameterList a_parameterList)
        {
            // The collection receives this element as its owner at construction time.
            m_supportedCycles = new domSupportedCyclesCollection(this);
            m_parameters = new Dictionary<string, domParameterDrilling>();
            foreach (domParameterDrilling param in a_parameterList.Drillings)
            {
                // Dictionary.Add throws ArgumentException on a duplicate Id, so two drillings
                // sharing an Id stop construction.
                m_parameters.Add(param.Id, param);
            }

            //Initializing default values
            domParameterDrilling cp = m_parameters["CP"];
            // Each of the six lookups uses the indexer, which throws KeyNotFoundException when
            // that Id was not in the list. All six start with a positive sign; only Origin and
            // OriginSelf differ per parameter.
            cp.Sign = eSignFactor.Positive;
            cp.Origin = eOrigin.LastZ;
            cp.OriginSelf = eOrigin.ClearPlane;

            domParameterDrilling fd = m_parameters["FD"];
            fd.Sign = eSignFactor.Positive;
            fd.Origin = eOrigin.LastZ;
            fd.OriginSelf = eOrigin.HoleTop;

            domParameterDrilling bt = m_parameters["BT"];
            bt.Sign = eSignFactor.Positive;
            bt.Origin = eOrigin.LastZ;
            bt.OriginSelf = eOrigin.HoleTop;

            domParameterDrilling di = m_parameters["DI"];
            di.Sign = eSignFactor.Positive;
            // DI is the only one of the six with neither origin available.
            di.Origin = eOrigin.Unavailable;
            di.OriginSelf = eOrigin.Unavailable;

            domParameterDrilling dt = m_parameters["DT"];
            dt.Sign = eSignFactor.Positive;
            dt.Origin = eOrigin.LastZ;
            dt.OriginSelf = eOrigin.HoleBottom;

            domParameterDrilling rt = m_parameters["RT"];
            rt.Sign = eSignFactor.Positive;
            rt.Origin = eOrigin.LastZ;
            // RT measures from the last Z for both origins.
            rt.OriginSelf = eOrigin.LastZ;
        }

        #endregion

        #region Fields

        private domSupportedCyclesCollection m_supportedCycles;

        private bool m_MultiaxisDrilling;
        /// <summary>
        /// Filled once in the constructor; the reference cannot be replaced afterwards, but its
        /// contents stay mutable through Parameters.
        /// </summary>
        private readonly Dictionary<string, domParameterDrilling> m_parameters;

        #endregion

        #region ICannedCyclesRO Members

        [Comparable]
        public domSupportedCyclesCollection Supported
        {
            get { return m_supportedCycles; }
        }

        ISupportedCyclesCollectionRO ICannedCyclesRO.Supported
        {
            get { return m_supportedCycles; }
        }

        /// <summary>
        /// Sets all 35 listed cycle types to the same value in one call; a cycle type not named
        /// here keeps its current setting.
        /// </summary>
        public void EnableAll(bool a_bValue)
        {
            Supported[eCycleType.BORE_3] = a_bValue;
            Supported[eCycleType.BORE_4] = a_bValue;
            Supported[eCycleType.BORE_5] = a_bValue;
            Supported[eCycleType.BREAK_CHIP] = a_bValue;
            Supported[eCycleType.COUNTER_BORE] = a_bValue;
            Supported[eCycleType.CYCLE_1] = a_bValue;
            Supported[eCycleType.CYCLE_2] = a_bValue;
            Supported[eCycleType.CYCLE_3] = a_bValue;
            Supported[eCycleType.CYCLE_4] = a_bValue;
            Supported[eCycleType.CYCLE_5] = a_bValue;
            Supported[eCycleType.DEEP_DRILL] = a_bValue;
            Supported[eCycleType.DEEP_DRILL_2] = a_bValue;
            Supported[eCycleType.EXTERNAL_THREAD_MILL_LEFT_CLIMB] = a_bValue;
            Supported[eCycleType.EXTERNAL_THREAD_MILL_LEFT_CONVENTIONAL] = a_bValue;
            Supported[eCycleType.EXTERNAL_THREAD_MILL_RIGHT_CLIMB] = a_bValue;
            Supported[eCycleType.EXTERNAL_THREAD_MILL_RIGHT_CONVENTIONAL] = a_bValue;
            Supported[eCycleType.FINE_BORING] = a_bValue;
            Supported[eCycleType.HELICAL] = a_bValue;
            Supported[eCycleType.HELICAL_CLOCKWISE] = a_bValue;
            Supported[eCycleType.PROFILE] = a_bValue;
            Supported[eCycleType.PROFILE_CW] = a_bValue;
            Supported[eCycleType.REAM] = a_bValue;
            Supported[eCycleType.REVERSE_HELICAL] = a_bValue;
            Supported[eCycleType.REVERSE_HELICAL_CW] = a_bValue;
            Supported[eCycleType.RIGID_TAPPING] = a_bValue;
            Supported[eCycleType.RIGID_TAPPING_CCW] = a_bValue;
            Supported[eCycleType.SINGLE_PECKING] = a_bValue;
            Supported[eCycleType.TAPPING] = a_bValue;
            Supported[eCycleType.TAPPING_CCW] = a_bValue;
            Supported[eCycleType.THREAD_MILL_LEFT_CLIMB] = a_bValue;
            Supported[eCycleType.THREAD_MILL_RIGHT_CONVENTIONAL] = a_bValue;
            Supported[eCycleType.THREAD_MILL_RIGHT_CLIMB] = a_bValue;
            Supported[eCycleType.THREAD_MILL_LEFT_CONVENTIONAL] = a_bValue;
            Supported[eCycleType.TURNING_FACE_STOCK_REMOVAL_CYCLE] = a_bValue;
            Supported[eCycleType.TURNING_SIDE_STOCK_REMOVAL_CYCLE] = a_bValue;
        }

        #endregion

        #region domElement overrides

        /// <summary>
        ///     Implementation of Visitor pattern.
        /// </summary>
        /// <param name="a_visitor">Visitor object to accept.</param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // The start call decides whether the supported cycles are visited at all; when it
            // returns false, neither the children nor VisitCannedCyclesEnd are reached.
            if (a_visitor.VisitCannedCyclesStart(this))
            {
                Supported.Accept(a_visitor);
                a_visitor.VisitCannedCyclesEnd(this);
            }
        }

        #endregion

        #region Other properties and methods

        #region Properties

        #region Spindle's movement

        /// <summary>
        /// Protected and defaulting to OnceAtStart, so a subclass may read or change it without
        /// going through the notifying setter.
        /// </summary>
        protected eDrillingSetupPosition m_drillingSetupPosition = eDrillingSetupPosition.OnceAtStart;

        [Comparable]
        public eDrillingSetupPosition SetupPosition
        {
            get { return m_drillingSetupPosition; }
            set
            {
                // No equality guard here or in the setters below, so every assignment notifies
                // even if the value is unchanged.
                m_drillingSetupPosition = value;
                Notify(CreateNotification(eAction.DrillingSetupPosition, value));
            }
        }

        #endregion

        [Comparable]
        public eAxisMode VerticalDrilling
        {
            get { return m_verticalDrilling; }
            set
            {
                m_verticalDrilling = value;
                Notify(CreateNotification(eAction.VerticalDrilling, value));
            }
        }

        [Comparable]
        public eAxisMode PolarDrillingMode
        {
            get { return m_ePolarDrillingMode; }
            set
            {
                m_ePolarDrillingMode = value;
                Notify(CreateNotification(eAction.PolarDrillingMode, value));
            }
        }

        [Comparable]
        public bool MultiaxisDrilling
        {
            get { return m_MultiaxisDrilling; }
            set
            {
                m_MultiaxisDrilling = value;
                Notify(CreateNotification(eAction.MultiaxisDrilling, value));
            }
        }

        [Comparable]
        public bool IsMultiaxisDrillingAvailable
        {
            // False only when the parent's kinematics reports a DualSpindle machine type; it reads
            // Parent each time, so the element must already be attached to an optfile.
            get { return !Parent.Kinematics.MtdType.Equals(Kinematics.eMtdType.DualSpindle); }
        }

        [Comparable]
        public Dictionary<string, domParameterDrilling> Parameters
        {
            // Returns the live dictionary, not a copy, so callers that add or change entries
            // change this element's state without any notification.
            get { return m_parameters; }
        }

        #endregion

        /// <summary>
        /// Both axis modes default to Drilling3p2Axis until their setters run.
        /// </summary>
        private eAxisMode m_verticalDrilling = eAxisMode.Drilling3p2Axis;
        private eAxisMode m_ePolarDrillingMode = eAxisMode.Drilling3p2Axis;

        #endregion

        #region domAbstractElement overrides

        /// <summary>
        ///     Makes a copy of this object.
        /// </summary>
        /// <returns>Copy of original object.</returns>
        public override object Clone()
        {
            // Copy made by the generic base Clone, typed as domCannedCycles.
            return Clone<domCannedCycles>();
        }

        #endregion

        #region IDomContext Members

        /// <summary>
        ///     DOM region to which DOM element belongs to
        /// </summary>
        public override eContext Context
        {
            // Fixed context tag for the canned cycles region.
            get { return eContext.CannedCycles; }
        }

        #endregion
    }
}
