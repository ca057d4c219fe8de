/*
 * Models a free-text block item that owns a link list and limits which dependency and tape-output
 * flags it accepts. The Dependency and OutputToTape setters throw InvalidDataException for values
 * a text item cannot carry, so defaults and later assignments must stay within the allowed set.
 * Visiting walks only the links between VisitStart and VisitEnd. Equality compares text,
 * dependency and links before the base.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	using System.IO;


	using Veltelio.Postprocessor.Dom.Fundamental;

	public class domBlockItemText : domBlockItemBase,
		ILinkable, IBlockItemWithDependency
	{
		private	domLinkList	m_Links;
		
		/// <summary>
		/// The default must be a value the Dependency setter accepts, because AsInFormat and
		/// IndependentIfUpdated are rejected.
		/// </summary>
		private eDependency	m_Dependency	= eDependency.Dependent;
		
		private string		m_Text = string.Empty;
		
		public domBlockItemText()
		{
			// Goes through the overridden setter, so the default passes the same validation as
			// later assignments.
			OutputToTape = eOutputToTape.Always;
		}
		
		public override void		Accept( IOptfileVisitorOfBlockItem a_visitor )
		{
			if( a_visitor.VisitStart( this ) )
			{
				Links.Accept( a_visitor );

				a_visitor.VisitEnd( this );
			}
		}

		#region IBlockItem

		[Comparable]
		public eDependency Dependency
		{
			get	{ return m_Dependency; }
			set
			{
				// A rejected value throws before the field changes, so the old value stays and no
				// notification is raised.
				switch( value )
				{
					case eDependency.AsInFormat:
					case eDependency.IndependentIfUpdated:
							throw new InvalidDataException( "Text block item can't have this flag" );
				}

				m_Dependency = value; Notify( CreateNotification( eAction.Dependency, this ) );
			}
		}


		public override eOutputToTape OutputToTape
		{
			set
			{
				// Only AsInFormat, IfUpdated and PrefixAlways are rejected; every other value is
				// passed on to the base setter.
				switch( value )
				{
					case eOutputToTape.AsInFormat:
					case eOutputToTape.IfUpdated:
					case eOutputToTape.PrefixAlways:
						throw new InvalidDataException( "Text block item can't have this flag" );
				}

				base.OutputToTape = value;
			}
		}
		

		public override bool	IsText
		{
			get	{ return true; }
		}
	

		[Comparable]
		public domLinkList Links
		{
			get	{ return m_Links; }
			set	{
						m_Links		= value; m_Links.Parent = this;
						Notify( CreateNotification( eAction.Links, this ) ); 
					}
		}
		#endregion


		[Comparable]
		public string Text
		{
			get	{ return m_Text; }
			set	{ m_Text = value; Notify( CreateNotification( eAction.Text, this ) ); }
		}
		
		#region IComparable

		public override bool	Equals( IBlockItem a_other )
		{
			domBlockItemText		other = a_other as domBlockItemText;
			
			if( other == null )
				return false;
			
			// The comparison is called on the other item's Text and is an ordinal, case-sensitive
			// string comparison.
			if( !other.Text.Equals( Text ) )
				return false;
			if( !m_Dependency.Equals( other.m_Dependency ) )
				return false;
			if( null == m_Links && null != other.m_Links )
				return false;
			if( null != m_Links && !m_Links.Equals( other.m_Links ) )
				return false;

			return base.Equals( a_other );
		}
		#endregion
		
		
		#region Clonable

		/// <summary>
		/// Returns the raw text, so converting the item to a string yields just its content.
		/// </summary>
		public override string	ToString()
		{
			return Text;
		}

		
		public override object	Clone()
		{
			domBlockItemText		clone = base.Clone<domBlockItemText>();

			// Assigning through the Links property reparents the cloned list to the clone.
			clone.Links = m_Links.Clone() as domLinkList;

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
