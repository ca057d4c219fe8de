/*
 * Holds one named optfile text and reports changes through notifications. Setting Text notifies
 * only when the value really changes. ChangeText sends a notification, removes the given range,
 * inserts the new text, and then rewrites the change info into the inverse edit, so applying the
 * returned info undoes the change. Accept sends the end visit only when the start visit returns
 * true.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{	
	public class domText : domNamedElement< IOptfileVisitor >, ITextRO, ITextHolder
	{
		public domText( string a_sId, string a_sName ) : base( a_sId, a_sName )	{ }

		public override eContext Context
		{
			get { return eContext.Text; }
		}

		public override void Accept( IOptfileVisitor a_visitor )
		{
			if( a_visitor.VisitTextStart( this ) )
			{
				a_visitor.VisitTextEnd( this );
			}
		}

		public override object Clone()
		{
			return Clone< domText >();
		}


		#region ITextRO Members
		[Comparable]
		public string Text
		{
			get { return m_text; }
			set
			{
				// Assigning an equal string sends no notification.
				if( m_text == value ) { return; }
				m_text = value;
				Notify( CreateNotification( eAction.Text, this ) );
			}
		}
		#endregion

		public void Assign( domText a_obj )
		{
			// Only Text is copied, and the assignment goes through the setter, so a real change
			// notifies.
			Text = a_obj.Text;
		}

		#region ITextHolder Members

		public void ChangeText( domTextChangeInfo a_textChangeInfo )
		{
			// A zero-width range with no text to insert changes nothing and sends no notification.
			if( a_textChangeInfo.Start == a_textChangeInfo.End && String.IsNullOrEmpty( a_textChangeInfo.Text ) )
			{
				return;
			}

			// The notification is sent before m_text is changed.
			Notify( CreateNotification( eAction.Text, this, a_textChangeInfo.Text,
				a_textChangeInfo.Start, a_textChangeInfo.End ) );

			int iMin = Math.Min( a_textChangeInfo.Start, a_textChangeInfo.End );
			int iMax = Math.Max( a_textChangeInfo.Start, a_textChangeInfo.End );

			string sText = String.Empty;

			// Start and End may be in either order. For example, "abcdef" with Start 4 and End 1
			// removes "bcd" and leaves "aef", and both ends collapse to 1.
			if( a_textChangeInfo.Start != a_textChangeInfo.End )
			{
				sText = m_text.Substring( iMin, iMax - iMin );
				m_text = m_text.Remove( iMin, iMax - iMin );
				a_textChangeInfo.Start = a_textChangeInfo.End = iMin;
			}

			if( !String.IsNullOrEmpty( a_textChangeInfo.Text ) )
			{
				// Continuing the example, inserting "XY" at 1 gives "aXYef", and End becomes 3.
				m_text = m_text.Insert( iMin, a_textChangeInfo.Text );
				a_textChangeInfo.End += a_textChangeInfo.Text.Length;
			}

			// The info now describes the undo: replacing range 1..3 with "bcd" turns "aXYef" back
			// into "abcdef".
			a_textChangeInfo.Text = sText;
		}
		#endregion


		/// <summary>
		/// The text starts as an empty string rather than null, so Substring, Remove and Insert
		/// work on a new text.
		/// </summary>
		private string m_text = String.Empty;
	}
}
