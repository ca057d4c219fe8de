using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48 { 
    /// <summary>
    /// Multiaxis options as dom element.
    /// </summary>
    public class domMultiaxis : domElement<domOptfile, IOptfileVisitor>, IMultiaxis {
        /// <summary>
        /// Euler defintition
        /// </summary>
        private eEulerConventions m_EulerConvention;
        /// <summary>
        /// ITV rotations definition
        /// </summary>
        private eItvConventions m_ItvConvention;
        /// <summary>
        /// Whether linearisation output is turned on
        /// </summary>
        private bool m_Linearization;
        /// <summary>
        /// Tolerance in units for linearisation
        /// </summary>
        private double m_Tolerance = 0.001;
        /// <summary>
        /// Whether to use constant surface speed
        /// </summary>
        private bool m_UseConstantSurfaceSpeed;
        /// <summary>
        /// Whether to use a linearisation tolerance override
        /// </summary>
        private bool m_UseSpecificTolerance;
        /// <summary>
        /// Workplane definition IJK or ABC
        /// </summary>
        private eWorkplaneDefinition m_WorkplaneDefinition;
        /// <summary>
        /// Constructs new domMultiaxis with no parent.
        /// </summary>
        public domMultiaxis() {
        }
        /// <summary>
        /// Accepts an IOptfileVisitor and performs the appropriate virtual method.
        /// This implements the Element side of the Visitor pattern.
        /// </summary>
        /// <param name="a_visitor">IOptfileVisitor visitor to run over this element</param>
        public override void Accept(IOptfileVisitor a_visitor) {
            // Double dispatch calls the visitor's domMultiaxis overload.
            a_visitor.Visit(this);
        }
        /// <summary>
        /// EulerConvention
        /// </summary>
        [Comparable]
        public eEulerConventions EulerConvention
        {
            get { return m_EulerConvention; }
            set
            {
                m_EulerConvention = value;
                Notify(CreateNotification(eAction.EulerConvention, value));
            }
        }
        /// <summary>
        /// ItvConvention
        /// </summary>
        [Comparable]
        public eItvConventions ItvConvention
        {
            get { return m_ItvConvention; }
            set
            {
                // This setter raises a notification, like every other setter in this class, so
                // listeners are told when ItvConvention changes.
                m_ItvConvention = value;
                Notify(CreateNotification(eAction.UPDATE_COMMON_SET_ITVCONVENTION, value));
            }
        }
        /// <summary>
        /// Linearization
        /// </summary>
        [Comparable]
        public bool Linearization
        {
            get { return m_Linearization; }
            set
            {
                m_Linearization = value;
                Notify(CreateNotification(eAction.UPDATE_COMMON_SET_LINEARIZATION, value));
            }
        }
        /// <summary>
        /// Tolerance
        /// </summary>
        [Comparable]
        public double Tolerance
        {
            get { return m_Tolerance; }
            set
            {
                m_Tolerance = value;
                // The tolerance defaults to 0.001 and applies only when UseSpecificTolerance is
                // set; non-positive values are not rejected.
                Notify(CreateNotification(eAction.Tolerance, value));
            }
        }
        /// <summary>
        /// UseConstantSurfaceSpeed
        /// </summary>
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
        /// <summary>
        /// UseSpecificTolerance
        /// </summary>
        [Comparable]
        public bool UseSpecificTolerance
        {
            get { return m_UseSpecificTolerance; }
            set
            {
                m_UseSpecificTolerance = value;
                Notify(CreateNotification(eAction.UseSpecificTolerance, value));
            }
        }
        /// <summary>
        /// WorkplaneDefinition
        /// </summary>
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
        /// <summary>
        /// Implements deep copy of object member values.
        /// </summary>
        /// <returns></returns>
        public override object Clone() {
            // The copy is made through the generic Clone so that all member values are duplicated
            // together.
            domMultiaxis obj = Clone<domMultiaxis>();
            return obj;
        }
    
    /// <summary>
    /// Gets the Optfile context for the object. Typically this may be used to identify
    /// whether the object needs to form part of the Post or Optfile.
    /// </summary>
    public override eContext Context {
      get {
        // Places this element in the multiaxis group, separate from the common settings.
        return eContext.Multiaxis;
      }
    }
  }
}
