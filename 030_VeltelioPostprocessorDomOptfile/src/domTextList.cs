/*
 * Holds domText elements keyed by name. Accept visits each text between the start and end
 * callbacks only when the start visit returns true. The untyped indexer and ContainsKey in
 * IOptfileElementMapListRO forward to the typed versions.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domTextList : domNamedElementList< domText, domOptfile, IOptfileVisitor >, IOptfileElementMapListRO
	{
		public domTextList()
		{
		}

		public override void Accept( IOptfileVisitor a_visitor )
		{
			if( a_visitor.VisitTextListStart( this ) )
			{
				// Texts are visited in the order the Values collection returns them.
				foreach( domText text in Values ) { text.Accept( a_visitor ); }
				a_visitor.VisitTextListEnd( this );
			}
		}

		public override eContext Context
		{
			get { return eContext.Text; }
		}

		#region IOptfileElementMapListRO Members

		object IOptfileElementMapListRO.this[ string key ]
		{
			// Returns the domText under the key as an object.
			get { return this[ key.ToString() ]; }
		}

		bool IOptfileElementMapListRO.ContainsKey( string key )
		{
			return ContainsKey( key );
		}
		#endregion
		/// <summary>
		/// Cloning goes through domCloner, which copies the list and its texts as a map list.
		/// </summary>
		public override object Clone()
		{
			return domCloner.CloneMapList< domTextList, domText >( this );
		}

		protected override string DefaultName		{ get { return "Text"; } }
	}
}
