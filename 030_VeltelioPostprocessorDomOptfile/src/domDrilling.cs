/*
 * Holds the drilling (canned cycle) settings of an options file: a few global switches plus a
 * table of drilling parameters keyed by id. The constructor indexes the parameters supplied by a
 * domParameterList and then sets the sign and origins of six fixed ids, so those ids must be
 * present. Each setter stores its value first and then raises a change notification tagged with
 * its own eAction. IDrillingRO gives a COM-visible, read-only view of the same values.
 */
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    #region domDrilling class

    public class domDrilling : domElement<domOptfile, IOptfileVisitor>, IDrillingRO
    {
        /// <summary>
        /// New objects start with Drilling3p2Axis vertical drilling and OnceAtStart setup position,
        /// with the multiaxis, helical and threading switches off.
        /// </summary>
        private eAxisMode m_verticalDrilling = eAxisMode.Drilling3p2Axis;
        private bool m_MultiaxisDrilling;
        private bool m_HelicalExpansion;
        private bool m_ThreadingExpansion;

        protected eDrillingSetupPosition m_drillingSetupPosition = eDrillingSetupPosition.OnceAtStart;

        /// <summary>
        /// Keyed by each parameter's Id and returned as-is by Parameters, so callers edit this same
        /// dictionary.
        /// </summary>
        private readonly Dictionary<string, domParameterDrilling> m_parameters;

        public domDrilling(domParameterList a_parameterList)
        {
            m_parameters = new Dictionary<string, domParameterDrilling>();
            foreach (var p in a_parameterList.Drillings)
            {
                // Add throws on a duplicate Id, so the list must hold unique ids.
                m_parameters.Add(p.Id, p);
            }

            {
                // The indexer throws KeyNotFoundException if any of CP, FD, BT, DI, DT or RT is
                // missing from the list; these assignments replace whatever sign and origins those
                // entries had.
                var p = m_parameters["CP"];
                p.Sign = eSignFactor.Positive;
                p.Origin = eOrigin.LastZ;
                p.OriginSelf = eOrigin.ClearPlane;
            }
            {
                var p = m_parameters["FD"];
                p.Sign = eSignFactor.Positive;
                p.Origin = eOrigin.LastZ;
                p.OriginSelf = eOrigin.HoleTop;
            }
            {
                var p = m_parameters["BT"];
                p.Sign = eSignFactor.Positive;
                p.Origin = eOrigin.LastZ;
                p.OriginSelf = eOrigin.HoleTop;
            }
            {
                // DI is the only one of the six whose origin and own origin are both Unavailable.
                var p = m_parameters["DI"];
                p.Sign = eSignFactor.Positive;
                p.Origin = eOrigin.Unavailable;
                p.OriginSelf = eOrigin.Unavailable;
            }
            {
                var p = m_parameters["DT"];
                p.Sign = eSignFactor.Positive;
                p.Origin = eOrigin.LastZ;
                p.OriginSelf = eOrigin.HoleBottom;
            }
            {
                var p = m_parameters["RT"];
                p.Sign = eSignFactor.Positive;
                p.Origin = eOrigin.LastZ;
                p.OriginSelf = eOrigin.LastZ;
            }
        }

        public override void Accept(IOptfileVisitor a_visitor)
        {
            // VisitDrillingEnd is called only when VisitDrillingStart returns true, and no child
            // elements are visited in between.
            if (a_visitor.VisitDrillingStart(this))
            {
                a_visitor.VisitDrillingEnd(this);
            }
        }

        #region IDrillingRO Members

        [Comparable]
        public eAxisMode VerticalDrilling
        {
            get
            {
                return m_verticalDrilling;
            }
            set
            {
                m_verticalDrilling = value;
                // The field is set before notifying so listeners read the new value; a
                // notification is raised even when the value does not change.
                Notify(CreateNotification(eAction.VerticalDrilling, value));
            }
        }

        /// <summary>
        /// Global multiaxis drilling setting
        /// </summary>
        [Comparable]
        public bool MultiaxisDrilling
        {
            get
            {
                return m_MultiaxisDrilling;
            }
            set
            {
                m_MultiaxisDrilling = value;
                Notify(CreateNotification(eAction.MultiaxisDrilling, value));
            }
        }

        [Comparable]
        public bool IsMultiaxisDrillingAvailable
        {
            get
            {
                // Reads Parent.Kinematics, so Parent must be set; only the FourAxisLathe machine
                // type makes this false.
                if (Parent.Kinematics.MtdType.Equals(Kinematics.eMtdType.FourAxisLathe))
                {
                    return false;
                }
                return true;
            }
        }

        [Comparable]
        public bool HelicalExpansion
        {
            get
            {
                return m_HelicalExpansion;
            }
            set
            {
                m_HelicalExpansion = value;
                Notify(CreateNotification(eAction.HelicalExpansion, value));
            }
        }

        [Comparable]
        public bool ThreadingExpansion
        {
            get
            {
                return m_ThreadingExpansion;
            }
            set
            {
                m_ThreadingExpansion = value;
                Notify(CreateNotification(eAction.ThreadingExpansion, value));
            }
        }

        [Comparable]
        public Dictionary<string, domParameterDrilling> Parameters
        {
            get
            {
                return m_parameters;
            }
        }

        #endregion

        public override object Clone()
        {
            return Clone<domDrilling>();
        }

        public override eContext Context
        {
            get { return eContext.CannedCycles; }
        }

        #region IDrillingRO Members

        [Comparable]
        public eDrillingSetupPosition SetupPosition
        {
            get
            {
                return m_drillingSetupPosition;
            }
            set
            {
                m_drillingSetupPosition = value;
                Notify(CreateNotification(eAction.DrillingSetupPosition, value));
            }
        }

        #endregion
    }

    /// <summary>
    /// Only getters are exposed, so COM clients can read these settings but not change them through
    /// this interface.
    /// </summary>
    [System.Runtime.InteropServices.Guid("D06CF713-0EFA-4B39-8FCC-0D83B5281CE1")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IDrillingRO
    {
        eAxisMode VerticalDrilling { get; }

        /// <summary>
        /// Global helical expansion setting
        /// </summary>
        bool HelicalExpansion { get; }

        /// <summary>
        /// Global multiaxis drilling setting
        /// </summary>
        bool MultiaxisDrilling { get; }

        /// <summary>
        /// It is false when a four-axis lathe is selected
        /// </summary>
        bool IsMultiaxisDrillingAvailable { get; }

        bool ThreadingExpansion { get; }

        eDrillingSetupPosition SetupPosition { get; }
    }
    #endregion
}
