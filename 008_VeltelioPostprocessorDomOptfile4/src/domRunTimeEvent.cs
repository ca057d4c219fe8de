using System;

using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    /// <summary>
    /// Indicates that the Function associated with the parent domFunction is triggered by a
    /// Runtine Event.
    /// @see eRuntimeEventValues
    ///
    ///
    /// @test A new object can be sucessfully created and its contents can be accessed.
    /// @test Objects can be created as standalone and the initial associated list size is zero.
    /// @test An object can not be associated with more than one list.
    /// @test An object can not be associated with an inappropriate object. The list remains at size zero.
    /// @test An object can be added to its associated list. The list size is one, the object belongs to and
    /// is contained by that list.
    /// @test Different objects can be set up with stubs for event registration. The notifications are only sent to
    /// those objects that are registered for round trip change notification.
    /// @test Objects that are registered for change notification can be unregistered.
    /// @test Objects that are registered for hierarchical change notification can be unregistered.
    /// @test An object can be removed from its associated list. The list size is zero.
    /// </summary>
    public class domRunTimeEvent : domIdentifiedElement<domRunTimeEventList, IOptfileVisitor>
    {

        #region Public Constructors


        /// <summary>
        /// The id is passed to the base class, which identifies this event within its mapped list.
        /// </summary>
        public domRunTimeEvent(string a_sId)
            : base(a_sId)
        {

        }


        #endregion Public Constructors

        #region Public Properties


        /// <summary>
        /// An tag indicating which event this domRunTimeEvent represents.
        /// </summary>
        /// 
        [ComparableAttribute]
        public eRuntimeEventValue Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
                // A notification is sent on every assignment, even when the new value equals the
                // old one.
                Notify( CreateNotification( eAction.Value, this ) );
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Notifies an IOptfileVisitor that this class is visiting a domRunTimeEvent.
        /// </summary>
        /// <param name="a_visitor">The IOptfileVisitor that wants to see this element.</param>
        /// 
        public override void Accept( IOptfileVisitor a_visitor )
        {
            a_visitor.Visit( this );
        }

        #endregion Public Methods

        #region Private Fields

        /// <summary>
        /// The event value starts at the enum's default until it is assigned.
        /// </summary>
        private eRuntimeEventValue m_Value;

        #endregion Private Fields

        #region IDisposable Allocated Members
        #region IDisposable Members


        /// <summary>
        /// Creates a new domRunTimeEvent that is a copy of this one.
        /// @test A copy of the domRunTimeEvent can be created.
        /// </summary>
        /// <returns>A deep copy of this domRunTimeEvent.</returns>
        /// 
        public override object Clone()
        {
            // The copy comes from the base class; nothing is added here.
            domRunTimeEvent clone = base.Clone<domRunTimeEvent>();
            return clone;
        }

        /// <summary>
        /// The element and its list share one context value.
        /// </summary>
        public override eContext Context
        {
            get { return eContext.RunTimeEvent; }
        }


        #endregion IDisposable Members
        #endregion IDisposable Allocated Members Members
    }
}
