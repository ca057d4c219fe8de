/*
 * Provides a placeholder block item that reports IsNull, belongs to no list, and equals any item
 * whose IsNull is true.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	using Veltelio.Postprocessor.Dom.Fundamental;


	public class domBlockItemNull : domBlockItemBase
	{
		public domBlockItemNull()
		{}

		public override void		Accept( IOptfileVisitorOfBlockItem a_visitor )
		{
			a_visitor.Visit( this );
		}

		#region Properties

		public override bool	IsNull
		{
			get	{ return true; }
		}


		/// <summary>
		/// The getter returns null and the setter discards its value, so no parent is ever
		/// recorded.
		/// </summary>
		public override domBlockItemList	Parent
		{
			get	{ return null; }
			set	{}
		}

		#endregion

		
		#region IComparable

		public override bool	Equals( IBlockItem a_other )
		{
			return a_other.IsNull;
		}

		#endregion
		
			
		#region Clonable

		/// <summary>
		/// Returns a new null item from the shared factory instead of copying this one.
		/// </summary>
		public override object	Clone()
		{
			return domFactory<domBlockListFactory>.Instance.CreateBlockItemNull();
		}

		#endregion
		
		
		#region IContext

		public override eContext	Context
		{
			get	{ return eContext.BlockItem; }
		}

		#endregion
	}
}
