/*
 * domFactory<F> holds one shared instance per closed factory type, created by the static field
 * initialiser. domFactoryWithPrototypeList builds a prototype list once per factory, and
 * CreateList hands out clones of it.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	#region Interfaces

	//-------------------------------------------------------------------------

	public interface IFactory { }


	//==========================================================================

	#endregion

	//==========================================================================

	public class domFactory<F> where F : class, new()
	{
		public domFactory() { }

		static F s_instance = new F();

		public static F Instance 
		{ 
			get { return s_instance; } 
		}
	}


	public abstract class domFactoryWithPrototypeList<F, L> : domFactory<F>
		where F : class, new()
		where L : class, ICloneable, new()
	{
		L m_listPrototype;


		public domFactoryWithPrototypeList()
		{
			// CreatePrototypes is virtual and called from the constructor, so an override runs
			// after the subclass's field initialisers but before its constructor body.
			m_listPrototype = CreatePrototypes();
		}


		public L Prototypes
		{
			get { return m_listPrototype; }
		}


		public virtual L CreatePrototypes()
		{
			return this.CreateEmptyList();
		}


		public virtual L CreateEmptyList()
		{
			return new L();
		}


		public virtual L CreateList()
		{
			// Each call clones the prototype. A Clone() that does not return an L yields null.
			return m_listPrototype.Clone() as L;
		}
	}
}
