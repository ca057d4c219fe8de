/*
 * A keyed collection of help images under the HelpImage context, with HelpImage as its default
 * name. A visitor walk calls the list start, visits each image only if that returns true, and then
 * calls the list end. The map interface forwards its indexer and ContainsKey to the base list, and
 * Clone uses the shared map-list cloner.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	public	class	domHelpImageList
		: Fundamental.domNamedElementList<domHelpImage, domOptfile, IOptfileVisitor>
		, IOptfileElementMapListRO
	{
		#region Object constructor
		public	domHelpImageList()
		{
		}
		#endregion

		#region Object methods
		public	override	void	Accept(IOptfileVisitor	a_visitor)
		{
			if	(a_visitor.VisitHelpImageListStart(this))
			{
				foreach	(domHelpImage	oHelpImage in Values)
				{
					oHelpImage.Accept(a_visitor);
				}

				a_visitor.VisitHelpImageListEnd(this);
			}
		}
		#endregion

		#region Object properties
		public	override	Fundamental.eContext	Context { get { return	Fundamental.eContext.HelpImage; } }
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
												domHelpImageList,
												domHelpImage
												>(this);
		}
		#endregion

		protected	override	string	DefaultName { get { return	"HelpImage"; } }
	}
}
