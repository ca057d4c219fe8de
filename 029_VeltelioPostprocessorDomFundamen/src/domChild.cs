/*
 * Base classes that hold an object's parent reference, untyped in domChild and typed as P in
 * domChild<P>. Clone<C> makes a shallow copy and resets its Parent to null, so the copy starts out
 * detached.
 */
namespace Veltelio.Postprocessor.Dom.Fundamental
{
	public class domChild : IChild, IChildRO
	{
		protected object m_Parent;

		public domChild() { }


		public C Clone<C>() where C : class, IChild
		{
			// C must be this object's runtime type or one of its bases; otherwise the as cast
			// yields null.
			C item = this.MemberwiseClone() as C;
			item.Parent = null;

			return item;
		}


		public virtual object Parent
		{
			get { return m_Parent; }
			set { m_Parent = value; }
		}
	}


	public class domChild<P> : IChild<P> where P : class
	{
		protected P m_Parent;

		public domChild() { }


		public C Clone<C>() where C : class, IChild
		{
			C item = this.MemberwiseClone() as C;
			item.Parent = null;

			return item;
		}


		public virtual P Parent
		{
			get { return m_Parent; }
			set { m_Parent = value; }
		}


		object IChild.Parent
		{
			get { return m_Parent; }
			// A parent that is not a P is stored as null, because of the as cast.
			set { m_Parent = value as P; }
		}


		#region IChildRO Members

		object IChildRO.Parent { get { return m_Parent; } }

		#endregion
	}
}
