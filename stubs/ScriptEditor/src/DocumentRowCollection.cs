// Stand-in for the script editor core's DocumentRowCollection (vendored editor, no registry serves it): the lines
// of a document.
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.ScriptEditor
{
	/// <summary>
	/// The rows of a Document; there is always at least one (an empty text has one empty row).
	/// </summary>
	public class DocumentRowCollection
	{
		private readonly List<DocumentRow> m_rows = new List<DocumentRow>();

		public DocumentRow this[int a_index]
		{
			get { return m_rows[a_index]; }
		}

		public int Count
		{
			get { return m_rows.Count; }
		}

		/// <summary>
		/// Splits the text at "\r\n", "\r" and "\n" and returns the first line break found (null if none).
		/// </summary>
		internal string Build(string a_text)
		{
			string lineBreak = null;
			m_rows.Clear();
			int start = 0;
			int viewStart = 0;
			int i = 0;
			while (i < a_text.Length)
			{
				char c = a_text[i];
				if (c != '\r' && c != '\n')
				{
					++i;
					continue;
				}
				int breakLength = (c == '\r' && i + 1 < a_text.Length && a_text[i + 1] == '\n') ? 2 : 1;
				if (lineBreak == null)
					lineBreak = a_text.Substring(i, breakLength);
				m_rows.Add(new DocumentRow(a_text.Substring(start, i - start), start, viewStart));
				viewStart += i - start + 1;
				i += breakLength;
				start = i;
			}
			m_rows.Add(new DocumentRow(a_text.Substring(start), start, viewStart));
			return lineBreak;
		}

		/// <summary>
		/// The last row whose start (in the text or in the shown text) is not after the index.
		/// </summary>
		internal int FindRow(int a_index, bool a_view)
		{
			int low = 0;
			int high = m_rows.Count - 1;
			while (low < high)
			{
				int middle = (low + high + 1) / 2;
				int start = a_view ? m_rows[middle].ViewStart : m_rows[middle].Start;
				if (start <= a_index)
					low = middle;
				else
					high = middle - 1;
			}
			return low;
		}
	}
}
