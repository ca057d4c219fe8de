// Stand-in for the script editor control Edit (vendored editor with the product's autocomplete, no registry
// serves it): a RichTextBox showing a Document; edits typed into it become insert/delete/update commands.
// Autocomplete and highlighting settings are only stored.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit;

namespace Veltelio.Postprocessor.Controls.ScriptEditor
{
	public class Edit : Control
	{
		private static readonly List<string> s_assemblyNames = new List<string>();
		private static readonly Dictionary<string, Type> s_keywords = new Dictionary<string, Type>();

		private readonly RichTextBox m_textBox;
		private readonly Document m_document;
		private readonly EditView m_view;
		private readonly AutoCompleteProvider m_autoComplete = new AutoCompleteProvider();
		private Range<Document> m_shownSelection;
		private bool m_showing;
		private bool m_userEdit;

		public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

		public Edit()
		{
			m_document = new Document();
			m_view = new EditView(this, m_document);
			m_document.ActiveView = m_view;
			TabSize = 4;
			KeepTabs = true;

			m_textBox = new RichTextBox();
			m_textBox.Dock = DockStyle.Fill;
			m_textBox.AcceptsTab = true;
			m_textBox.HideSelection = false;
			m_textBox.DetectUrls = false;
			m_textBox.TextChanged += TextBox_TextChanged;
			m_textBox.SelectionChanged += TextBox_SelectionChanged;
			m_textBox.KeyDown += TextBox_KeyDown;
			Controls.Add(m_textBox);
		}

		#region Autocomplete (stored only)

		public static void AddAssemblyName(string a_assemblyName)
		{
			if (!s_assemblyNames.Contains(a_assemblyName))
				s_assemblyNames.Add(a_assemblyName);
		}

		public static void CollectKeywords(string a_name, Type a_type)
		{
			s_keywords[a_name] = a_type;
		}

		public AutoCompleteProvider AutoComplete
		{
			get { return m_autoComplete; }
		}

		public bool AutoCompleteEnabled { get; set; }

		#endregion

		#region Properties

		public Document Document
		{
			get { return m_document; }
		}

		public IView ActiveView
		{
			get { return m_view; }
		}

		public bool WordWrap
		{
			get { return m_textBox.WordWrap; }
			set { m_textBox.WordWrap = value; }
		}

		/// <summary>Number of spaces a Tab key gives when KeepTabs is off.</summary>
		public int TabSize { get; set; }

		public bool KeepTabs { get; set; }

		public BorderStyle BorderStyle
		{
			get { return m_textBox.BorderStyle; }
			set { m_textBox.BorderStyle = value; }
		}

		internal int PageRowCount
		{
			get { return Math.Max(1, m_textBox.ClientSize.Height / Math.Max(1, m_textBox.Font.Height)); }
		}

		private string BoxText
		{
			get { return m_textBox.Text.Replace("\r\n", "\n").Replace('\r', '\n'); }
		}

		#endregion

		#region Clipboard and edit handlers

		public void CopyHandler(object sender, EventArgs args)
		{
			Range<Document> range = m_view.Selection.Range;
			if (!range.IsEmpty())
				Clipboard.SetText(m_document.GetText(range.Start, range.End));
		}

		public void CutHandler(object sender, EventArgs args)
		{
			if (m_view.Selection.Range.IsEmpty())
				return;
			CopyHandler(sender, args);
			ReplaceSelection(string.Empty);
		}

		public void PasteHandler(object sender, EventArgs args)
		{
			string text = Clipboard.GetText();
			if (!string.IsNullOrEmpty(text))
				ReplaceSelection(text);
		}

		/// <summary>
		/// Deletes the selection, or with none the character (or line break) after the caret.
		/// </summary>
		public void DeleteHandler(object sender, EventArgs args)
		{
			Selection selection = m_view.Selection;
			if (selection.Range.IsEmpty())
			{
				Position<Document> caret = selection.End;
				if (caret.Character < m_document.Rows[caret.Line].TextLength)
					selection.SetSelection(caret, new Position<Document>(caret.Line, caret.Character + 1));
				else if (caret.Line + 1 < m_document.Rows.Count)
					selection.SetSelection(caret, new Position<Document>(caret.Line + 1, 0));
				else
					return;
			}
			ReplaceSelection(string.Empty);
		}

