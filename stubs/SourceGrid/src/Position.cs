// Stand-in for SourceGrid's Position (vendored grid library, no registry serves it): a row and column of the grid;
// Empty is (-1, -1).
namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public struct Position
	{
		public static readonly Position Empty = new Position(-1, -1);

		public Position(int a_row, int a_column)
		{
			Row = a_row;
			Column = a_column;
		}

		public int Row { get; set; }
		public int Column { get; set; }

		public bool IsEmpty()
		{
			return Row < 0 || Column < 0;
		}

		public static bool operator ==(Position a_first, Position a_second)
		{
			return a_first.Row == a_second.Row && a_first.Column == a_second.Column;
		}

		public static bool operator !=(Position a_first, Position a_second)
		{
			return !(a_first == a_second);
		}

		public override bool Equals(object a_obj)
		{
			return a_obj is Position && this == (Position) a_obj;
		}

		public override int GetHashCode()
		{
			return Row * 397 ^ Column;
		}

		public override string ToString()
		{
			return Row + ";" + Column;
		}
	}
}
