/*
 * A keyed collection of help documents under the HelpDocument context, with HelpDocument as its
 * default name. A visitor walk calls the list start, visits each document only when that start
 * returns true, and then calls the list end. The map interface forwards its indexer and
 * ContainsKey to the base list, and cloning goes through the shared map-list cloner.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	public	class	domHelpDocumentList
		: Fundamental.domNamedElementList<domHelpDocument, domOptfile, IOptfileVisitor>
		, IOptfileElementMapListRO
	{
		#region Object constructor
		public	domHelpDocumentList()
		{
		}
		#endregion

		#region Object methods
		public	override	void	Accept(IOptfileVisitor	a_visitor)
		{
			if	(a_visitor.VisitHelpDocumentListStart(this))
			{
				foreach	(domHelpDocument	oHelpDocument in Values)
				{
					oHelpDocument.Accept(a_visitor);
				}

				a_visitor.VisitHelpDocumentListEnd(this);
			}
		}
		#endregion

		#region Object properties
		public	override	Fundamental.eContext	Context { get { return	Fundamental.eContext.HelpDocument; } }
		#endregion

		#region IOptfileElementMapListRO members

		object	IOptfileElementMapListRO.this[string key] { get { return	this[key]; } }

		bool	IOptfileElementMapListRO.ContainsKey(string key)
		{
			return	ContainsKey(key);
		}
		#endregion

		#region domOptfileElement implementation

		public	override	object	Clone()
		{
			return	Fundamental.domCloner.CloneMapList<
												domHelpDocumentList, 
												domHelpDocument
												>(this);
		}
		#endregion

		protected	override	string	DefaultName { get { return	"HelpDocument"; } }
	}
}
