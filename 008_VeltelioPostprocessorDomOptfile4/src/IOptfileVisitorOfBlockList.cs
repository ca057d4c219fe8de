namespace Veltelio.Postprocessor.Dom.Optfile48
{
	/// <summary>
	/// Visitor over block structure; it adds lists, blocks and columns to the item visits.
	/// </summary>
	public interface IOptfileVisitorOfBlockList : IOptfileVisitorOfBlockItem
	{
		bool VisitStart(domBlockList a_list);//default result true to enable deeper tree visiting
		void VisitEnd(domBlockList a_list);

		bool VisitStart(domBlock a_list);//default result true to enable deeper tree visiting
		void VisitEnd(domBlock a_list);

		bool VisitStart(domBlockItemList a_list);//default result true to enable deeper tree visiting
		void VisitEnd(domBlockItemList a_list);

		bool VisitStart(domColumnList a_list);//default result true to enable deeper tree visiting
		void VisitEnd(domColumnList a_list);

		/// <summary>
		/// Null block is a leaf and takes a single Visit.
		/// </summary>
		void Visit(domBlockNull a_item);
	}
}
