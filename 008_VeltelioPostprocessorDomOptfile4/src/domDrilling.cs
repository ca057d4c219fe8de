using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Defines drilling parameters.
    /// </summary>
    public class domDrilling : domElement<domOptfile, IOptfileVisitor>
    {
        #region Constructors

        /// <summary>
        /// Default constructor. Initializes a new instance of <see cref="domDrilling"/> class.
        /// </summary>
        /// <param name="a_parameterList">List of parameters related to drillings.
        /// </param>
        public domDrilling(domParameterList a_parameterList)
        {
            // Parameters are keyed by Id. A duplicate Id in a_parameterList makes Add throw
            // ArgumentException.
            m_parameters = new Dictionary<string, domParameterDrilling>();

            // a_parameterList must not be null.
            foreach (var parameter in a_parameterList.Drillings)
            {
                m_parameters.Add(parameter.Id, parameter);
            }

            // set the default values
            // For CP the Origin is set to LastZ and not HoleTop
            m_parameters["CP"].Sign = eSignFactor.Positive;
            // The list must contain the Ids CP, FD, BT, DI, DT and RT, or the indexer throws
            // KeyNotFoundException. The defaults below overwrite whatever sign and origin the list
            // carried.
            m_parameters["CP"].Origin = eOrigin.LastZ;
            m_parameters["CP"].OriginSelf = eOrigin.ClearPlane;

            m_parameters["FD"].Sign = eSignFactor.Positive;
            m_parameters["FD"].Origin = eOrigin.LastZ;
            m_parameters["FD"].OriginSelf = eOrigin.None;

            m_parameters["BT"].Sign = eSignFactor.Positive;
            m_parameters["BT"].Origin = eOrigin.LastZ;
            m_parameters["BT"].OriginSelf = eOrigin.HoleTop;

            // For DI origin is not applicable since there
            // is no sense in having dependency between drillings when it diameter is concerned. Will
            // use what's set from CLDATA.
            m_parameters["DI"].Sign = eSignFactor.Positive;
            // DI is the only parameter whose origins are both Unavailable.
            m_parameters["DI"].Origin = eOrigin.Unavailable;
            m_parameters["DI"].OriginSelf = eOrigin.Unavailable;

            m_parameters["DT"].Sign = eSignFactor.Positive;
            m_parameters["DT"].Origin = eOrigin.LastZ;
            m_parameters["DT"].OriginSelf = eOrigin.HoleBottom;

            m_parameters["RT"].Sign = eSignFactor.Positive;
            m_parameters["RT"].Origin = eOrigin.LastZ;
            m_parameters["RT"].OriginSelf = eOrigin.None;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Overidden base class method. Accepts the <see cref="IOptfileVisitor"/> instance
        /// to access the instance of this class.
        /// </summary>
        /// <param name="a_visitor">Target <see cref="IOptfileVisitor"/> object.
        /// </param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            // VisitEnd is called only when VisitStart returns true. There are no children visited
            // in between.
            if(a_visitor.VisitStart(this))
            {
                a_visitor.VisitEnd(this);
            }
        }

        #region Properties

        /// <summary>
        /// Gets/sets avoid ACC attribute. Present in XML, but seems to be unused.
        /// </summary>
        [Comparable()]
        public bool AvoidAcc
        {
            get { return m_AvoidAcc; }
            // Unlike the other setters, this one sends no notification.
            set { m_AvoidAcc = value; }
        }

        /// <summary>
        /// Gets/sets multiaxis drilling attribute.
        /// </summary>
        [Comparable()]
        public bool MultiaxisDrilling
        {
            get { return m_MultiaxisDrilling; }
            set
            {
                m_MultiaxisDrilling = value;
                Notify(CreateNotification(eAction.MultiaxisDrilling, value));
            }
        }

        /// <summary>
        /// Gets/sets helical expansion.
        /// </summary>
        [Comparable()]
        public bool HelicalExpansion
        {
            get { return m_HelicalExpansion; }
            set
            {
                m_HelicalExpansion = value;
                Notify(CreateNotification(eAction.HelicalExpansion, value));
            }
        }

        /// <summary>
        /// Gets/sets threading expansion attribute.
        /// </summary>
        [Comparable()]
        public bool ThreadingExpansion
        {
            get { return m_ThreadingExpansion; }
            set
            {
                m_ThreadingExpansion = value;
                Notify(CreateNotification(eAction.ThreadingExpansion, value));
            }
        }

        /// <summary>
        /// Gets dictionary with assocoated drilling parameters.
        /// </summary>
        [Comparable()]
        public Dictionary<string, domParameterDrilling> Parameters
        {
            // This returns the live dictionary, not a copy. Changes made to entries through it are
            // not notified by this class.
            get { return m_parameters; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Creates a clone of this instance.
        /// </summary>
        /// <returns>A clone of this instance.
        /// </returns>
        public override object Clone()
        {
            var result = this.Clone<domDrilling>();
            return result;
        }

        /// <summary>
        /// Gets the enumerator that determines context for current dom element.
        /// Data that is inside this element cannot access other dom-elements context.
        /// They should be obtainable without context.
        /// </summary>
        public override eContext Context
        {
            get { return eContext.CannedCycles; }
        }

        private bool m_AvoidAcc;
        private bool m_MultiaxisDrilling;
        private bool m_HelicalExpansion;
        private bool m_ThreadingExpansion;

        /// <summary>
        /// Dictionary of parameters.
        /// </summary>
        readonly private Dictionary<string, domParameterDrilling> m_parameters;
    }
}
