using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics48;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Class used to represent parameters of type Axis.
    /// </summary>
    public class domParameterAxis : domParameterBase
    {
        #region Member Variables
        /// <summary>
        /// Reference to the axis for this parameter. Note that this cannot be serialised
        /// because the object may not exist when the parameter is created. The association
        /// must be made manually by the app.
        /// </summary>
        domAxisBase m_axis; //No Serialization Attribute.

        /// <summary>
        /// Indicates whether the parameter refers to rotary or linear axes.
        /// </summary>
        bool m_IsRotary;

        /// <summary>
        /// Indicates whether this axis is one of the two used to express the workplane (if one is in use).
        /// </summary>
        bool m_IsWorkplaneAxis;
        #endregion

        //------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a_sId">The id of the parameter.</param>
        /// <param name="a_sName">The name of the parameter.</param>
        /// <param name="a_bIsWorkplaneAxis">Whether the axis is one of the workplane axes.</param>
        /// <param name="a_isRotary">Whether the axis measures in rotary units.</param>
        public domParameterAxis( string a_sId, string a_sName, bool a_bIsWorkplaneAxis, bool a_isRotary )
            :
            base( a_sId, a_sName )
        {
            // The workplane flag also picks the category: true gives UserDefinedWorkplaneAxis and
            // false gives UserDefinedAxis. Both flags are fixed once the object is constructed.
            m_IsWorkplaneAxis = a_bIsWorkplaneAxis;
            m_IsRotary = a_isRotary;
            m_Category = a_bIsWorkplaneAxis ? eParameterCategory.UserDefinedWorkplaneAxis : eParameterCategory.UserDefinedAxis;
        }

        #region Public Member Functions
        public override void Accept( IOptfileVisitor a_visitor )
        {
            // The value is visited, and VisitEnd is called, only when the visitor asks for
            // children. The value must be non-null at this point.
            if ( a_visitor.VisitStart( this ) )
            {
                m_ParameterValue.Accept( a_visitor );
                a_visitor.VisitEnd( this );
            }
        }
        #endregion Public Member Functions

        #region Public Properties
        //------------------------------------------------------------------------
        /// <summary>
        /// Gets or sets the axis object referenced by this parameter.
        /// </summary>
        /// <value>The kinematics axis object.</value>
        [Comparable]
        public domAxisBase Axis
        {
            // This can be null until the application links the parameter to a kinematics axis,
            // because the reference is not serialised.
            get{ return m_axis; }

            set
            { 
                // Listeners are notified on every assignment, even when the same axis or null is
                // set again.
                m_axis = value; 
                Notify( CreateNotification( eAction.domPARAMETERAXIS_SET_AXIS, this ) );
            }
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Gets a value indicating whether the user-defined axis measures in rotary units.
        /// </summary>
        /// <value>True if measured in rotary units, false if measured in linear units.</value>
        public bool IsRotary
        {
            get { return m_IsRotary; }
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Gets a value indicating whether this parameter is an axis.
        /// </summary>
        /// <value>Always true.</value>
        public override bool IsAxis
        {
            get { return true; }
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Gets a value indicating whether this axis is one of the two used to express the workplane (if one is in use).
        /// </summary>
        /// <value>True if this axis is one of the workplane axes, false if not.</value>
        public bool IsWorkplaneAxis
        {
            get { return m_IsWorkplaneAxis; }
        }

        //------------------------------------------------------------------------
        /// <summary>
        /// Gets the type of the parameter.
        /// </summary>
        /// <value>The type of the parameter.</value>
        public override eParameterType Type
        {
            get { return eParameterType.Axis; }
        }
        #endregion Public Properties

        //------------------------------------------------------------------------
        /// <summary>
        /// Makes a copy of the object along with the axis parameter's value.
        /// </summary>
        /// <returns>The copy.</returns>
        public override object Clone()
        {
            // The base clone is used here; the axis reference is not handled, so whether the copy
            // shares the axis depends on the base implementation. The parameter value is then
            // replaced with a copy, so the clone does not share its value with the original.
            domParameterAxis loExpressionClone = base.Clone<domParameterAxis>();

            loExpressionClone.ParameterValue = m_ParameterValue.Clone() as domParameterValueBase;

            return loExpressionClone;
        }
    }
}
