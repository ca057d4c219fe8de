/*
 * A keyed list of identified children that has a typed parent of its own. After each add, each
 * remove and each child id rename, it sends a notification tagged with its Context to that parent.
 * As the children's IParentOfIdentified, it receives their PreUpdateId and PostUpdateId calls.
 */
namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public abstract class domIdentifiedElementList<C, P, V> : domMapList<C>, IParentOfIdentified, INotifierElement, IAcceptor<V>, IChild<P>, System.ICloneable where C : IIdentified, IChild where P : class
	{
		protected P m_Parent;

		#region constructors

		public abstract eContext Context { get; }

		public abstract void Accept(V a_visitor);
		public abstract object Clone();


		public domIdentifiedElementList()
		{
			this.CreateDictionary();
			this.AssignActions();
		}


		/// <summary>
		/// += keeps the base hooks running first. These notifications carry both the list and the
		/// item as parameters.
		/// </summary>
		protected virtual void AssignActions()
		{
			this.m_postAdd +=
			(
				a_item =>
				{
					this.Notify(this.CreateNotification(eAction.Add, this, a_item));
				}
			);

			this.m_postRemove +=
			(
				a_item =>
				{
					this.Notify(this.CreateNotification(eAction.Remove, this, a_item));
				}
			);
		}

		#endregion

		#region IDictionary methods

		/// <summary>
		/// Accepts a new id exactly when the base check accepts it.
		/// </summary>
		public override bool PreUpdateId(string a_sOld, string a_sNew)
		{
			bool valid = base.PreUpdateId(a_sOld, a_sNew);

			if (!valid)
				return false;

			return true;
		}


		public override void PostUpdateId(string a_sOld, string a_sNew)
		{
			// The notification carries the old id and the child looked up under its new id.
			this.Notify(this.CreateNotification(eAction.RenameId, a_sOld, this[a_sNew]));
		}

		#endregion

		#region INotifierElement members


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

		#endregion

		#region IChild Members

		public virtual P Parent
		{
			get { return m_Parent; }
			set { m_Parent = value; }
		}

		/// <summary>
		/// A parent that is not a P is stored as null, because of the as cast.
		/// </summary>
		object IChild.Parent
		{
			get { return m_Parent as object; }
			set { m_Parent = value as P; }
		}

		object IChildRO.Parent
		{
			get { return m_Parent as object; }
		}

		#endregion
	}
}
