/*
 * Maps each element that the base finder collects to the top-level block list that contains it, so
 * the result holds block lists rather than the elements themselves. AddResult hands every found
 * object to a private visitor, which dispatches through the object's Accept to a per-kind method.
 * Each such method reaches an IBlockItem, directly, through a link's grandparent or through a
 * value holder's parent, and records that item's TopParentList. The visitor keeps this answer in a
 * field that is reset at the start of each lookup.
 */
using System;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	/// <summary>
	/// Class implements <see cref="IVisitor"/> visitor for <see cref="IOptfileRO"/>
	/// parse.
	/// </summary>
	public class domBlockListElementFinder : domElementFinder
	{
		/// <summary>
		/// Visitor that turns one visited object into its TopParentList; if Accept reaches none of
		/// the methods that set m_result, the lookup returns null.
		/// </summary>
		private class domBlockListElementFinderHelper : domOptfileVisitorOfBlockList
		{
			/// <summary>
			/// Holds the answer of the current lookup only and is shared by every call on this
			/// helper, so lookups on one helper must not overlap.
			/// </summary>
			private object m_result;

			public object GetElementParentBlockList( object a_obj )
			{
				// Cleared first so that a value from a previous lookup never carries over when
				// this visit sets nothing.
				m_result = null;

				// The block-list acceptor is tried first, so an object that implements both
				// interfaces is visited as a block-list element; an object that implements neither
				// returns null.
				if( a_obj is IAcceptor<IOptfileVisitorOfBlockList> )
				{
					(a_obj as IAcceptor<IOptfileVisitorOfBlockList>).Accept( this );
				}
				else if( a_obj is IAcceptor<IOptfileVisitorOfBlockItem> )
				{
					(a_obj as IAcceptor<IOptfileVisitorOfBlockItem>).Accept( this );
				}
				return m_result;
			}

			/// <summary>
			/// Every branch ends here, and the answer is the item's outermost list, not its
			/// immediate parent.
			/// </summary>
			private void VisitBlockItem( IBlockItem a_item )
			{
				m_result = a_item.TopParentList;
			}

			#region IOptfileVisitorOfBlockItem Members
			public override void VisitBlockNestedCommand( IBlockNestedCommandRO a_item )
			{
				VisitBlockItem( a_item as IBlockItem );
			}

			public override bool VisitBlockItemParameterStart( IBlockItemParameterRO a_item )
			{
				VisitBlockItem( a_item as IBlockItem );
				return false;
			}

			public override void VisitBlockItemStructure( IBlockItemStructureRO a_item )
			{
				VisitBlockItem( a_item as IBlockItem );
			}

			public override void VisitBlockTable( IBlockTableRO a_item  )
			{
				VisitBlockItem( a_item as IBlockItem );
			}

			public override void VisitBlockNestedText( IBlockNestedTextRO a_item )
			{
				VisitBlockItem( a_item as IBlockItem );
			}

			public override bool VisitColumnStart( IColumnRO a_item )
			{
				// Sets no result itself, unlike the other start methods.
				return true;
			}

			public override bool VisitBlockItemTextStart( IBlockItemTextRO a_item )
			{
				VisitBlockItem( a_item as domBlockItemBase );
				return false;
			}

			public override void VisitBlockItemCommentStart( IBlockItemCommentStartRO a_commentStart )
			{
				VisitBlockItem( a_commentStart as domBlockItemBase );
			}
			#endregion // IOptfileVisitorOfBlockItem Members 

			#region IOptfileVisitorOfBlockList Members


			public override void VisitLink( ILinkRO a_link )
			{
				// Takes the link's grandparent as its block item, skipping the link's direct
				// parent.
				VisitBlockItem( (a_link as domLink).Parent.Parent as domBlockItemBase );
			}
			#region IParameterValueHolderVisitor Members


			private void VisitParameterValueHolderBase( domParameterValueHolderBase a_holder )
			{
				// A value holder's Parent is the block item whose list is wanted; the column value
				// holder visits also route through here.
				VisitBlockItem( a_holder.Parent );
			}

			public override void VisitParameterValueHolderExplicit( IParameterValueHolderRO a_holder )
			{
				VisitParameterValueHolderBase( a_holder as domParameterValueHolderBase );
			}

			public override void VisitParameterValueHolderExpression( IParameterValueHolderRO a_holder )
			{
				VisitParameterValueHolderBase( a_holder as domParameterValueHolderBase );
			}

			public override void VisitParameterValueHolderFunction( IParameterValueHolderRO a_holder )
			{
				VisitParameterValueHolderBase( a_holder as domParameterValueHolderBase );
			}

			public override void VisitParameterValueHolderNull( IParameterValueHolderRO a_holder )
			{
				VisitParameterValueHolderBase( a_holder as domParameterValueHolderBase );
			}

			public override void VisitParameterValueHolderParameter( IParameterValueHolderRO a_holder )
			{
				VisitParameterValueHolderBase( a_holder as domParameterValueHolderBase );
			}
			#endregion //IParameterValueHolderVisitor Members 

			#region IParameterValueHolderVisitorForColumn Members

			public override void VisitColumnValueHolderParameter( IParameterValueHolderRO a_holder )
			{
				VisitParameterValueHolderBase( a_holder as domParameterValueHolderBase );
			}

			public override void VisitColumnValueHolderExpression( IParameterValueHolderRO a_holder )
			{
				VisitParameterValueHolderBase( a_holder as domParameterValueHolderBase );
			}

			public override void VisitColumnValueHolderFunction( IParameterValueHolderRO a_holder )
			{
				VisitParameterValueHolderBase( a_holder as domParameterValueHolderBase );
			}
			#endregion
			#endregion // IOptfileVisitorOfBlockList Members
		}

		/// <summary>
		/// The only copy of <see cref="domBlockListElementFinder"/> class.
		/// </summary>
		private static domBlockListElementFinder m_instance = new domBlockListElementFinder();
		/// <summary>
		/// Helper.
		/// </summary>
		private domBlockListElementFinderHelper m_helper = new domBlockListElementFinderHelper();

		/// <summary>
		/// The only copy of <see cref="domBlockListElementFinder"/> getter.
		/// </summary>
		public static domBlockListElementFinder Instance
		{
			// Returns the shared instance; the public constructor still allows separate finders,
			// each with its own helper.
			get
			{
				return m_instance;
			}
		}

		#region overriden		
		/// <summary>
		/// Creator.
		/// </summary>
		public domBlockListElementFinder() : base() { }

		/// <summary>
		/// Adding object to result. It have a chance to return object or not.
		/// It depends on witch object was given to <see cref="ExecuteVisit( IOptfileRO )"/>.
		/// </summary>
		/// <param name="a_item">Object to put to result</param>
		protected override void AddResult( object a_item )
		{
			// For example, when two parameters of the same top list are found, the first adds that
			// list and the second finds it already in m_result and is dropped; an object that
			// yields null is skipped.
			object tmp = m_helper.GetElementParentBlockList( a_item );
			if( tmp != null && !m_result.Contains( tmp ) )
			{
				base.AddResult( tmp );
			}
		}
		#endregion
	}
}
