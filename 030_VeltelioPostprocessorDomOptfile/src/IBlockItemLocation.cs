/*
 * Specifies a position in an IBlockAggregator as a row and column with an equivalent flat Index.
 * Locations are equatable and comparable, so they can be sorted and used as keys.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;

    public interface IBlockItemLocation : IEquatable<IBlockItemLocation>, IComparable<IBlockItemLocation>
    {
        IBlockItemLocation Create(int a_iRow, int a_iColumn);
        IBlockItemLocation MoveTo(int a_iRow, int a_iColumn);

        IBlockItemLocation MoveBy(int a_iRow, int a_iColumn);

        IBlockItemLocation MoveToIndex(int a_index);

        IBlockItemLocation MoveByIndex(int a_index);

        IBlockItemLocation MoveToRowEnd();

        IBlockItemLocation MoveToRowStart();

        /// <summary>
        /// Unlike the other Move methods, MoveBeyondRowEnd returns object, so callers must cast the
        /// result.
        /// </summary>
        object MoveBeyondRowEnd();

        bool Equals(object a_other);

        int GetHashCode();

        string ToString();

        void Normalize();

        IBlockAggregator Parent { get; }

        int Row { get; }

        bool IsEnd { get; }

        bool IsEmpty { get; }

        bool IsEndOfRow { get; }

        int Column { get; }

        bool IsStart { get; }

        int Index { get; }
    }
}
