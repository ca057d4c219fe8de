// Stand-in for the script editor core's document row (vendored editor, no registry serves it): one line of text.
namespace Veltelio.Postprocessor.Controls.ScriptEditor
{
	/// <summary>
	/// One line of a Document, without its line break.
	/// </summary>
	public class DocumentRow
	{
		private readonly string m_text;
		private readonly int m_start;
		private readonly int m_viewStart;

		internal DocumentRow(string a_text, int a_start, int a_viewStart)
		{
			m_text = a_text;
			m_start = a_start;
			m_viewStart = a_viewStart;
		}

		public string Text
		{
			get { return m_text; }
		}

		public int TextLength
		{
			get { return m_text.Length; }
		}

		/// <summary>Index of the row's first character in Document.Text.</summary>
		internal int Start
		{
			get { return m_start; }
		}

		/// <summary>Index of the row's first character in the shown text, where every line break is one '\n'.</summary>
		internal int ViewStart
		{
			get { return m_viewStart; }
		}
	}
}
