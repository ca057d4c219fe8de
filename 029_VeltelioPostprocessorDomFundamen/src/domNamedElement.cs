namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// A non-Control version of domNameElementControl.
	/// </summary>
    /// <remarks>
    /// if the derived elements should notify ito the domNamedElementList
    /// it has to acquire ownership to itself via the parent or the ctor 
    /// parameter.
    /// </remarks>
	public abstract class domNamedElement<V>: domNamed<IChild>, INamedElement<V>
	{
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="a_sId">Id</param>
        /// <param name="a_sName">Name</param>
		public domNamedElement(string a_sId, string a_sName): base(a_sId, a_sName)
		{
            
		}

        #region Domain
        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="a_visitor">The visitor object.</param>
		public abstract void Accept(V a_visitor);

        /// <summary>
        /// Notifies the object about dependencies.
        /// </summary>
        /// <param name="a_notification">The notification object.</param>
		public virtual void Notify(INotification a_notification)
		{
            // Forwards to the parent; with no parent, or one that is not an INotifier, the
            // notification goes nowhere.
            domNotifier.NotifyAddressee(m_Parent, a_notification);
		}

        /// <summary>
        /// Context comes from the derived class, so the notification id is that context paired with
        /// the given action.
        /// </summary>
        public virtual INotification CreateNotification(eAction a_action)
        {
            return domNotifier.CreateNotification(this.Context, a_action);
        }

        public INotification CreateNotification(eAction a_action, params object[] a_parameters)
        {
            return domNotifier.CreateNotification(this.Context, a_action, a_parameters);            
        }

        public abstract eContext Context { get; }

        public abstract object Clone();
        #endregion

	}

}
