/*
 * Contract for a row and column position in a block aggregator, with ordering, equality, a flat
 * Index and ways to move by rows, columns or index.
 */
using System;
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public interface IBlockItemLocation : IEquatable<IBlockItemLocation>, IComparable<IBlockItemLocation>
	{
		int Column { get; }

		IBlockItemLocation Create(int a_iRow, int a_iColumn);

		/// <summary>
		/// Equals and GetHashCode are declared again with new, so implementers must supply them
		/// alongside IEquatable.
		/// </summary>
		new bool Equals(object a_other);

		new int GetHashCode();

		int Index { get; }

		bool IsEmpty { get; }
		bool IsEnd { get; }
		bool IsEndOfRow { get; }
		bool IsStart { get; }

		/// <summary>
		/// This move method returns object, while the other move methods return IBlockItemLocation.
		/// </summary>
		object MoveBeyondRowEnd();
		IBlockItemLocation MoveBy(int a_iRow, int a_iColumn);
		IBlockItemLocation MoveByIndex(int a_index);
		IBlockItemLocation MoveTo(int a_iRow, int a_iColumn);
		IBlockItemLocation MoveToIndex(int a_index);
		IBlockItemLocation MoveToRowEnd();
		IBlockItemLocation MoveToRowStart();

		void Normalize();

		IBlockAggregator Parent { get; }

		int Row { get; }

		string ToString();
	}
}
