/*
 * Hosts an editor control in a document window and ties it to a text holder object of type C.
 * ExecuteCommand turns each editor command into change records made of the new text and two
 * character offsets, then passes them to the modification manager. TextChangedHandler works the
 * other way: it turns a notification's flat offsets and text into an insert, delete or replace
 * command on the editor's document. An Edit menu built for merging offers clipboard, select-all
 * and go-to-line actions; clipboard actions are passed on to the editor. Find runs a regex search
 * row by row from the caret, can wrap around, and selects the match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.ScriptEditor;
using Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit;
using Veltelio.Postprocessor.Controls.uicDialogs;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  /// <summary>
  /// Generic over the holder type C so one view can serve several kinds of text object; the holder
  /// is given to the base window and also kept here for TextHolder and the notification filter.
  /// </summary>
  public class guiTextViewBase<C> : guiDocumentWindow, IExecutor, ISelectedPositionContainer, ITextView
  {
    #region Constructors

    ////////////////////////////////////////////////////////////////////////
    //
    // Constructors
    //
    //  Initialization, doesn't belong in the generated code
    //
    public guiTextViewBase(C a_text)
      : base(a_text)
    {
      // Stored before InitializeComponent runs, so overrides of InitializeComponent or
      // PostInitializeComponent can already read TextHolder.
      m_textHolder = a_text;
      // Creates m_textView, so the lines below that touch the editor must come after this call.
      InitializeComponent();
      InitializeMainMenu();
      // Makes this window the parent of the editor's document.
      m_textView.Document.Parent = this;
      m_textView.ActiveView.AllowLineNumbers = true;
      // Selection moves are passed on as status info through OnSelectedPositionChanged.
      m_textView.SelectionChanged += new EventHandler<SelectionChangedEventArgs>(m_textView_SelectionChanged);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Returns the holder given to the constructor, not the editor's own document.
    /// </summary>
    public override object Document
    {
      get
      {
        return m_textHolder;
      }
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Parameters is expected to be an object array: [0] the changed holder, [1] the new text, [2]
    /// and [3] the start and end as flat character indexes.
    /// </summary>
    protected void TextChangedHandler(INotification a_notification)
    {
      // Notifications for any other holder are ignored, so several views can listen to the same
      // source.
      if (!TextHolder.Equals(((object[])a_notification.Parameters)[0] /*dsl object*/))
      {
        return;
      }

      ICommand command;

      int firstCharToUpdate = (int)((object[])a_notification.Parameters)[2];    //start position
      int lastCharToUpdate = (int)((object[])a_notification.Parameters)[3];      //end position
      string newText = ((object[])a_notification.Parameters)[1].ToString();    //text which replaces/deletes/inserts

      //if start position == end position, then the text was inserted there
      if (firstCharToUpdate == lastCharToUpdate)
      {
        // Example: start 10, end 10 and text "ab" inserts "ab" at the position of index 10 and
        // removes nothing.
        command = new InsertCommand(m_textView.Document, newText, m_textView.Document.IndexToPosition(firstCharToUpdate));
      }
        //if newText is null or empty, update is a backspace
      else if (string.IsNullOrEmpty(newText))
      {
        // Example: start 4, end 9 and empty text removes the five characters between those
        // positions.
        command = new DeleteCommand(m_textView.Document, m_textView.Document.IndexToPosition(firstCharToUpdate), m_textView.Document.IndexToPosition(lastCharToUpdate));
      }
        //otherwise, update means replacing text from start position up to end position
      else
      {
        // Example: start 4, end 9 and text "xyz" replaces those five characters with three.
        command = new UpdateCommand(m_textView.Document, newText, m_textView.Document.IndexToPosition(firstCharToUpdate), m_textView.Document.IndexToPosition(lastCharToUpdate));
      }

      //execute command in Editor's document
      m_textView.Document.ExecuteCommand(command, true);
    }

    #endregion

    #region Overridden Methods

    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);

      // Moves keyboard focus from the window on to the editor so typing goes straight into the
      // text.
      m_textView.Focus();
    }

    public override string SelectedText
    {
      get
      {
        // An empty range, such as a bare caret, yields an empty string, not null.
        if (m_textView.ActiveView.Selection.Range.IsEmpty())
          return string.Empty;
        return m_textView.ActiveView.Document.GetText(m_textView.ActiveView.Selection.Range.Start, m_textView.ActiveView.Selection.Range.End);
      }
    }

    public override object DocumentSelection
    {
      get
      {
        return m_textView.ActiveView.Selection.Range;
      }

      // Accepts either a Range<Document> or an int array of two flat character indexes; a value of
      // any other type leaves the selection as it is.
      set
      {
        Range<Document> documentSelection = new Range<Document>();

        // Check if selection is Range<Document> type
        if (value.GetType() == documentSelection.GetType())
        {
          documentSelection = (Range<Document>)value;
          m_textView.ActiveView.Selection.SetSelection(documentSelection.Start, documentSelection.End);
          return;
        }

        int[] rangeArray = new int[2];
        // Check if selection is int array type
        if (value.GetType() == rangeArray.GetType())
        {
          // Element 0 is the start index and element 1 the end index; indexes are turned into
          // row/column positions by the document.
          int beginPosition = ((int[])value)[0];
          int lastPosition = ((int[])value)[1];

          Position<Document> startPosition = m_textView.Document.IndexToPosition(beginPosition);
          Position<Document> endPosition = m_textView.Document.IndexToPosition(lastPosition);
          m_textView.ActiveView.Selection.SetSelection(startPosition, endPosition);
          return;
        }
      }
    }
    #endregion

    #region Methods Added


    /// <summary>
    /// Builds the editor control and lays out the window; virtual so derived views can replace the
    /// layout.
    /// </summary>
    protected virtual void InitializeComponent()
    {
      m_textView = new Edit();
      m_textView.Document.ActiveView.ResetSelectionOnUpdate = false;
      SuspendLayout();
      // 
      // m_textView
      // 
      m_textView.BackColor = System.Drawing.SystemColors.Control;
      m_textView.BorderStyle = BorderStyle.FixedSingle;
      m_textView.Dock = DockStyle.Fill;
      m_textView.ForeColor = System.Drawing.SystemColors.WindowText;
      m_textView.Location = new System.Drawing.Point(0, 4);
      m_textView.Margin = new System.Windows.Forms.Padding(0);
      m_textView.Name = "m_textView";
      m_textView.Size = new System.Drawing.Size(292, 262);
      m_textView.TabIndex = 2;
      m_textView.WordWrap = false;
      // 
      // guiScriptView
      // 
      PostInitializeComponent();
      ClientSize = new System.Drawing.Size(292, 266);
      Controls.Add(m_textView);
      Name = "guiScriptView";
      Padding = new Padding(0, 4, 0, 0);
      ResumeLayout(false);
    }

    /// <summary>
    /// Empty hook for derived classes; see the call in InitializeComponent.
    /// </summary>
    protected virtual void PostInitializeComponent()
    {
    }

    public Edit Editor
    {
      get
      {
        return m_textView;
      }
    }

    private void InitializeMainMenu()
    {
      // Create main menu
      m_mainMenu = new MenuStrip();
      m_menuItemEdit = new ToolStripMenuItem(Strings.s71256019);

      // MatchOnly makes this Edit item merge into a host menu item with matching text rather than
      // add a second Edit menu.
      m_menuItemEdit.MergeAction = MergeAction.MatchOnly;

      // Create popup menu
      m_menuItemSeparator1 = new ToolStripSeparator();
      // Insert with rising MergeIndex values 2 to 10 places the separators and commands into the
      // host's Edit menu in the order listed in AddRange below.
      m_menuItemSeparator1.MergeAction = MergeAction.Insert;
      m_menuItemSeparator1.MergeIndex = 2;

      m_menuItemCut = new uicMenuItem(Strings.sCut);
      m_menuItemCut.Enabled = true;
      m_menuItemCut.ShortcutKeys = Keys.X | Keys.Control;
      m_menuItemCut.ShowShortcutKeys = true;
      m_menuItemCut.MergeAction = MergeAction.Insert;
      m_menuItemCut.MergeIndex = 3;

      m_menuItemCopy = new uicMenuItem(Strings.sCopy);
      m_menuItemCopy.Enabled = true;
      m_menuItemCopy.ShortcutKeys = Keys.C | Keys.Control;
      m_menuItemCopy.ShowShortcutKeys = true;
      m_menuItemCopy.MergeAction = MergeAction.Insert;
      m_menuItemCopy.MergeIndex = 4;

      m_menuItemPaste = new uicMenuItem(Strings.sPaste);
      m_menuItemPaste.Enabled = true;
      m_menuItemPaste.ShortcutKeys = Keys.V | Keys.Control;
      m_menuItemPaste.ShowShortcutKeys = true;
      m_menuItemPaste.MergeAction = MergeAction.Insert;
      m_menuItemPaste.MergeIndex = 5;

      m_menuItemDelete = new uicMenuItem(Strings.sDelete);
      m_menuItemDelete.ShortcutKeys = Keys.Delete;
      m_menuItemDelete.ShowShortcutKeys = true;
      m_menuItemDelete.MergeAction = MergeAction.Insert;
      m_menuItemDelete.MergeIndex = 6;

      m_menuItemSeparator2 = new ToolStripSeparator();
      m_menuItemSeparator2.MergeAction = MergeAction.Insert;
      m_menuItemSeparator2.MergeIndex = 7;

      m_menuItemSelectAll = new uicMenuItem(Strings.sSelectAll);
      m_menuItemSelectAll.ShortcutKeys = Keys.A | Keys.Control;
      m_menuItemSelectAll.ShowShortcutKeys = true;
      m_menuItemSelectAll.MergeAction = MergeAction.Insert;
      m_menuItemSelectAll.MergeIndex = 8;

      m_menuItemSeparator3 = new ToolStripSeparator();
      m_menuItemSeparator3.MergeAction = MergeAction.Insert;
      m_menuItemSeparator3.MergeIndex = 9;

      m_menuItemGoToLine = new ToolStripMenuItem(Strings.sGoTo);
      m_menuItemGoToLine.ShortcutKeys = Keys.G | Keys.Control;
      m_menuItemGoToLine.ShowShortcutKeys = true;
      m_menuItemGoToLine.MergeAction = MergeAction.Insert;
      m_menuItemGoToLine.MergeIndex = 10;

      // Cut, copy, paste and delete handlers pass the click on to the editor's own handlers.
      AttachMenuItemClickEvent(m_menuItemCut, new EventHandler(CutHandler));
      AttachMenuItemClickEvent(m_menuItemCopy, new EventHandler(CopyHandler));
      AttachMenuItemClickEvent(m_menuItemPaste, new EventHandler(PasteHandler));
      AttachMenuItemClickEvent(m_menuItemDelete, new EventHandler(DeleteHandler));
      AttachMenuItemClickEvent(m_menuItemSelectAll, new EventHandler(SelectAllHandler));
      AttachMenuItemClickEvent(m_menuItemGoToLine, new EventHandler(GoToLineHandler));

      m_mainMenu.Items.Add(m_menuItemEdit);
      m_menuItemEdit.DropDownItems.AddRange(new ToolStripItem[]
                                 {
                                    m_menuItemSeparator1,
                                    m_menuItemCut, m_menuItemCopy, m_menuItemPaste, m_menuItemDelete,
                                    m_menuItemSeparator2,
                                    m_menuItemSelectAll,
                                    m_menuItemSeparator3,
                                    m_menuItemGoToLine
                                 });
    }

    public override MenuStrip MenuStrip
    {
      get
      {
        return m_mainMenu;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing) {
        // components is never assigned in this class, so the null check avoids disposing a
        // container that doesn't exist.
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    public void SelectAllHandler(object sender, EventArgs args)
    {

      // On an empty document nothing is selected.
      if (m_textView.Document.Text.Length > 0)
      {
        // Selects from index 0 to the text length, so the whole text is covered.
        m_textView.ActiveView.Selection.SetSelection(m_textView.Document.IndexToPosition(0), m_textView.Document.IndexToPosition(m_textView.Document.Text.Length));
      }
    }

    public void GoToLineHandler(object sender, EventArgs args)
    {
      using(uicGoToLineDlg goToLineDlg = new uicGoToLineDlg())
      {
        // The dialog works with 1-based line numbers, so the current line is shown as Line + 1.
        goToLineDlg.MaxLineValue = m_textView.ActiveView.Rows.Count;
        goToLineDlg.Line = m_textView.ActiveView.Selection.End.Line + 1;

        if(goToLineDlg.ShowDialog(this) == DialogResult.OK)
        {
          // Converts back to 0-based and clamps. Example: with 120 rows, input 0 gives row 0 and
          // input 500 gives row 119.
          int line = goToLineDlg.Line - 1;
          line = Math.Max(line, 0);
          line = Math.Min(line, m_textView.ActiveView.Rows.Count - 1);
          Position<Document> pos = new Position<Document>(line, 0);
          // Start and end are the same position, so this places the caret at column 0 of that row
          // without selecting text.
          m_textView.ActiveView.Selection.SetSelection(pos, pos);
        }
      }
    }

    public void DeleteHandler(object sender, EventArgs args)
    {
      m_textView.DeleteHandler(sender, args);
    }

    public void CopyHandler(object sender, EventArgs args)
    {
      m_textView.CopyHandler(sender, args);
    }

    public void CutHandler(object sender, EventArgs args)
    {
      m_textView.CutHandler(sender, args);
    }

    public void PasteHandler(object sender, EventArgs args)
    {
      m_textView.PasteHandler(sender, args);
    }
    #endregion

    #region Search


    /// <summary>
    /// Searches forward only; the base call runs first, then the match, if any, becomes the new
    /// selection.
    /// </summary>
    public override void Find(string a_searchString, uicSearchSettings a_settings)
    {
      base.Find(a_searchString, a_settings);

      Range<Document> result = SearchDown(a_searchString, a_settings);
      
      // A match equal to the current selection counts as failed. Example: with one occurrence
      // already selected, the wrap-around search finds that same text again, so the search reports
      // failure.
      if(result.Equals(Range<Document>.Invalid) || result.Equals(m_textView.Document.ActiveView.Selection.Range))
      {
        OnSearchFinished(new uicParameterizedEventArgs<eSearchResultType>(eSearchResultType.Failed));
      }
      else
      {
        OnSearchFinished(new uicParameterizedEventArgs<eSearchResultType>(eSearchResultType.Successful));

        m_textView.Document.ActiveView.Selection.Start = result.Start;
        m_textView.Document.ActiveView.Selection.End = result.End;
      }
    }


    /// <summary>
    /// Looks for the text starting at the later end of the selection: first the rest of the caret
    /// row, then the following rows, then, if WrapAround is set, the earlier rows and finally the
    /// caret row's part before the caret.
    /// </summary>
    private Range<Document> SearchDown(string a_searchString, uicSearchSettings a_settings)
    {
      RegexOptions regexOptions = RegexOptions.Multiline | RegexOptions.CultureInvariant;
      if(!a_settings.MatchCase)
        regexOptions |= RegexOptions.IgnoreCase;

      string searchString = a_searchString;
      // The escaped text is put in group 1, so the match position can be read from that group even
      // when whole-word mode adds boundary characters around it.
      string pattern = "(" + Regex.Escape(searchString) + ")";

      // Whole-word mode requires a line boundary or a Unicode separator, punctuation or symbol
      // character on each side of the text.
      if(a_settings.MatchWholeWord)
        pattern = @"(?:^|[\p{Z}+, \p{P}+, \p{S}+])" + pattern + @"(?:$|[\p{Z}+, \p{P}+, \p{S}+])";

      Position<Document> activeCaretPosition = m_textView.Document.ActiveView.Selection.Start.Max(m_textView.Document.ActiveView.Selection.End);

      DocumentRowCollection rows = m_textView.Document.Rows;

      // search in the first row in caret position
      if(activeCaretPosition.Character < rows[activeCaretPosition.Line].TextLength)
      {
        // The regex runs on the row text from the caret onward, so the group index is relative to
        // the caret. Example: row "x = foo + foo" with caret at 6 gives substring "o + foo", group
        // index 4, and range 10 to 13.
        Match match = Regex.Match(rows[activeCaretPosition.Line].Text.Substring(activeCaretPosition.Character), pattern, regexOptions);
        if(match.Success)
          return new Range<Document>(activeCaretPosition.Line, activeCaretPosition.Character + match.Groups[1].Index, activeCaretPosition.Line, activeCaretPosition.Character + match.Groups[1].Index + searchString.Length);
      }

      // search in the next rows
      for(int line = activeCaretPosition.Line + 1; line < m_textView.Document.Rows.Count; ++line)
      {
        Match match = Regex.Match(rows[line].Text, pattern, regexOptions);
        if(match.Success)
          return new Range<Document>(line, match.Groups[1].Index, line, match.Groups[1].Index + searchString.Length);
      }

      // search in the first row in the case of wrap around
      if(a_settings.WrapAround)
      {
        for(int line = 0; line < activeCaretPosition.Line; ++line)
        {
          Match match = Regex.Match(rows[line].Text, pattern, regexOptions);
          if(match.Success)
            return new Range<Document>(line, match.Groups[1].Index, line, match.Groups[1].Index + searchString.Length);
        }

        if(activeCaretPosition.Character > 0)
        {
          // Only the part before the caret is searched, so text at or after the caret is not
          // matched a second time.
          Match match = Regex.Match(rows[activeCaretPosition.Line].Text.Substring(0, Math.Min(activeCaretPosition.Character, rows[activeCaretPosition.Line].TextLength)), pattern, regexOptions);
          if(match.Success)
            return new Range<Document>(activeCaretPosition.Line, match.Groups[1].Index, activeCaretPosition.Line, match.Groups[1].Index + searchString.Length);
        }
      }

      return Range<Document>.Invalid;
    }

    /// <summary>
    /// Mirrors SearchDown backward from the earlier end of the selection; RightToLeft makes each
    /// row give its last match first.
    /// </summary>
    private Range<Document> SearchUp(string a_searchString, uicSearchSettings a_settings)
    {
      RegexOptions regexOptions = RegexOptions.Multiline | RegexOptions.RightToLeft | RegexOptions.CultureInvariant;
      if(!a_settings.MatchCase)
        regexOptions |= RegexOptions.IgnoreCase;

      string searchString = a_searchString;
      string pattern = "(" + Regex.Escape(searchString) + ")";

      if(a_settings.MatchWholeWord)
        pattern = @"(?:^|[\p{Z}+, \p{P}+, \p{S}+])" + pattern + @"(?:$|[\p{Z}+, \p{P}+, \p{S}+])";

      Position<Document> activeCaretPosition = m_textView.Document.ActiveView.Selection.Start.Min(m_textView.Document.ActiveView.Selection.End);

      DocumentRowCollection rows = m_textView.Document.Rows;

      // search in the first row in caret position
      if(activeCaretPosition.Character > 0)
      {
        // Only the text before the caret is searched, so the group index is already a column in
        // the row.
        Match match = Regex.Match(rows[activeCaretPosition.Line].Text.Substring(0, activeCaretPosition.Character), pattern, regexOptions);
        if(match.Success)
          return new Range<Document>(activeCaretPosition.Line, match.Groups[1].Index, activeCaretPosition.Line, match.Groups[1].Index + searchString.Length);
      }

      // search in the prev rows
      for(int line = activeCaretPosition.Line - 1; line >= 0; --line)
      {
        Match match = Regex.Match(rows[line].Text, pattern, regexOptions);
        if(match.Success)
          return new Range<Document>(line, match.Groups[1].Index, line, match.Groups[1].Index + searchString.Length);
      }

      // search in the last row in the case of wrap around
      if(a_settings.WrapAround)
      {
        // Wrap-around goes from the last row down to the row below the caret.
        for(int line = rows.Count - 1; line > activeCaretPosition.Line; --line)
        {
          Match match = Regex.Match(rows[line].Text, pattern, regexOptions);
          if(match.Success)
            return new Range<Document>(line, match.Groups[1].Index, line, match.Groups[1].Index + searchString.Length);
        }

        if(activeCaretPosition.Character < rows[activeCaretPosition.Line].TextLength)
        {
          // The caret row's part after the caret is searched last, and its indexes are moved by
          // the caret column.
          Match match = Regex.Match(rows[activeCaretPosition.Line].Text.Substring(activeCaretPosition.Character), pattern, regexOptions);
          if(match.Success)
            return new Range<Document>(activeCaretPosition.Line, activeCaretPosition.Character + match.Groups[1].Index, activeCaretPosition.Line, activeCaretPosition.Character + match.Groups[1].Index + searchString.Length);
        }
      }

      return Range<Document>.Invalid;
    }


    #endregion

    #region Implementaion of IExecutor

    /// <summary>
    /// Makes the editor redraw the whole document while keeping the user's selection.
    /// </summary>
    protected virtual void UpdateText()
    {
      // Saved first because the update over the full range may move the selection.
      Range<Document> rangeOld = ActiveSelection;

      // select all
      Position<Document> startPosition = new Position<Document>(0, 0);
      int line = m_textView.Document.Rows.Count - 1;
      // The end position is the last row at its text length, so the update covers every character.
      Position<Document> endPosition = new Position<Document>(line, m_textView.Document.Rows[line].TextLength);
      m_textView.ActiveView.BeginTextUpdated(startPosition, endPosition);
      m_textView.ActiveView.EndTextUpdated(startPosition, endPosition);

      // select same old text
      m_textView.ActiveView.Selection.Range = rangeOld;
    }

    public Range<Document> ActiveSelection
    {
      get
      {
        return m_textView.ActiveView.Selection.Range;
      }
      set
      {
        m_textView.ActiveView.Selection.SetSelection(value.Start, value.End);
      }
    }

    protected void m_textView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Raised only when a listener is attached, with the selection start as line and character.
      if(OnSelectedPositionChanged != null)
        // Display status info
        OnSelectedPositionChanged(e.StartPosition.Line, e.StartPosition.Character);
    }

    /// <summary>
    /// Sends an editor command to the modification manager as one TextChange on the holder, with
    /// one change record for each sub-command.
    /// </summary>
    public virtual void ExecuteCommand(ICommand command)
    {
      // m_isTextChanging is true only while this call runs; derived views can test it.
      m_isTextChanging = true;
      domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TextChange, new object[]
                                                                                                {
                                                                                                  m_textHolder, command.Commands.Select(o =>
                                                                                                    {
                                                                                                      string textToApply = o.Text;
                                                                                                      if(textToApply.EndsWith("\r")) //workaround for method which remove second symbol if text ends with just "\r", not "\r\n"
                                                                                                        textToApply += "\n";

                                                                                                      // Each offset is the length of the text from the
                                                                                                      // document start up to a position, which turns a
                                                                                                      // row/column position into a flat character index.
                                                                                                      return new domTextChangeInfo(textToApply, o.Document.GetText(default(Position<Document>), o.StartPosition).Length,
                                                                                                                                                o.Document.GetText(default(Position<Document>), o.EndPosition).Length);
                                                                                                    })
                                                                                                }
        );

      m_isTextChanging = false;
    }
    #endregion

    #region Implementation of ISelectedPositionContainer

    public event guiOnSelectedPositionChanged OnSelectedPositionChanged;
    #endregion

    public C TextHolder
    {
      get
      {
        return m_textHolder;
      }
    }

    /// <summary>
    /// Set and cleared by ExecuteCommand.
    /// </summary>
    protected bool m_isTextChanging;
    private C m_textHolder;
    /// <summary>
    /// The editor control; created in InitializeComponent and returned by Editor.
    /// </summary>
    protected Edit m_textView;
    protected ToolStripMenuItem m_menuItemEdit;
    protected ToolStripMenuItem m_menuItemCut;
    protected ToolStripMenuItem m_menuItemCopy;
    protected ToolStripMenuItem m_menuItemPaste;
    protected ToolStripMenuItem m_menuItemDelete;
    protected ToolStripMenuItem m_menuItemSelectAll;
    protected ToolStripMenuItem m_menuItemGoToLine;
    protected ToolStripSeparator m_menuItemSeparator1;
    protected ToolStripSeparator m_menuItemSeparator2;
    protected ToolStripSeparator m_menuItemSeparator3;
    /// <summary>
    /// Holds the Edit menu built in InitializeMainMenu; the host window reads it through the
    /// MenuStrip property.
    /// </summary>
    protected MenuStrip m_mainMenu;
    // Required by the Windows Form Designer
    protected System.ComponentModel.IContainer components;
  }
}
