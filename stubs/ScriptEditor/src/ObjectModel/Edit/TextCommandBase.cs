// Stand-in for the script editor core's text edit commands (vendored editor, no registry serves it): what the
// insert, delete and update commands share.
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit
{
	/// <summary>
	/// Replaces the text between two positions of a document; Execute returns the replacement that restores it.
	/// </summary>
	public abstract class TextCommandBase : ICommand
	{
		private readonly Document m_document;
		private readonly string m_text;
		private readonly Position<Document> m_startPosition;
		private readonly Position<Document> m_endPosition;

		protected TextCommandBase(Document a_document, string a_text, Position<Document> a_startPosition, Position<Document> a_endPosition)
		{
			m_document = a_document;
			m_text = a_text ?? string.Empty;
			m_startPosition = a_startPosition;
			m_endPosition = a_endPosition;
		}

		public Document Document
		{
			get { return m_document; }
		}

		public string Text
		{
			get { return m_text; }
		}

		public Position<Document> StartPosition
		{
			get { return m_startPosition; }
		}

		public Position<Document> EndPosition
		{
			get { return m_endPosition; }
		}

		public IEnumerable<ICommand> Commands
		{
			get { yield return this; }
		}

		public ICommand Execute()
		{
			int start = m_document.PositionToIndex(m_startPosition.Min(m_endPosition));
			int end = m_document.PositionToIndex(m_startPosition.Max(m_endPosition));
			string oldText = m_document.Text.Substring(start, end - start);
			m_document.Replace(start, end, m_text);
			return Create(m_document, m_document.IndexToPosition(start), m_document.IndexToPosition(start + m_text.Length), oldText);
		}

		/// <summary>
		/// The command that puts a_text in place of the text between a_start and a_end: an insert where they
		/// meet, a delete where a_text is empty, else an update.
		/// </summary>
		internal static ICommand Create(Document a_document, Position<Document> a_start, Position<Document> a_end, string a_text)
		{
			if (a_start.Equals(a_end))
				return new InsertCommand(a_document, a_text, a_start);
			if (a_text.Length == 0)
				return new DeleteCommand(a_document, a_start, a_end);
			return new UpdateCommand(a_document, a_text, a_start, a_end);
		}
	}
}