		/// <summary>
		/// Puts a_text in place of the selection through the document's commands; the caret goes after it.
		/// </summary>
		private void ReplaceSelection(string a_text)
		{
			Position<Document> start = m_view.Selection.Start.Min(m_view.Selection.End);
			Position<Document> end = m_view.Selection.Start.Max(m_view.Selection.End);
			int startIndex = m_document.PositionToIndex(start);
			m_document.ExecuteCommand(TextCommandBase.Create(m_document, start, end, a_text), false);
			Position<Document> caret = m_document.IndexToPosition(startIndex + a_text.Length);
			m_view.Selection.SetSelection(caret, caret);
		}

		#endregion

		#region Showing the document

		/// <summary>
		/// Shows the document's text (if the control does not already) and the selection.
		/// </summary>
		internal void ShowText()
		{
			// While a typed edit is being applied, the control already shows text and caret.
			string text = m_document.ViewText;
			if (m_userEdit && BoxText == text)
				return;
			if (BoxText != text)
			{
				m_showing = true;
				try
				{
					m_textBox.Text = text;
				}
				finally
				{
					m_showing = false;
				}
			}
			ShowSelection();
			if (!m_shownSelection.Equals(m_view.Selection.Range))
				OnSelectionChanged();
		}

		internal void ShowSelection()
		{
			int start = m_document.PositionToViewIndex(m_view.Selection.Start);
			int end = m_document.PositionToViewIndex(m_view.Selection.End);
			m_showing = true;
			try
			{
				m_textBox.Select(Math.Min(start, end), Math.Abs(end - start));
			}
			finally
			{
				m_showing = false;
			}
		}

		internal void ScrollToLine(int a_line)
		{
			m_showing = true;
			try
			{
				m_textBox.Select(m_document.PositionToViewIndex(new Position<Document>(a_line, 0)), 0);
				m_textBox.ScrollToCaret();
			}
			finally
			{
				m_showing = false;
			}
			TakeSelectionFromBox();
		}

		internal void OnSelectionChanged()
		{
			m_shownSelection = m_view.Selection.Range;
			if (SelectionChanged != null)
				SelectionChanged(this, new SelectionChangedEventArgs(m_view.Selection.Start, m_view.Selection.End));
		}

		private void TakeSelectionFromBox()
		{
			Position<Document> start = m_document.ViewIndexToPosition(m_textBox.SelectionStart);
			Position<Document> end = m_document.ViewIndexToPosition(m_textBox.SelectionStart + m_textBox.SelectionLength);
			// The same range taken the other way round is the selection already held.
			if (m_shownSelection.Equals(new Range<Document>(start, end)) || m_shownSelection.Equals(new Range<Document>(end, start)))
				return;
			m_view.Selection.Set(start, end);
			OnSelectionChanged();
		}

		#endregion

		#region Control events

		/// <summary>
		/// Turns what was typed into the control into a command on the document: the changed stretch lies
		/// between the text both versions begin and end with.
		/// </summary>
		private void TextBox_TextChanged(object sender, EventArgs e)
		{
			if (m_showing)
				return;
			string newText = BoxText;
			string oldText = m_document.ViewText;
			if (newText == oldText)
				return;

			int prefix = 0;
			int maxPrefix = Math.Min(newText.Length, oldText.Length);
			while (prefix < maxPrefix && newText[prefix] == oldText[prefix])
				++prefix;
			int suffix = 0;
			while (suffix < maxPrefix - prefix && newText[newText.Length - 1 - suffix] == oldText[oldText.Length - 1 - suffix])
				++suffix;

			Position<Document> start = m_document.ViewIndexToPosition(prefix);
			Position<Document> end = m_document.ViewIndexToPosition(oldText.Length - suffix);
			string inserted = newText.Substring(prefix, newText.Length - suffix - prefix).Replace("\n", m_document.LineBreak);

			m_userEdit = true;
			try
			{
				m_document.ExecuteCommand(TextCommandBase.Create(m_document, start, end, inserted), false);
			}
			finally
			{
				m_userEdit = false;
			}
			// An edit the document did not take is undone in the control.
			if (BoxText != m_document.ViewText)
				ShowText();
			else
				TakeSelectionFromBox();
		}

		private void TextBox_SelectionChanged(object sender, EventArgs e)
		{
			// A text change not yet taken into the document comes first (see TextBox_TextChanged).
			if (m_showing || m_userEdit || BoxText.Length != m_document.ViewText.Length)
				return;
			TakeSelectionFromBox();
		}

		private void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Tab && !KeepTabs)
			{
				e.SuppressKeyPress = true;
				m_textBox.SelectedText = new string(' ', Math.Max(1, TabSize));
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			m_textBox.Focus();
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			m_textBox.BackColor = BackColor;
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			m_textBox.ForeColor = ForeColor;
		}

		#endregion
	}
}
