/*
 * A named help document in the optfile that stores HTML text, takes part in visitor walks and
 * cloning, and applies in-place text edits. Setting HtmlText to a different value raises a
 * DocumentHelpChanged notification. ChangeText raises TextChanged first, then replaces a range of
 * the text. It also rewrites the change info it was given so that the info describes the inverse
 * edit.
 */
#region Using directives
using Veltelio.Postprocessor.Dom.Fundamental;
#endregion

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public	class	domHelpDocument
		: domNamedElement<IOptfileVisitor>
		, IHelpDocumentRO
		, ITextHolder
	{
		#region Object constructor
		public domHelpDocument(string a_sId, string a_sName)
			: base(a_sId, a_sName)
		{
		}
		#endregion

		#region IOptfile properties

		public	override	Fundamental.eContext	Context { get { return	Fundamental.eContext.HelpDocument; } }
		#endregion

		#region IOptfile methods
		public	override	void	Accept(IOptfileVisitor a_visitor)
		{
			a_visitor.VisitHelpDocument(this);
		}
		#endregion

		#region IOptfileElement implementation
		public	override	object	Clone()
		{
			return	Clone<domHelpDocument>();
		}
		#endregion

		#region IHelpDocumentRO
		[Comparable]
		public	string	HtmlText	
		{ 	
			get
			{
				return	m_htmlText;
			}
				
			set
			{
				// Equal values return early, so assigning the same text raises no notification.
				if	(m_htmlText	==	value)
				{
					return;
				}

				m_htmlText = value;

				Notify(CreateNotification(Fundamental.eAction.DocumentHelpChanged, this));
			}
		}
		#endregion

		#region Object attributes
		private	string		m_htmlText	=	string.Empty;
		#endregion

		#region Object methods
		public	void	Assign(domHelpDocument	a_obj)
		{
			// Writes the field directly, so copying text from another document raises no
			// notification.
			m_htmlText = a_obj.HtmlText;
		}

		public	override	void	CheckName(string	a_sName)
		{
			// Keeping the current name throws; any other name goes to the shared state name
			// checker.
			if	(a_sName.Equals(Name))
			{
				throw	new	domExceptionNull();
			}
			else
			{
				Fundamental.domNameChecker<domNameCheckerOfState>.Instance.Check(a_sName);
			}
		}
		#endregion

		#region ITextHolder Members

		public void ChangeText(domTextChangeInfo a_textChangeInfo)
		{
			// An empty range with no new text changes nothing, so nothing is notified.
			if	(a_textChangeInfo.Start == a_textChangeInfo.End && string.IsNullOrEmpty(a_textChangeInfo.Text))
			{
				// Nothing to do
				return;
			}

			Notify(CreateNotification(eAction.TextChanged, this, a_textChangeInfo.Text, a_textChangeInfo.Start, a_textChangeInfo.End));

			// Start and End may come in either order; the edit always works on the span from the
			// smaller to the larger.
			int		iMinPos	= System.Math.Min(a_textChangeInfo.Start, a_textChangeInfo.End);
			int		iMaxPos	= System.Math.Max(a_textChangeInfo.Start, a_textChangeInfo.End);

			string	sOldText	= string.Empty;

			//	store old
			if	(a_textChangeInfo.Start != a_textChangeInfo.End)
			{
				sOldText = m_htmlText.Substring(iMinPos, iMaxPos - iMinPos);
				m_htmlText = m_htmlText.Remove(iMinPos, iMaxPos - iMinPos);
				// After the removal the info collapses to the start of the removed span, where the
				// new text goes.
				a_textChangeInfo.Start = a_textChangeInfo.End = iMinPos;
			}

			//	add new
			if	(string.IsNullOrEmpty(a_textChangeInfo.Text) == false)
			{
				m_htmlText = m_htmlText.Insert(iMinPos, a_textChangeInfo.Text);
				// Example: Start 5, End 2, Text "abc" removes the three characters at 2 and
				// inserts "abc" at 2. This leaves Start 2, End 5 and Text holding the removed
				// characters, so applying the info again undoes the edit.
				a_textChangeInfo.End += a_textChangeInfo.Text.Length;
			}

			//	save old
			a_textChangeInfo.Text = sOldText;
		}
		#endregion
	}
}
