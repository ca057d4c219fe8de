/*
 * Searches optfile elements for a regular expression by walking them as a visitor and gathering
 * hits into one result list. Find stores the regex, clears the list and dispatches each source
 * through whichever of three visitor interfaces it accepts. The visit methods then test condition
 * expressions, expression-type parameter and column values, and script text. Start methods return
 * true to let the walk go into lists, blocks, structures, tables, commands and links, and false
 * for texts, parameter definitions and scripts. Nested commands, nested text, links, formats and
 * functions add nothing.
 */
#region Using directives
using System.Text.RegularExpressions;
#endregion

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public	class	domRegexFinder
		: domOptfileVisitor
	{
		#region Class attributes
		/// <summary>
		/// Created once by the static constructor; every caller of Instance shares its regex and
		/// result list.
		/// </summary>
		private	static	domRegexFinder		m_instance;
		#endregion

		#region Object attributes
		/// <summary>
		/// Cleared and refilled on each Find and returned as is, so a later Find on the same
		/// instance empties a list the caller may still hold.
		/// </summary>
		protected	domFindResultList	m_result;
		protected	Regex				m_regex;
		#endregion

		#region Class properties
		public	static	domRegexFinder	Instance	{	get	{	return m_instance;	}	}
		#endregion

		#region Class constructor
		static domRegexFinder()
		{
			m_instance = new domRegexFinder();
		}
		#endregion

		#region Object constructor
		public	domRegexFinder()
		{
			m_result = new domFindResultList();
		}
		#endregion

		#region Object methods
		public	domFindResultList	Find(object a_source, Regex regex)
		{
			// Wraps the single source in an array so that both overloads share one path.
			return Find(new object[] { a_source }, regex);
		}
		
		public	domFindResultList	Find(System.Collections.Generic.IEnumerable<object> a_sources, Regex regex)
		{
			m_regex = regex;
			m_result.Clear();

			foreach	(object	oSource in a_sources)
			{
				// The interfaces are tried in this order, so a source accepting several is visited
				// only through the first. Sources that accept none are skipped.
				if	(oSource is Fundamental.IAcceptor<IOptfileVisitor>)
				{
					(oSource as Fundamental.IAcceptor<IOptfileVisitor>).Accept(this);
				}
				else	if	(oSource is Fundamental.IAcceptor<IOptfileVisitorOfBlockList>)
				{
					(oSource as Fundamental.IAcceptor<IOptfileVisitorOfBlockList>).Accept(this);
				}
				else	if	(oSource is Fundamental.IAcceptor<IOptfileVisitorOfBlockItem>)
				{
					(oSource as Fundamental.IAcceptor<IOptfileVisitorOfBlockItem>).Accept(this);
				}
			}
			
			return	m_result;
		}
		/// <summary>
		/// Every hit passes through this method, which appends the item unchanged.
		/// </summary>
		protected	virtual	void	AddResult(object a_item)
		{
			m_result.Add(a_item);
		}

		protected	void	FindResultInExpression(object a_item, string a_expression)
		{
			// IsMatch finds a match anywhere in the text unless the pattern is anchored. The item
			// is added once, however many matches it contains.
			if	(m_regex.IsMatch(a_expression))
			{
				AddResult(a_item);
			}
		}
		
		public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
		{
			return	true;
		}
		public	override	void	VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
		{
			FindResultInExpression(a_item, a_item.Expression);
		}
		public	override	void	VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
		{
			FindResultInExpression(a_item, a_item.Expression);
		}
		public	override	void	VisitParameterValueHolderExpression(IParameterValueHolderRO a_holder)
		{
			// Null values are skipped; other values are searched as their ToString text.
			if	(a_holder.Value != null)
			{
				FindResultInExpression(a_holder, a_holder.Value.ToString());
			}
		}
		public	override	void	VisitColumnValueHolderExpression(IParameterValueHolderRO a_holder)
		{
			if	(a_holder.Value != null)
			{
				FindResultInExpression(a_holder, a_holder.Value.ToString());
			}
		}

		public	override	void	VisitBlockNestedCommand	(IBlockNestedCommandRO	a_item)	{}
		public	override	void	VisitBlockNestedText	(IBlockNestedTextRO		a_item)	{}
		public	override	void	VisitBlockItemStructure	(IBlockItemStructureRO	a_item)	{}
		public	override	void	VisitBlockTable			(IBlockTableRO			a_item)	{}
		public	override	bool	VisitColumnStart(IColumnRO a_item)
		{
			return	true;
		}
		/// <summary>
		/// Column parameter and function holders reuse the parameter-holder visits, which add
		/// nothing.
		/// </summary>
		public	override	void	VisitColumnValueHolderParameter	(IParameterValueHolderRO a_holder)
		{
			VisitParameterValueHolderParameter(a_holder);
		}
		public	override	void	VisitColumnValueHolderFunction	(IParameterValueHolderRO a_holder)
		{
			VisitParameterValueHolderFunction(a_holder);
		}
		public	override	void	VisitLink							(ILinkRO a_link)	{}
		public override	void	VisitParameterValueHolderParameter	(IParameterValueHolderRO a_holder)	{}
		public	override	void	VisitParameterValueHolderFunction	(IParameterValueHolderRO a_holder)	{}
		
		public	override	bool	VisitScriptStart(IScriptRO a_script)
		{
			string	sTextToCheck = a_script.UiText;

			// Each match adds its own result with start and end offsets; for example, a match of
			// length 3 at index 10 records 10 and 13.
			foreach (Match match in this.m_regex.Matches(sTextToCheck))
			{
				this.AddResult(new domFindTextInfo(a_script, "Match in Script", new int[] { match.Index, match.Index + match.Length }));
			}

			// Returns false after the script text has been searched here.
			return	false;
		}
		public	override	bool	VisitCommandListStart(IOptfileElementMapListRO a_list)	{	return	true;	}
		/// <summary>
		/// Generic and user commands share one private helper, which always returns true.
		/// </summary>
		public	override	bool	VisitCommandGenericStart(ICommandGenericRO a_cmd)	{	return	VisitCommandStart(a_cmd);	}
		public	override	bool	VisitCommandUserStart(ICommandUserRO a_cmd)	{	return	VisitCommandStart(a_cmd);	}
		private	bool	VisitCommandStart(ICommandRO a_cmd)
		{
			return	true;
		}

		public	override	bool	VisitBlockListStart				(IOptfileElementArrayListRO a_blockList)	{	return	true;	}
		public	override	bool	VisitBlockItemListStart			(IOptfileElementArrayListRO	a_blockList)	{	return	true;	}
		public	override	bool	VisitBlockStart					(IBlockRO a_optfile)						{	return	true;	}

		public	override	bool	VisitLinkListStart				(IOptfileElementMapListRO	a_links)		{	return	true;	}

		public	override	bool	VisitBlockItemTextStart			(IBlockItemTextRO		a_item)		{	return	true;	}
		
		public	override	bool	VisitStructureListStart			(IOptfileElementMapListRO	a_list)		{	return	true;	}
		public	override	bool	VisitStructureStart				(IStructureRO				a_structure)	{	return	true;	}
		
		public	override	bool	VisitTableListStart				(IOptfileElementMapListRO	a_list)		{	return	true;	}
		public	override	bool	VisitTableStart					(ITableRO					a_table)	{	return	true;	}

		public	override	bool	VisitTextListStart				(IOptfileElementMapListRO	a_textList)	{	return	true;	}
		/// <summary>
		/// Text entries and every parameter kind below return false, so their contents are not
		/// searched.
		/// </summary>
		public	override	bool	VisitTextStart					(ITextRO					a_text)		{	return	false;	}

		public	override	bool	VisitParameterListStart			(IParameterListRO			a_list)		{	return	true;	}
		public	override	bool	VisitParameterGenericStart		(IParameterGenericRO		a_param)	{	return	false;	}
		public	override	bool	VisitParameterUserStart			(IParameterUserRO			a_param)	{	return	false;	}
		public	override	bool	VisitParameterAxisStart			(IParameterAxisRO			a_param)	{	return	false;	}
		public	override	bool	VisitParameterRotaryAxisStart	(IParameterRotaryAxisRO		a_param)	{	return	false;	}
		public	override	bool	VisitParameterDrillingStart		(IParameterDrillingRO		a_param)	{	return	false;	}

		public	override	bool	VisitFormatListStart			(IOptfileElementMapListRO	a_list)		{	return	true;	}
		/// <summary>
		/// Formats and functions are visited but add no results.
		/// </summary>
		public	override	void	VisitFormat						(IFormatRO					a_format)	{}

		public	override	bool	VisitFunctionListStart			(IOptfileElementMapListRO	a_list)		{	return	true;	}
		public	override	void	VisitFunction					(IFunctionRO				a_item)		{}
		#endregion
	}
}
