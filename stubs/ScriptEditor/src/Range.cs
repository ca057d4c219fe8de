// Stand-in for the script editor core's Range<T> (vendored editor, no registry serves it): a stretch of a document
// between two positions.
using System;

namespace Veltelio.Postprocessor.Controls.ScriptEditor
{
	/// <summary>
	/// Start and End as given (Start may lie after End); Invalid marks "no range".
	/// </summary>
	public struct Range<T> : IEquatable<Range<T>>
	{
		public static readonly Range<T> Invalid = new Range<T>(-1, -1, -1, -1);

		private readonly Position<T> m_start;
		private readonly Position<T> m_end;

		public Range(Position<T> a_start, Position<T> a_end)
		{
			m_start = a_start;
			m_end = a_end;
		}

		public Range(int a_startLine, int a_startCharacter, int a_endLine, int a_endCharacter)
			: this(new Position<T>(a_startLine, a_startCharacter), new Position<T>(a_endLine, a_endCharacter))
		{
		}

		public Position<T> Start
		{
			get { return m_start; }
		}

		public Position<T> End
		{
			get { return m_end; }
		}

		public bool IsEmpty()
		{
			return m_start.Equals(m_end);
		}

		public bool Equals(Range<T> a_other)
		{
			return m_start.Equals(a_other.m_start) && m_end.Equals(a_other.m_end);
		}

		public override bool Equals(object a_obj)
		{
			return a_obj is Range<T> && Equals((Range<T>)a_obj);
		}

		public override int GetHashCode()
		{
			return m_start.GetHashCode() ^ (m_end.GetHashCode() << 7);
		}
	}
}
