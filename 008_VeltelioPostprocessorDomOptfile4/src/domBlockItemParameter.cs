/*
 * Models a block item that refers to a parameter and owns two children: a value holder and a link
 * list. Visiting calls VisitStart, then the value holder, then the links, then VisitEnd. Each
 * property setter raises a notification tagged with its own action. The child setters also make
 * this item the child's Parent. Equality compares the enum settings and both children before
 * deferring to the base, and Clone gives the copy fresh children.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	using Veltelio.Postprocessor.Dom.Fundamental;


	public class domBlockItemParameter : domBlockItemReferringBase<domParameterBase>,
		ILinkable, IBlockItemWithDependency
	{
		private	domLinkList				m_Links;
		/// <summary>
		/// Defaults to AsInFormat, a value the text item's Dependency setter rejects.
		/// </summary>
		private	eDependency				m_Dependency		= eDependency.AsInFormat;
		private	eOutputNext				m_OutputNext;
		private	eCoordinateSystem		m_CoordinateSystem;
		private domParameterValueHolderBase	m_ValueHolder;

		
		public domBlockItemParameter()
		{
			// Assigns through the property rather than the field, so any base setter logic runs.
			OutputToTape = eOutputToTape.AsInFormat;
		}

		public override void		Accept( IOptfileVisitorOfBlockItem a_visitor )
		{
			// When VisitStart returns false, the children are not visited and VisitEnd is not
			// called.
			if( a_visitor.VisitStart( this ) )
			{
				ValueHolder.Accept( a_visitor );
				Links.Accept( a_visitor );
				
				a_visitor.VisitEnd( this );
			}
		}

		/// <summary>
		/// Only raises a clean notification; m_ValueHolder itself is left unchanged.
		/// </summary>
		public void CleanValueHolder()
		{
		    Notify(CreateNotification(eAction.clean, this));
		}

		#region Properties

		[Comparable]
		public eDependency Dependency
		{
			get	{ return m_Dependency; }
			set	{ m_Dependency = value; Notify( CreateNotification( eAction.Dependency, this ) ); }
		}


		public override bool IsBlockNumber
		{
		    // True only when a reference exists and its Id is exactly "N". A missing reference
		    // gives false instead of throwing.
		    get	{ return (null == Reference ? false : Reference.Id == "N"); }
		}


		public override bool IsParameter
		{
			get	{ return true; }
		}


		public override bool IsParameterAssigned
		{
			get	{ return false; }
		}


		[Comparable]
		public domLinkList Links
		{
			get	{ return m_Links; }
			set	{
						// The value must not be null, because its Parent is set before the
						// notification is raised.
						m_Links		= value; m_Links.Parent = this;
						Notify( CreateNotification( eAction.Links, this ) ); 
					}
		}

		[Comparable]
		public eOutputNext OutputNext
		{
			get	{ return m_OutputNext; }
			set	{ m_OutputNext = value; Notify( CreateNotification( eAction.OutputNext, this ) ); }
		}


		[Comparable]
		public eCoordinateSystem CoordinateSystem
		{
			get	{ return m_CoordinateSystem; }
			set	{ m_CoordinateSystem = value; Notify( CreateNotification( eAction.CoordinateSystem, this ) ); }
		}


		[Comparable]
		public domParameterValueHolderBase	ValueHolder
		{
			get	{ return m_ValueHolder; }
			set	{
						m_ValueHolder = value; m_ValueHolder.Parent = this;
						Notify( CreateNotification( eAction.ValueHolder, this ) );
					}
		}
		#endregion
		
		
		#region IComparable

		public override bool	Equals( IBlockItem a_other )
		{
			domBlockItemParameter	other = a_other as domBlockItemParameter;
			
			if( other == null )
				return false;
			
			if( !m_CoordinateSystem.Equals( other.m_CoordinateSystem ) )
				return false;
			if( !m_Dependency.Equals( other.m_Dependency ) )
				return false;
			if( !m_OutputNext.Equals( other.m_OutputNext ) )
				return false;
			// A null holder here matches only a null holder on the other item; a non-null holder
			// defers to its own Equals.
			if( null == m_ValueHolder && null != other.m_ValueHolder )
				return false;
			if( null != m_ValueHolder && !m_ValueHolder.Equals( other.m_ValueHolder ) )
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
		/// The base clone receives copies of the links and the value holder through the setters,
		/// which reparent both copies to the clone.
		/// </summary>
		public override object	Clone()
		{
			domBlockItemParameter	clone = base.Clone<domBlockItemParameter>();
			
			clone.Links			= m_Links.Clone() as domLinkList;
			clone.ValueHolder	= m_ValueHolder.Clone() as domParameterValueHolderBase;
			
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
