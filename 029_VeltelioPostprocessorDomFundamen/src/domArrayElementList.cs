/*
 * Extends the hook-based list so that each accepted add or remove also reports an Add or Remove
 * notification to the list's own parent, after the inherited hooks have set or cleared the item's
 * Parent. Notifications are tagged with the subclass's Context. The list is itself an IChild, so
 * whatever holds it must set its Parent for notifications to have an addressee.
 */
namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public abstract class domArrayElementList<C, V> : domArrayList<C>, INotifierElement, IAcceptor<V>, IChild, System.ICloneable where C : IChild
	{
		protected object m_Parent;

		public abstract eContext Context { get; }
		public abstract void Accept(V a_visitor);
		public abstract object Clone();

		public domArrayElementList()
		{
			this.AssignActions();
		}

		/// <summary>
		/// The base constructor adds a_list before AssignActions runs, so these initial items get
		/// their Parent set but raise no notification.
		/// </summary>
		public domArrayElementList(System.Collections.Generic.IEnumerable<C> a_list) : base(a_list)
		{
			this.AssignActions();
		}

		protected virtual void AssignActions()
		{
			// += appends to the delegates the base constructor already installed, so the parent
			// assignment runs first; assigning with = would drop it.
			this.m_postAdd +=
			(
				a_item =>
				{
					this.Notify(this.CreateNotification(eAction.Add, a_item));
				}
			);

			this.m_postRemove +=
			(
				a_item =>
				{
					this.Notify(this.CreateNotification(eAction.Remove, a_item));
				}
			);
		}

		public virtual void Notify(INotification a_notification)
		{
			domNotifier.NotifyAddressee(this.m_Parent, a_notification);
		}

		public INotification CreateNotification(eAction a_action)
		{
			return domNotifier.CreateNotification(this.Context, a_action);
		}

		public INotification CreateNotification(eAction a_action, params object[] a_parameters)
		{
			return domNotifier.CreateNotification(this.Context, a_action, a_parameters);
		}

		#region IChild Members

		public object Parent
		{
			get { return m_Parent; }
			set { m_Parent = value; }
		}

		#endregion
	}
}
