/*
 * Represents an empty block item: it reports IsNull, has no parent because the setter discards any
 * value, and dispatches to the visitor's null-item callback.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Null item class.
	/// </summary>
	public class domBlockItemNull : domBlockItemBase, IBlockItemRO
	{
		public domBlockItemNull() 
			: base()
		{
		}	
		public override void Accept(IOptfileVisitorOfBlockList a_visitor)
		{
			a_visitor.VisitBlockItemNull(this);
		}
		public override bool IsNull
		{
			get { return true; }
		}
		public override IBlockAggregator Parent
		{
			get { return null; }
			set {}
		}
		public override bool Equals(IBlockItem a_other)
		{
			// Equality holds with any item that reports IsNull, so two null items compare equal.
			return a_other.IsNull;
		}
		public override Object Clone()
		{
			return base.Clone<domBlockItemNull>();
		}

		public override Fundamental.eContext Context => Fundamental.eContext.BlockItem;
	}
}
