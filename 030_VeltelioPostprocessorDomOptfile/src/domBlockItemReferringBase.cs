/*
 * Generic base for block items that point at a definition object. The reference is stored in the
 * shared m_oReference field as a domNamedElement and read back cast to R.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public abstract class domBlockItemReferringBase<R> : domBlockItemBase, IReferring<R>
		where R : class
	{
		public virtual R Reference
		{
			get
			{
				return m_oReference as R;
			}
			set
			{
				// A value that is not a domNamedElement<IOptfileVisitor> is stored as null.
				m_oReference = value as domNamedElement<IOptfileVisitor>;
				Notify(CreateNotification(Fundamental.eAction.Reference, this));
			}
		}

		public override bool Equals(IBlockItem a_other)
		{
			IReferring<R> other = a_other as IReferring<R>;
			if(other == null)
			{
				return false;
			}
			// The references must be the same object, not merely equal.
			if(!object.ReferenceEquals(this.m_oReference, other.Reference))
			{
				return false;
			}
			return base.Equals(a_other);
		}
	}
}
