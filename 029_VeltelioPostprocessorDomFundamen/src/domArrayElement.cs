/*
 * Gives a DOM element a Position: its index in its parent when that parent is a non-generic IList,
 * otherwise -1. Concrete subclasses must supply Accept and Clone.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	#region Interfaces

	//-------------------------------------------------------------------------

	public interface IArrayElement
	{
		Int32 Position { get; }
	}

	//==========================================================================

	#endregion

	//==========================================================================

	public abstract class domArrayElement<P, V> : domElement<P, V>, IArrayElement where P : class
	{
		public abstract override void Accept(V a_visitor);
		public abstract override object Clone();

		public domArrayElement() { }

		public Int32 Position
		{
			get
			{
				// The parent is stored untyped, so the IList cast is what tells list parents apart
				// from others. IndexOf searches linearly using the list's equality, so each read
				// costs time proportional to the parent's length.
				System.Collections.IList list = this.m_Parent as System.Collections.IList;

				if (list != null)
					return list.IndexOf(this);

				return -1;
			}
		}
	}
}
