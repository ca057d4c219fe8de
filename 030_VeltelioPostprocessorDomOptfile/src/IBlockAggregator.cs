/*
 * Defines a container of block items that can be addressed two ways: by flat index and by row and
 * column location. IndexToLocation and LocationToItemIndex convert between the two forms. On top
 * of that it offers range-based insert, remove, copy and enumeration, in both directions. It takes
 * part in the visitor pattern through IAcceptor, sits in a parent hierarchy through IChild, and
 * can be cloned.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public interface IBlockAggregator : IAcceptor<IOptfileVisitorOfBlockList>, IChild, IChildRO, ICloneable
    {
        int Count { get; }

        /// <summary>
        /// Locations and ranges are produced by the aggregator itself. The row and column overloads
        /// and the flat-index overload of CreateRange are alternative ways to describe the same
        /// span.
        /// </summary>
        IBlockItemLocation CreateLocation(int a_row, int a_col);

        domBlockItemRange CreateRange(IBlockItemLocation a_start, IBlockItemLocation a_end);

        domBlockItemRange CreateRange(int a_startRow, int a_startColumn, int a_endRow, int a_endColumn);

        domBlockItemRange CreateRange(int a_startIndex, int a_endIndex);

        void InsertRange(int a_index, IBlockAggregator a_collection);

        void InsertRange(IBlockItemLocation a_location, IBlockAggregator a_collection);

        bool IsItemSuitable(IBlockItem a_item);

        IBlockItemLocation IndexToLocation(int a_index);

        int LocationToItemIndex(IBlockItemLocation a_location);

        void RemoveRange(domBlockItemRange a_range);

        void RemoveRange(IBlockItemLocation a_locationStart, IBlockItemLocation a_locationEnd);

        void Clear();
        IBlockAggregator CopyAll();
        IBlockAggregator CopyRange(domBlockItemRange a_range);
        IBlockAggregator CopyRange(IBlockItemLocation a_start, IBlockItemLocation a_end);

        IBlockAggregator CopyRange(int a_startRow, int a_startColumn, int a_endRow, int a_endColumn);

        IBlockAggregator CreateNew();

        bool ContainsItem(IBlockItem a_item);

        IBlockItem this[IBlockItemLocation a_location] { get; }

        /// <summary>
        /// The default value true is compiled into each call site, so changing it affects only
        /// callers that are recompiled.
        /// </summary>
        IBlockAggregator ReplaceItself(IBlockAggregator a_obj, bool a_notify = true);

        IEnumerable<IBlockItem> GetItemsInRange(domBlockItemRange a_range);

        IEnumerable<IBlockItem> GetItemsInRangeReversely(domBlockItemRange a_range);
        bool AreItemsInOneLongBlock(IBlockItem a_first, IBlockItem a_second);

        IList<IBlockItem> Items { get; }

        void RemoveDeadLinks();

        /// <summary>
        /// LinkIsDead checks one domLink and returns a flag, while RemoveDeadLinks takes no
        /// arguments, so it works on the aggregator's own contents.
        /// </summary>
        bool LinkIsDead(domLink a_link);
        int Position { get; }

        int IndexOf(IBlockItem a_item);

        bool IsEmpty { get; }
    }
}
