// Stand-in for the script editor core's selection (vendored editor, no registry serves it): the selected range of
// a view.
namespace Veltelio.Postprocessor.Controls.ScriptEditor
{
	/// <summary>
	/// Start is where the selection was begun, End where the caret is; each may lie before the other.
	/// </summary>
	public class Selection
	{
		private readonly EditView m_view;
		private Position<Document> m_start;
		private Position<Document> m_end;

		internal Selection(EditView a_view)
		{
			m_view = a_view;
		}

		public Position<Document> Start
		{
			get { return m_start; }
			set { SetSelection(value, m_end); }
		}

		public Position<Document> End
		{
			get { return m_end; }
			set { SetSelection(m_start, value); }
		}

		public Range<Document> Range
		{
			get { return new Range<Document>(m_start, m_end); }
			set { SetSelection(value.Start, value.End); }
		}

		/// <summary>
		/// Selects from a_start to a_end (clamped to the document) and shows it.
		/// </summary>
		public void SetSelection(Position<Document> a_start, Position<Document> a_end)
		{
			Set(a_start, a_end);
			m_view.OnSelectionSet();
		}

		/// <summary>
		/// Takes the selection without showing it (the editor control already does).
		/// </summary>
		internal void Set(Position<Document> a_start, Position<Document> a_end)
		{
			m_start = m_view.Document.Clamp(a_start);
			m_end = m_view.Document.Clamp(a_end);
		}
	}
}
