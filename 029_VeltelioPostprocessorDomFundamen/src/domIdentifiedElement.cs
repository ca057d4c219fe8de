/*
 * An identified DOM element that builds notifications tagged with its Context and sends them to
 * its typed parent through domNotifier. Subclasses provide Accept, Context and Clone.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public abstract class domIdentifiedElement<P, V> : domIdentified<P>, INotifierElement, IAcceptor<V>, ICloneable where P : class
	{
		public abstract void Accept(V a_visitor);
		public abstract eContext Context { get; }
		public abstract object Clone();


		/// <summary>
		/// The base constructor sets the id before any parent is attached, so construction never
		/// consults a parent.
		/// </summary>
		public domIdentifiedElement(string a_sId) : base(a_sId)
		{
		}


		public virtual void Notify(INotification a_notification)
		{
			domNotifier.NotifyAddressee(this.m_Parent, a_notification);
		}


		public virtual INotification CreateNotification(eAction a_action)
		{
			return domNotifier.CreateNotification(this.Context, a_action);
		}


		public INotification CreateNotification(eAction a_action, params object[] a_parameters)
		{
			return domNotifier.CreateNotification(this.Context, a_action, a_parameters);
		}
	}
}
