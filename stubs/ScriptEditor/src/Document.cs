// Stand-in for the script editor core's Document (vendored editor, no registry serves it): the edited text, its
// rows and the mapping between positions and character indexes.
using System;
using System.Text;
using Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit;

namespace Veltelio.Postprocessor.Controls.ScriptEditor
{
	/// <summary>
	/// Text of an editor, kept exactly as set (line breaks included); rows and positions are read from it.
	/// </summary>
	public class Document
	{
		private string m_text = string.Empty;
		private readonly DocumentRowCollection m_rows = new DocumentRowCollection();
		private readonly DocumentFormatter m_formatter = new DocumentFormatter();
		private string m_lineBreak;

		public Document()
		{
			m_lineBreak = m_rows.Build(m_text);
		}

		#region Properties

		public string Text
		{
			get { return m_text; }
			set { Replace(0, m_text.Length, value ?? string.Empty); }
		}

		public DocumentRowCollection Rows
		{
			get { return m_rows; }
		}

		public IView ActiveView { get; internal set; }

		/// <summary>
		/// Receives the commands of edits made in the editor (see ExecuteCommand).
		/// </summary>
		public IExecutor Parent { get; set; }

		public DocumentFormatter Formatter
		{
			get { return m_formatter; }
		}

		/// <summary>
		/// Line break that text typed into the editor gets: the first one in the text, else the system's.
		/// </summary>
		internal string LineBreak
		{
			get { return m_lineBreak ?? Environment.NewLine; }
		}

		/// <summary>
		/// The text as the editor control shows it: rows joined by '\n'.
		/// </summary>
		internal string ViewText
		{
			get
			{
				StringBuilder builder = new StringBuilder(m_text.Length);
				for (int i = 0; i < m_rows.Count; ++i)
				{
					if (i > 0)
						builder.Append('\n');
					builder.Append(m_rows[i].Text);
				}
				return builder.ToString();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Position of a character index of Text; an index out of the text is clamped to it, one inside a
		/// line break gives the end of its row.
		/// </summary>
		public Position<Document> IndexToPosition(int a_index)
		{
			a_index = Math.Max(0, Math.Min(a_index, m_text.Length));
			int line = m_rows.FindRow(a_index, false);
			return new Position<Document>(line, Math.Min(a_index - m_rows[line].Start, m_rows[line].TextLength));
		}

		/// <summary>
		/// Character index in Text of a position, clamped to the rows there are.
		/// </summary>
		public int PositionToIndex(Position<Document> a_position)
		{
			DocumentRow row = m_rows[Math.Max(0, Math.Min(a_position.Line, m_rows.Count - 1))];
			return row.Start + Math.Max(0, Math.Min(a_position.Character, row.TextLength));
		}

		/// <summary>
		/// Text between two positions, in either order.
		/// </summary>
		public string GetText(Position<Document> a_start, Position<Document> a_end)
		{
			int start = PositionToIndex(a_start.Min(a_end));
			int end = PositionToIndex(a_start.Max(a_end));
			return m_text.Substring(start, end - start);
		}

		/// <summary>
		/// Runs a command on this document. Unless a_direct, a command goes to the Parent when there is one: the
		/// parent applies it to the text's owner, whose change comes back here as a direct command.
		/// </summary>
		public void ExecuteCommand(ICommand a_command, bool a_direct)
		{
			if (!a_direct && Parent != null)
				Parent.ExecuteCommand(a_command);
			else
				a_command.Execute();
		}

		internal Position<Document> Clamp(Position<Document> a_position)
		{
			return IndexToPosition(PositionToIndex(a_position));
		}

		internal Position<Document> ViewIndexToPosition(int a_viewIndex)
		{
			int line = m_rows.FindRow(Math.Max(0, a_viewIndex), true);
			return new Position<Document>(line, Math.Min(Math.Max(0, a_viewIndex - m_rows[line].ViewStart), m_rows[line].TextLength));
		}

		internal int PositionToViewIndex(Position<Document> a_position)
		{
			Position<Document> position = Clamp(a_position);
			return m_rows[position.Line].ViewStart + position.Character;
		}

		/// <summary>
		/// Replaces the characters from a_start up to a_end of Text and lets the view show the change.
		/// </summary>
		internal void Replace(int a_start, int a_end, string a_text)
		{
			m_text = m_text.Substring(0, a_start) + a_text + m_text.Substring(a_end);
			m_lineBreak = m_rows.Build(m_text);
			EditView view = ActiveView as EditView;
			if (view != null)
				view.OnDocumentChanged(IndexToPosition(a_start + a_text.Length));
		}

		#endregion
	}
}
