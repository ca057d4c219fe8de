/*
 * Base for DOM elements with a typed parent. It builds notifications tagged with the subclass's
 * Context and forwards them to the parent through domNotifier. Subclasses supply Accept, Context
 * and Clone.
 */
namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public abstract class domElement<P, V> : domChild<P>, INotifierElement, IAcceptor<V>, System.ICloneable where P : class
	{
		public abstract void Accept(V a_visitor);
		public abstract eContext Context { get; }
		public abstract object Clone();

		public domElement() { }


		public virtual INotification CreateNotification(eAction a_action)
		{
			return domNotifier.CreateNotification(this.Context, a_action);
		}


		public INotification CreateNotification(eAction a_action, params object[] a_parameters)
		{
			return domNotifier.CreateNotification(this.Context, a_action, a_parameters);
		}


		public virtual void Notify(INotification a_notification)
		{
			domNotifier.NotifyAddressee(this.m_Parent, a_notification);
		}


		/// <summary>
		/// Sends through the virtual Notify(INotification), so overriding that method redirects
		/// this shortcut as well.
		/// </summary>
		public virtual void Notify(eAction a_action, params object[] a_params)
		{
			this.Notify(this.CreateNotification(a_action, a_params));
		}
	}
}
