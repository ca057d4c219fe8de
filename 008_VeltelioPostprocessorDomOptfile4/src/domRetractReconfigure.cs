using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48 { 
    /// <summary>
    /// Describes the main Retract and Reconfigure group called by verbs/events
    /// </summary>
    public class domRetractReconfigure : domElement<domOptfile, IOptfileVisitor> {
        /// <summary>
        /// Instigates action to take upon exceeding an angular limit
        /// </summary>
        private eAngularLimitAction m_AngularLimitAction;
        /// <summary>
        /// Whether to output the rotation required to move from one stored value to its inverse
        /// </summary>
        private bool m_MinRotation;
        /// <summary>
        /// Describes the plunge distance that prefixes or suffixes a cutter movement
        /// </summary>
        private double m_PlungeDistance;
        /// <summary>
        /// Whether to use a specific plunge feedrate, to be stored as Feedrate Specific
        /// </summary>
        private bool m_UseSpecificPlungeFeedrate;
        /// <summary>
        /// The feedrate to use as the plunge feedrate when override is turned on
        /// </summary>
        private double m_PlungeFeedrateSpecific;
        /// <summary>
        /// Reconfiguration mode, to set essentially on or off
        /// </summary>
        private eReconfigureMode m_ReconfigureMode;
        /// <summary>
        /// Whether to use the specific retract feedrate override
        /// </summary>
        private bool m_UseSpecificRetractFeedrate;
        /// <summary>
        /// The feedrate to use as the retract feedrate when override is turned on
        /// </summary>
        private double m_RetractFeedrateSpecific;
        /// <summary>
        /// A limit above which to launch the angular limit action
        /// </summary>
        private double m_RotationsLimit;
        /// <summary>
        /// Describes the withdrawal distance that suffixes/precedes a cutter movement
        /// </summary>
        private double m_WithdrawalDistance;
        /// <summary>
        /// Constructs new domRetractReconfigure with no parent.
        /// </summary>
        public domRetractReconfigure() {
        }
        /// <summary>
        /// Accepts an IOptfileVisitor and performs the appropriate virtual method.
        /// This implements the Element side of the Visitor pattern.
        /// </summary>
        /// <param name="a_visitor">IOptfileVisitor visitor to run over this element</param>
        public override void Accept(IOptfileVisitor a_visitor) {
            // Double dispatch calls the visitor's domRetractReconfigure overload.
            a_visitor.Visit(this);
        }
        /// <summary>
        /// AngularLimitAction
        /// </summary>
        [Comparable]
        public eAngularLimitAction AngularLimitAction
        {
            get { return m_AngularLimitAction; }
            set
            {
                m_AngularLimitAction = value;
                // The field is stored before listeners are notified, as with every setter in this
                // class.
                Notify(CreateNotification(eAction.AngularLimitAction, value));
            }
        }
        /// <summary>
        /// MinRotation
        /// </summary>
        [Comparable]
        public bool MinRotation
        {
            get { return m_MinRotation; }
            set
            {
                m_MinRotation = value;
                Notify(CreateNotification(eAction.MinRotation, value));
            }
        }
        /// <summary>
        /// PlungeDistance
        /// </summary>
        [Comparable]
        public double PlungeDistance
        {
            get { return m_PlungeDistance; }
            set
            {
                m_PlungeDistance = value;
                // Distances and feedrates have no initializers and start at zero; negative values
                // are not rejected.
                Notify(CreateNotification(eAction.PlungeDistance, value));
            }
        }
        /// <summary>
        /// UseSpecificPlungeFeedrate
        /// </summary>
        [Comparable]
        public bool UseSpecificPlungeFeedrate
        {
            get { return m_UseSpecificPlungeFeedrate; }
            set
            {
                m_UseSpecificPlungeFeedrate = value;
                Notify(CreateNotification(eAction.UseSpecificPlungeFeedrate, value));
            }
        }
        /// <summary>
        /// PlungeFeedrateSpecific
        /// </summary>
        [Comparable]
        public double PlungeFeedrateSpecific
        {
            get { return m_PlungeFeedrateSpecific; }
            set
            {
                m_PlungeFeedrateSpecific = value;
                // The plunge feedrate is stored whether or not UseSpecificPlungeFeedrate is set;
                // the flag and the value are independent.
                Notify(CreateNotification(eAction.PlungeFeedrateSpecific, value));
            }
        }
        /// <summary>
        /// ReconfigureMode
        /// </summary>
        [Comparable]
        public eReconfigureMode ReconfigureMode
        {
            get { return m_ReconfigureMode; }
            set
            {
                m_ReconfigureMode = value;
                Notify(CreateNotification(eAction.ReconfigureMode, value));
            }
        }
        /// <summary>
        /// UseSpecificRetractFeedrate
        /// </summary>
        [Comparable]
        public bool UseSpecificRetractFeedrate
        {
            get { return m_UseSpecificRetractFeedrate; }
            set
            {
                m_UseSpecificRetractFeedrate = value;
                Notify(CreateNotification(eAction.UseSpecificRetractFeedrate, value));
            }
        }
        /// <summary>
        /// RetractFeedrateSpecific
        /// </summary>
        [Comparable]
        public double RetractFeedrateSpecific
        {
            get { return m_RetractFeedrateSpecific; }
            set
            {
                m_RetractFeedrateSpecific = value;
                // The retract feedrate is kept even while UseSpecificRetractFeedrate is off, so
                // turning the flag back on restores it.
                Notify(CreateNotification(eAction.RetractFeedrateSpecific, value));
            }
        }
        /// <summary>
        /// RotationsLimit
        /// </summary>
        [Comparable]
        public double RotationsLimit
        {
            get { return m_RotationsLimit; }
            set
            {
                m_RotationsLimit = value;
                // Starts at zero; nothing here compares it with any rotation.
                Notify(CreateNotification(eAction.RotationsLimit, value));
            }
        }
        /// <summary>
        /// WithdrawalDistance
        /// </summary>
        [Comparable]
        public double WithdrawalDistance
        {
            get { return m_WithdrawalDistance; }
            set
            {
                m_WithdrawalDistance = value;
                Notify(CreateNotification(eAction.WithdrawalDistance, value));
            }
        }
        /// <summary>
        /// Implements deep copy of object member values.
        /// </summary>
        /// <returns></returns>
        public override object Clone() {
            domRetractReconfigure obj = Clone<domRetractReconfigure>();
            return obj;
        }
    
    /// <summary>
    /// Gets the Optfile context for the object. Typically this may be used to identify
    /// whether the object needs to form part of the Post or Optfile.
    /// </summary>
    public override eContext Context {
      get {
        // Places this element in the retract group of the option file.
        return eContext.RetractReconfigure;
      }
    }
  }
}
