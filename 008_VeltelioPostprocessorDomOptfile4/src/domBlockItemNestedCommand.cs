/*
 * Models a block item that refers to a command object and carries one extra flag, AdvancedMode.
 * Tape output defaults to Always. Visitors get a single Visit call. Equality requires another
 * nested command with the same flag and then the inherited checks.
 */
namespace    Veltelio.Postprocessor.Dom.Optfile48
{


	using Veltelio.Postprocessor.Dom.Fundamental;


	public class domBlockItemNestedCommand : domBlockItemReferringBase<domCommandBase>
	{
		private	bool	m_AdvancedMode;
		
		/// <summary>
		/// Writes the field directly, bypassing any logic in the OutputToTape property setter.
		/// </summary>
		public domBlockItemNestedCommand()
		{
			m_OutputToTape = eOutputToTape.Always;
		}

		public override void		Accept( IOptfileVisitorOfBlockItem a_visitor )
		{
			a_visitor.Visit( this );
		}

		#region Properties

		[Comparable]
		public bool AdvancedMode
		{
			get	{ return m_AdvancedMode; }
			// Raises a Replace notification on every assignment, even when the value does not
			// change.
			set	{ m_AdvancedMode = value; Notify( CreateNotification( eAction.Replace, this ) ); }
		}

		#endregion
		
		
		#region IBlockItem

		public override bool	IsNestedCommand
		{
			get	{ return true; }
		}
	
		#endregion


		#region IComparable

		/// <summary>
		/// Null or any other block item kind gives false. Otherwise the flag is compared first and
		/// the inherited comparison runs last.
		/// </summary>
		public override bool	Equals( IBlockItem a_other )
		{
			domBlockItemNestedCommand	other = a_other as domBlockItemNestedCommand;
			
			if( other == null )
				return false;
			
			if( !m_AdvancedMode.Equals( other.m_AdvancedMode ) )
				return false;

			return base.Equals( a_other );
		}

		#endregion
		
			
		#region Clonable

		public override object	Clone()
		{
			domBlockItemNestedCommand	clone = base.Clone<domBlockItemNestedCommand>();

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
