// Stand-in for the script editor core's Position<T> (vendored editor, no registry serves it): a 0-based line and
// character in a document.
using System;

namespace Veltelio.Postprocessor.Controls.ScriptEditor
{
	/// <summary>
	/// Line and character of a place in a document, both 0-based; default is the start of the document.
	/// </summary>
	public struct Position<T> : IEquatable<Position<T>>, IComparable<Position<T>>
	{
		private readonly int m_line;
		private readonly int m_character;

		public Position(int a_line, int a_character)
		{
			m_line = a_line;
			m_character = a_character;
		}

		public int Line
		{
			get { return m_line; }
		}

		public int Character
		{
			get { return m_character; }
		}

		public Position<T> Max(Position<T> a_other)
		{
			return CompareTo(a_other) >= 0 ? this : a_other;
		}

		public Position<T> Min(Position<T> a_other)
		{
			return CompareTo(a_other) <= 0 ? this : a_other;
		}

		public int CompareTo(Position<T> a_other)
		{
			return m_line != a_other.m_line ? m_line.CompareTo(a_other.m_line) : m_character.CompareTo(a_other.m_character);
		}

		public bool Equals(Position<T> a_other)
		{
			return m_line == a_other.m_line && m_character == a_other.m_character;
		}

		public override bool Equals(object a_obj)
		{
			return a_obj is Position<T> && Equals((Position<T>)a_obj);
		}

		public override int GetHashCode()
		{
			return (m_line << 12) ^ m_character;
		}

		public override string ToString()
		{
			return "(" + m_line + ", " + m_character + ")";
		}
	}
}
