namespace    Veltelio.Postprocessor.Dom.Optfile48
{


	using Veltelio.Postprocessor.Dom.Fundamental;


	public class domBlockItemTable : domBlockItemReferringBase<domTable>
	{
		/// <summary>
		/// Has no initializer, so it holds the enum's default value until Type is assigned.
		/// </summary>
		private	eTableType	m_Type;
		
		/// <summary>
		/// Defaults to true, so a new table item outputs the block number unless this is switched
		/// off.
		/// </summary>
		private	bool		m_OutputBlockNumber		= true;
		
		
		public domBlockItemTable() 
		{
			m_OutputToTape = eOutputToTape.Always;
		}


		public override void		Accept( IOptfileVisitorOfBlockItem a_visitor )
		{
			a_visitor.Visit( this );
		}

		#region Properties

		public override bool	IsTable
		{
			get	{ return true; }
		}


		[Comparable]
		public bool OutputBlockNumber
		{
			get	{ return m_OutputBlockNumber; }
			// Raises the changeBlockNumber action, not one named after the property.
			set	{ m_OutputBlockNumber = value; Notify( CreateNotification( eAction.changeBlockNumber, this ) ); }
		}


		[Comparable]
		public eTableType Type
		{
			get	{ return m_Type; }
			set	{ m_Type = value; Notify( CreateNotification( eAction.Type, this ) ); }
		}

		#endregion
		
		
		#region IComparable

		/// <summary>
		/// Requires the same item kind, then an equal OutputBlockNumber, then an equal Type, and
		/// finally the inherited comparison.
		/// </summary>
		public override bool	Equals( IBlockItem a_other )
		{
			domBlockItemTable		other = a_other as domBlockItemTable;
			
			if( other == null )
				return false;
			
			if( !m_OutputBlockNumber.Equals			( other.m_OutputBlockNumber ) ) 
				return false;
			if( !m_Type.Equals( other.m_Type ) )
				return false;

			return base.Equals( a_other );
		}

		#endregion
		
					
		#region Clonable

		public override object	Clone()
		{
			domBlockItemTable	clone = base.Clone<domBlockItemTable>();
			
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
