/*
 * Visitor contract for single block items, their parameter value holders, columns, comment markers
 * and links. Text and parameter items and link lists get start and end pairs; everything else is a
 * leaf.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface IOptfileVisitorOfBlockItem
	{
		void Visit(domBlockItemNestedCommand a_item);

		void Visit(domBlockItemNull a_item);

		void VisitEnd(domBlockItemParameter a_item);
		bool VisitStart(domBlockItemParameter a_item);


		/// <summary>
		/// Each value-holder kind has its own leaf Visit, so a new holder type needs a new overload
		/// here and in every implementer.
		/// </summary>
		void Visit(domParameterValueHolderExplicit a_holder);
		void Visit(domParameterValueHolderExpression a_holder);
		void Visit(domParameterValueHolderFunction a_holder);
		void Visit(domParameterValueHolderNull a_holder);
		void Visit(domParameterValueHolderParameter a_holder);


		void Visit(domBlockItemStructure a_item);
		void Visit(domBlockItemTable a_item);

		void VisitEnd(domBlockItemText a_item);
		bool VisitStart(domBlockItemText a_item);
		void Visit(domColumn a_item);
		
		void Visit(domBlockItemCommentStart a_item);
		void Visit(domBlockItemCommentEnd a_item);


		void Visit(domLink a_link);

		void VisitEnd(domLinkList a_links);
		bool VisitStart(domLinkList a_links);
	}
}
