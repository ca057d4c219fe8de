/*
 * Models a block item that refers to a structure. Its Folded flag starts as true and tape output
 * defaults to Always. Visitors get one Visit call. Equality is not overridden here, so the
 * inherited comparison decides it.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	using Veltelio.Postprocessor.Dom.Fundamental;


	public class domBlockItemStructure : domBlockItemReferringBase<domStructure>
	{
		private	bool	m_Folded	= true;
		
		public domBlockItemStructure()
		{
			m_OutputToTape = eOutputToTape.Always;
		}

		public override void		Accept( IOptfileVisitorOfBlockItem a_visitor )
		{
			a_visitor.Visit( this );
		}

		#region Properties

		[Comparable]
		public bool Folded
		{
			get	{ return m_Folded; }
			set	{ m_Folded = value; Notify( CreateNotification( eAction.Folded, this ) ); }
		}


		public override bool	IsStructure
		{
			get	{ return true; }
		}

		#endregion
		
		
		#region Clonable

		public override object	Clone()
		{
			domBlockItemStructure	clone = base.Clone<domBlockItemStructure>();
			
			return clone;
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
