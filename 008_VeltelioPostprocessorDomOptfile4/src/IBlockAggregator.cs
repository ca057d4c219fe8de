/*
 * Contract for a container of block items that can be reached by row and column locations or by a
 * flat index into Items, with operations to create, copy, remove and insert ranges. Copies come
 * back as a domBlockList and insertions take sequences of domBlock. It is cloneable, sits under a
 * parent and accepts block-list visitors.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface IBlockAggregator : System.ICloneable, IAcceptor<IOptfileVisitorOfBlockList>, IChild, IChildRO
	{
		domBlockItemBase this[IBlockItemLocation a_location] { get; }

		IBlockItemLocation CreateLocation(int a_row, int a_col);

		IList<domBlockItemBase> Items { get; }

		int Count { get; }

		void Clear();

		bool ContainsItem(domBlockItemBase a_item);

		domBlockItemRange CreateRange(IBlockItemLocation a_start, IBlockItemLocation a_end);
		/// <summary>
		/// This overload gives start and end as row and column numbers instead of location objects.
		/// </summary>
		domBlockItemRange CreateRange(int a_startRow, int a_startColumn, int a_endRow, int a_endColumn);

		/// <summary>
		/// This method and LocationToItemIndex convert between a position in Items and a row and
		/// column location.
		/// </summary>
		IBlockItemLocation ItemIndexToLocation(int a_index);

		int LocationToItemIndex(IBlockItemLocation a_location);

		void RemoveRange(domBlockItemRange a_range);
		void RemoveRange(IBlockItemLocation a_locationStart, IBlockItemLocation a_locationEnd);

		domBlockList CopyRange(domBlockItemRange a_range);
		domBlockList CopyRange(IBlockItemLocation a_start, IBlockItemLocation a_end);
		domBlockList CopyRange(int a_startRow, int a_startColumn, int a_endRow, int a_endColumn);

		void InsertRange(int a_row, IEnumerable<domBlock> a_collection);
		void InsertRange(IBlockItemLocation a_location, IEnumerable<domBlock> a_collection);

		domBlockList CopyAllToBlockList();

		IBlockAggregator ReplaceItself(IBlockAggregator a_obj);

		IEnumerable<domBlockItemBase> GetItemsInRange(domBlockItemRange a_range);
		IEnumerable<domBlockItemBase> GetItemsInRangeReversely(domBlockItemRange a_range);
	}
}
