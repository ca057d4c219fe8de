// Stand-in for the script editor core's view (vendored editor, no registry serves it): the selection and the
// display state of one Edit over its Document.
namespace Veltelio.Postprocessor.Controls.ScriptEditor
{
	internal class EditView : IView
	{
		private readonly Edit m_edit;
		private readonly Document m_document;
		private readonly Selection m_selection;
		private int m_updateLevel;

		internal EditView(Edit a_edit, Document a_document)
		{
			m_edit = a_edit;
			m_document = a_document;
			m_selection = new Selection(this);
			ResetSelectionOnUpdate = true;
		}

		#region IView

		public Document Document
		{
			get { return m_document; }
		}

		public Selection Selection
		{
			get { return m_selection; }
		}

		public DocumentRowCollection Rows
		{
			get { return m_document.Rows; }
		}

		/// <summary>Stored only: the stand-in draws no line numbers.</summary>
		public bool AllowLineNumbers { get; set; }

		public bool ResetSelectionOnUpdate { get; set; }

		public void EnsureVisible(int a_line)
		{
			m_edit.ScrollToLine(a_line);
		}

		public int CalcCurrentPageRowCount()
		{
			return m_edit.PageRowCount;
		}

		public void BeginTextUpdated(Position<Document> a_start, Position<Document> a_end)
		{
			++m_updateLevel;
		}

		public void EndTextUpdated(Position<Document> a_start, Position<Document> a_end)
		{
			if (m_updateLevel > 0)
				--m_updateLevel;
			if (m_updateLevel == 0)
				m_edit.ShowText();
		}

		#endregion

		internal void OnDocumentChanged(Position<Document> a_endOfChange)
		{
			if (ResetSelectionOnUpdate)
				m_selection.Set(a_endOfChange, a_endOfChange);
			else
				m_selection.Set(m_selection.Start, m_selection.End);
			if (m_updateLevel == 0)
				m_edit.ShowText();
		}

		internal void OnSelectionSet()
		{
			m_edit.ShowSelection();
			m_edit.OnSelectionChanged();
		}
	}
}
