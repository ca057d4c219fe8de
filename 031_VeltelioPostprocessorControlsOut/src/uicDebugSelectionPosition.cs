/*
 * Marks a point in the debug output by line and item index, where -1 means unset and Empty is
 * -1:-1. Positions are ordered by line first and then by item, like reading order, and all the
 * relational operators are built from the greater-than test and equality.
 */
using System;

namespace Veltelio.Postprocessor.Controls.OutputView {
	public struct uicDebugSelectionPosition {


		private int m_line;
		private int m_item;
		/// <summary>
		/// Item defaults to -1, so a line-only position sorts before every item on that line.
		/// </summary>
		public uicDebugSelectionPosition(int a_line) : this(a_line, -1) { }
		public uicDebugSelectionPosition(int a_line, int a_item) {
			m_line = a_line;
			m_item = a_item;
		}


		public static uicDebugSelectionPosition Empty => new uicDebugSelectionPosition(-1, -1);


		public int Line {
			get => m_line;
			set => m_line = value;
		}
		public int Item {
			get => m_item;
			set => m_item = value;
		}
		/// <summary>
		/// Compares against -1:-1, so a position with only one field at -1 is not empty.
		/// </summary>
		public bool IsEmpty => Equals(Empty);


		public override bool Equals(object obj) => obj is uicDebugSelectionPosition && Equals((uicDebugSelectionPosition)obj);
		public bool Equals(uicDebugSelectionPosition obj) => Line == obj.Line && Item == obj.Item;
		public static bool operator == (uicDebugSelectionPosition obj1, uicDebugSelectionPosition obj2) => obj1.Equals(obj2);
		public static bool operator != (uicDebugSelectionPosition obj1, uicDebugSelectionPosition obj2) => !obj1.Equals(obj2);
		/// <summary>
		/// For example, 3:5 &gt; 2:9 because the line decides, while 3:5 &gt; 3:2 falls through to
		/// the item comparison.
		/// </summary>
		public static bool operator > (uicDebugSelectionPosition obj1, uicDebugSelectionPosition obj2) {
			if (obj1.Line > obj2.Line) return true;
			else if (obj1.Line < obj2.Line) return false;
			else return obj1.Item > obj2.Item;
		}
		public static bool operator >= (uicDebugSelectionPosition obj1, uicDebugSelectionPosition obj2) => obj1 > obj2 || obj1 == obj2;
		public static bool operator < (uicDebugSelectionPosition obj1, uicDebugSelectionPosition obj2) => !(obj1 > obj2) && obj1 != obj2;
		public static bool operator <= (uicDebugSelectionPosition obj1, uicDebugSelectionPosition obj2) => obj1 < obj2 || obj1 == obj2;
		public override string ToString() => Line + ":" + Item;
		/// <summary>
		/// Hashes on Line alone, which agrees with Equals because equal positions share a line, but
		/// every position on one line gets the same hash.
		/// </summary>
		public override int GetHashCode() => Line;
	}
}
