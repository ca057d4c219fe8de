/*
 * Creates help documents and their list: the prototype list is just an empty list from the base
 * factory, and CreateHelpDocument builds a new document from an id and a name.
 */
#region Using directives

using Veltelio.Postprocessor.Dom.Fundamental;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public	class	domHelpDocumentFactory
		: domFactoryWithPrototypeList	<
										domHelpDocumentFactory,
										domHelpDocumentList
										>
	{
		#region Object constructor
		public	domHelpDocumentFactory()
		{
		}
		#endregion

		#region domFactoryWithPrototypeList implementation

		public	override	domHelpDocumentList	CreatePrototypes()
		{
			return	base.CreateEmptyList();
		}

		public	domHelpDocument	CreateHelpDocument(string a_sId, string a_sName)
		{
			return	 new	domHelpDocument(a_sId, a_sName);
		}
		#endregion
	}
}
