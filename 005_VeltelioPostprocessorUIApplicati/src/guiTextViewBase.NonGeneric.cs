/*
 * Shows arbitrary text in an editor control docked inside a document window, and adds an Edit
 * menu, search, go-to-line and selection plumbing on top of it. The constructor builds the editor
 * (with a hook for subclasses), then the menu. The menu items merge into a host menu and forward
 * to the editor's own clipboard handlers. Selection changes are routed to
 * OnSelectedPositionChanged as a start line and character. Find searches the document row by row
 * with an escaped regular expression, starting after the current selection and optionally wrapping
 * around. Subclasses supply ExecuteCommand and may override UpdateText.
 */
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.ScriptEditor;
using Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit;
using Veltelio.Postprocessor.Controls.uicDialogs;
using Veltelio.Postprocessor.CommonResources.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// base class to visualize text as part of the P/OP application UI 
    /// </summary>
    /// <remarks>
    /// The text stored inside can be any arbitrary text. Therefore this class
    /// can be used as base class for macro command editor, optfile editor etc.
    /// </remarks>
    public abstract class guiTextViewBase : guiDocumentWindow, IExecutor, ISelectedPositionContainer
    {
        /// <summary>
        /// Backing delegate for OnSelectedPositionChanged; it is null while nobody is subscribed.
        /// </summary>
        private guiOnSelectedPositionChanged m_selectedPositionChanged;
        /// <summary>
        /// Custom accessors add and remove handlers without a lock, so subscriptions made at the
        /// same time from different threads are not lost.
        /// </summary>
        public event guiOnSelectedPositionChanged OnSelectedPositionChanged
        {
            add
            {
                guiOnSelectedPositionChanged lOldHandler;
                guiOnSelectedPositionChanged lCurrentHandler = m_selectedPositionChanged;

                // Compare-and-swap loop: it builds the combined delegate from a snapshot and
                // installs it only if the field still equals that snapshot; otherwise it retries
                // with the newer value. Delegates are immutable, so a lost race simply rebuilds
                // from the fresh value.
                do
                {
                    lOldHandler = lCurrentHandler;
                    guiOnSelectedPositionChanged lNewHandler = (guiOnSelectedPositionChanged)Delegate.Combine(lOldHandler, value);
                    
                                        lCurrentHandler = System.Threading.Interlocked.CompareExchange<guiOnSelectedPositionChanged>(ref m_selectedPositionChanged, lNewHandler, lOldHandler);
                }
                while ((object)lCurrentHandler != (object)lOldHandler);
            }
            remove
            {
                guiOnSelectedPositionChanged lOldHandler;
                guiOnSelectedPositionChanged lCurrentHandler = m_selectedPositionChanged;
                do
                {
                    lOldHandler = lCurrentHandler;
                    // Removing a handler that was never added yields the same delegate, so the
                    // exchange succeeds and the loop ends after one pass.
                    guiOnSelectedPositionChanged lNewHandler = (guiOnSelectedPositionChanged)Delegate.Remove(lOldHandler, value);
                                        lCurrentHandler = System.Threading.Interlocked.CompareExchange<guiOnSelectedPositionChanged>(ref m_selectedPositionChanged, lNewHandler, lOldHandler);
                }
                while ((object)lCurrentHandler != (object)lOldHandler);
            }
        }
        protected bool m_isTextChanging;
        /// <summary>
        /// The editor control. It is created in InitializeComponent and is used by nearly every
        /// member below, so it must exist before the menu or any handler runs.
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
        /// Menu handed to the host through the MenuStrip property; its items carry merge settings
        /// instead of standing alone.
        /// </summary>
        protected MenuStrip m_mainMenu;

        /// <summary>
        /// Disposed in Dispose. Nothing in this class assigns it, so it stays null unless a
        /// subclass sets it.
        /// </summary>
        protected IContainer components;

        /// <summary>
        /// Abstract, so each concrete view decides how editor commands are applied.
        /// </summary>
        public abstract void ExecuteCommand(Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit.ICommand command);

        public guiTextViewBase( object a_text ) : base(a_text) 
        {
            // Must run first: the menu setup and the lines below all use m_textView, which this
            // call creates.
            InitializeComponent();
            InitializeMainMenu();
            //at least text changes will be forwarded to the parent of both (this->text)
            m_textView.Document.Parent = this;
            // Subscribed once the editor exists; from then on each selection change reaches
            // OnSelectedPositionChanged through m_textView_SelectionChanged.
            m_textView.SelectionChanged += m_textView_SelectionChanged;
        }

        /// <summary>
        /// Although the editor control is docked there seems to be a need to
        /// forward the focus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            m_textView.Focus();
        }

        #region ISearchable members

        public override String SelectedText
        {
            get
            {
                // Returns the text between the active view's selection start and end, or an empty
                // string when the selection range is empty.
                if (!m_textView.ActiveView.Selection.Range.IsEmpty())
                {
                    return this.m_textView.ActiveView.Document.GetText(m_textView.ActiveView.Selection.Range.Start, m_textView.ActiveView.Selection.Range.End);
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// The setter accepts either a Range&lt;Document&gt;, which is applied as is, or an int
        /// array of two character indices, which are converted to row and column positions. Values
        /// of any other type are ignored. The getter returns the active view's selection range.
        /// </summary>
        public override Object DocumentSelection
        {
            set
            {
                Range<Document> lTest = new Range<Document>();
                // Exact runtime type comparison; the temporary instance is only used to obtain the
                // type.
                if (value.GetType() == lTest.GetType())
                {
                    lTest = (Range<Document>)value;

                    this.m_textView.ActiveView.Selection.SetSelection(lTest.Start, lTest.End);
                }
                else if (value.GetType() == (new int[2]).GetType())
                {
                    // Example: {10, 15} selects from document index 10 to index 15, each mapped
                    // through IndexToPosition. Only the first two elements are read.
                    Position<Document> lStart = this.m_textView.Document.IndexToPosition(((int[])value)[0]);    
                    Position<Document> lEnd = this.m_textView.Document.IndexToPosition(((int[])value)[1]);
                    this.m_textView.ActiveView.Selection.SetSelection(lStart, lEnd);
                }
            }
            get 
            {                
                return this.m_textView.ActiveView.Selection.Range;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the editor so it fills the window below a 4-pixel top padding.
        /// PostInitializeComponent runs after the editor is configured but before the editor is
        /// added to Controls and before layout resumes. This lets subclass changes take effect
        /// ahead of the first layout.
        /// </summary>
        protected virtual void InitializeComponent()
        {
            m_textView = new Edit();
            m_textView.Document.ActiveView.ResetSelectionOnUpdate = false;
            this.SuspendLayout();

            m_textView.BackColor = System.Drawing.SystemColors.Control;
            m_textView.BorderStyle = BorderStyle.FixedSingle;
            m_textView.Dock = DockStyle.Fill;
            m_textView.ForeColor = System.Drawing.SystemColors.WindowText;
            m_textView.Location = new System.Drawing.Point(0, 4);
            m_textView.Margin = new Padding(0);
            m_textView.Name = "m_textView";
            m_textView.Size = new System.Drawing.Size(292, 262);
            m_textView.TabIndex = 2;
            m_textView.WordWrap = false;

            this.PostInitializeComponent();

            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(m_textView);
            this.Name = "guiScriptView";
            this.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// To be overridden by clients for any addintional operations 
        /// to be done at the end of the InitializeComponent function
        /// </summary>
        protected virtual void PostInitializeComponent()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Exposes the editor control created in InitializeComponent.
        /// </summary>
        public Edit Editor
        {
            get { return m_textView; }
        }

        #endregion

        /// <summary>
        /// Builds an Edit menu meant for merging into the host window's menu. Each child is
        /// inserted at a fixed MergeIndex from 2 to 10 in this order: separator, cut, copy, paste,
        /// delete, separator, select all, separator, go to. The cut, copy, paste, delete and
        /// select-all items are uicMenuItem; go-to is a plain ToolStripMenuItem.
        /// </summary>
        private void InitializeMainMenu()
        {
            m_mainMenu = new MenuStrip();
            m_menuItemEdit = new ToolStripMenuItem( Strings.s71256019);
            // MatchOnly: no second Edit item is added to the host; this item's dropdown entries
            // merge into the host item that matches it.
            m_menuItemEdit.MergeAction = MergeAction.MatchOnly;            
            m_menuItemSeparator1 = new ToolStripSeparator();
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

            // Connects each of the six items to its handler in this class.
            AttachMenuItemClickEvent(m_menuItemCut, new EventHandler(CutHandler));
            AttachMenuItemClickEvent(m_menuItemCopy, new EventHandler(CopyHandler));
            AttachMenuItemClickEvent(m_menuItemPaste, new EventHandler(PasteHandler));
            AttachMenuItemClickEvent(m_menuItemDelete, new EventHandler(DeleteHandler));
            AttachMenuItemClickEvent(m_menuItemSelectAll, new EventHandler(SelectAllHandler));
            AttachMenuItemClickEvent(m_menuItemGoToLine, new EventHandler(GoToLineHandler));

            m_mainMenu.Items.Add(m_menuItemEdit);
            // Added in the same order as their MergeIndex values.
            m_menuItemEdit.DropDownItems.AddRange(new ToolStripItem[] { m_menuItemSeparator1, m_menuItemCut, m_menuItemCopy, m_menuItemPaste, m_menuItemDelete, m_menuItemSeparator2, m_menuItemSelectAll, m_menuItemSeparator3, m_menuItemGoToLine });

        }

        public override MenuStrip MenuStrip
        {
            get
            {
                return m_mainMenu;
            }
        }

        /// <summary>
        /// Disposes components only on an explicit dispose and when it exists; the base class
        /// always gets to clean up afterwards.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region menu item operation handler

        /// <summary>
        /// Selects from index 0 to index Text.Length, which is the whole text. Does nothing for an
        /// empty document.
        /// </summary>
        public void SelectAllHandler(object sender, EventArgs args)
        {
            if (m_textView.Document.Text.Length > 0)
            {
                m_textView.ActiveView.Selection.SetSelection(m_textView.Document.IndexToPosition(0), m_textView.Document.IndexToPosition(m_textView.Document.Text.Length));
            }
        }
        /// <summary>
        /// The dialog shows and accepts 1-based line numbers. The chosen value is converted and
        /// clamped to the existing rows, and the caret moves to column 0 with an empty selection.
        /// Example: with 10 rows, entering 25 gives 24, which is clamped to 9, the last row.
        /// Entering 0 gives -1, which is clamped to 0.
        /// </summary>
        public void GoToLineHandler(object sender, EventArgs args)
        {
            using (uicGoToLineDlg   lDlg = new uicGoToLineDlg())
            {
                lDlg.MaxLineValue = m_textView.ActiveView.Rows.Count;
                lDlg.Line = m_textView.ActiveView.Selection.End.Line + 1; // Note: Selection positions are 0 based
                // Any result other than OK leaves the caret where it was.
                if (lDlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                int lLine = lDlg.Line - 1;
                lLine = Math.Max(lLine, 0);
                lLine = Math.Min(lLine, m_textView.ActiveView.Rows.Count - 1);
                Position<Document> lPos = new Position<Document>(lLine, 0);
                m_textView.ActiveView.Selection.SetSelection(lPos, lPos);
            }
        }
        /// <summary>
        /// Delete, copy, cut and paste are passed unchanged to the editor control's own handlers.
        /// </summary>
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

        #region Search and Search & Replace

        #region Search

        /// <summary>
        /// Runs the base Find first, then searches downward from the selection. A result counts as
        /// a failure when nothing is found or when it equals the current selection, for example
        /// when the only occurrence is already selected and wrapping leads back to it. On success
        /// the event fires before the selection moves, so handlers still see the old selection.
        /// </summary>
        public override void Find(string a_searchString, uicSearchSettings a_settings)
        {
            base.Find(a_searchString, a_settings);

            Range<Document> lNewSelection = SearchDown(a_searchString, a_settings);
            bool lSearchStringNotFound = lNewSelection.Equals(Range<Document>.Invalid) ||
                                         lNewSelection.Equals(this.m_textView.Document.ActiveView.Selection.Range);
            if (lSearchStringNotFound)
            {
                OnSearchFinished(new uicParameterizedEventArgs<eSearchResultType>(eSearchResultType.Failed));
                return;
            }
            OnSearchFinished(new uicParameterizedEventArgs<eSearchResultType>(eSearchResultType.Successful));
            this.m_textView.Document.ActiveView.Selection.Start = lNewSelection.Start;
            this.m_textView.Document.ActiveView.Selection.End = lNewSelection.End;
        }

        /// <summary>
        /// Finds the next literal occurrence after the current selection, row by row. It checks the
        /// rest of the current row, then the following rows, then, with wrap-around, the rows from
        /// the top and finally the head of the current row. Returns Range&lt;Document&gt;.Invalid
        /// when nothing matches. Each row is searched on its own, so a match never spans rows.
        /// </summary>
        private Range<Document> SearchDown(String a_searchString, uicSearchSettings a_settings)
        {
            #region setup search criteria

            RegexOptions lSearchOptions = RegexOptions.Multiline;
            if (!a_settings.MatchCase)
            {
                lSearchOptions |= RegexOptions.IgnoreCase;
            }
            String lSearchPattern = a_searchString;
            // Escaping makes every character of the search string literal. Group 1 marks the term
            // itself, so its index stays correct when lookarounds are added. The end column uses
            // the search string's length, which equals the match length because the pattern is
            // literal.
            String lExpr = @"(" + Regex.Escape(lSearchPattern) + @")";
            if (a_settings.MatchWholeWord)
            {
                // Whole word requires a space, punctuation or symbol character or the row edge on
                // each side of the term.
                lExpr = @"(?<![^\p{Z}\p{P}\p{S}])" + lExpr + @"(?![^\p{Z}\p{P}\p{S}])";
            }
            #endregion // setup search criteria

            #region determine start position for next search

            // Starts at whichever selection end lies later, so a backwards selection is skipped
            // the same way as a forward one.
            Position<Document> lCurrPos = m_textView.Document.ActiveView.Selection.Start.Max(m_textView.Document.ActiveView.Selection.End);
            DocumentRowCollection lRows = m_textView.Document.Rows;

            #endregion // determine start position for next search

            #region search rest of current row

            // Searches the tail after the caret. The match index is relative to that substring, so
            // the caret column is added back. Example: in row "foo bar foo" with the caret at 4
            // and the term "foo", the tail "bar foo" matches at 4, giving columns 8 to 11. The cut
            // point counts as a row edge for the whole-word test.
            if ( lCurrPos.Character < lRows[lCurrPos.Line].TextLength)
            {
                Match lMatch = Regex.Match(lRows[lCurrPos.Line].Text.Substring(lCurrPos.Character), lExpr, lSearchOptions);
                if ( lMatch.Success )
                {
                    return new Range<Document>(lCurrPos.Line, lCurrPos.Character + lMatch.Groups[1].Index, lCurrPos.Line, lCurrPos.Character + lMatch.Groups[1].Index + lSearchPattern.Length);
                }
            }

            #endregion // search rest of current row

            #region search following rows

            // Whole rows after the current one, top to bottom; the first row with a match wins.
            for ( int lRowIdx = lCurrPos.Line + 1; lRowIdx < m_textView.Document.Rows.Count; lRowIdx++ )
            {
                Match lMatch = Regex.Match(lRows[lRowIdx].Text, lExpr, lSearchOptions);
                if ( lMatch.Success )
                {
                    return new Range<Document>(lRowIdx, lMatch.Groups[1].Index, lRowIdx, lMatch.Groups[1].Index + lSearchPattern.Length); 
                }
            }

            #endregion // search following rows

            // Without wrap-around the search stops at the end of the document.
            if (!a_settings.WrapAround)
            {
                return Range<Document>.Invalid;
            }

            #region search from start to current row

            // Wraps around to the rows above the current one, still searching top to bottom.
            for (int lRowIdx = 0; lRowIdx < lCurrPos.Line;  lRowIdx++ )
            {
                Match lMatch = Regex.Match(lRows[lRowIdx].Text, lExpr, lSearchOptions);
                if ( lMatch.Success )
                {
                    return new Range<Document>(lRowIdx, lMatch.Groups[1].Index, lRowIdx, lMatch.Groups[1].Index + lSearchPattern.Length);
                }
            }

            #endregion // search from start to current row

            #region search rest of current row

            // Last, the head of the current row up to the caret; Math.Min keeps the substring
            // within the row if the caret column lies past its end. This step can return the
            // current selection itself, which Find treats as not found.
            if (lCurrPos.Character > 0)
            {
                Match lMatch2 = Regex.Match(lRows[lCurrPos.Line].Text.Substring(0, Math.Min(lCurrPos.Character , lRows[lCurrPos.Line].TextLength)), lExpr, lSearchOptions);
                if ( lMatch2.Success )
                {
                    return new Range<Document>(lCurrPos.Line, lMatch2.Groups[1].Index, lCurrPos.Line, lMatch2.Groups[1].Index + lSearchPattern.Length);
                }
            }

            #endregion

            return Range<Document>.Invalid;
        }

        /// <summary>
        /// Mirror of SearchDown that looks backwards from the earlier selection end. It checks the
        /// head of the current row, then the preceding rows upwards, then, with wrap-around, the
        /// rows from the bottom and finally the tail of the current row. RightToLeft makes each
        /// regex return the last match in its text, which is the one closest to the caret.
        /// </summary>
        private Range<Document> SearchUp(String a_searchString, uicSearchSettings a_settings)
        {
            #region setup search criteria

            RegexOptions lSearchOptions = RegexOptions.Multiline | RegexOptions.RightToLeft;
            if (!a_settings.MatchCase)
            {
                lSearchOptions |= RegexOptions.IgnoreCase;
            }
            String lSearchPattern = a_searchString;
            String lExpr = @"(" + Regex.Escape(lSearchPattern) + @")";
            if (a_settings.MatchWholeWord)
            {
                lExpr = @"(?<![^\p{Z}\p{P}\p{S}])" + lExpr + @"(?![^\p{Z}\p{P}\p{S}])";
            }
            #endregion // setup search criteria

            #region determine start position for next search

            Position<Document> lCurrPos = m_textView.Document.ActiveView.Selection.Start.Min(m_textView.Document.ActiveView.Selection.End);
            DocumentRowCollection lRows = m_textView.Document.Rows;

            #endregion // determine start position for next search

            #region search head of current row

            if (lCurrPos.Character > 0)
            {
                // The substring ends at the caret, so match indices are already row columns and
                // need no offset.
                Match lMatch = Regex.Match(lRows[lCurrPos.Line].Text.Substring(0, lCurrPos.Character), lExpr, lSearchOptions);
                if ( lMatch.Success )
                {
                    return new Range<Document>(lCurrPos.Line, lMatch.Groups[1].Index, lCurrPos.Line, lMatch.Groups[1].Index + lSearchPattern.Length);
                }
            }

            #endregion // search head of current row

            #region search preceding rows

            // Preceding rows, nearest first, moving towards the top.
            for ( int lRowIdx = lCurrPos.Line - 1; lRowIdx >= 0; lRowIdx-- )
            {
                Match lMatch = Regex.Match(lRows[lRowIdx].Text, lExpr, lSearchOptions);
                if ( lMatch.Success )
                {
                    return new Range<Document>(lRowIdx, lMatch.Groups[1].Index, lRowIdx, lMatch.Groups[1].Index + lSearchPattern.Length);
                }
            }

            #endregion // search preceding rows

            // Without wrap-around the search stops at the start of the document.
            if (!a_settings.WrapAround)
            {
                return Range<Document>.Invalid;
            }

            #region search from document end to current row

            // Wraps around to the bottom and works upwards, stopping short of the current row.
            for ( int lRowIdx = m_textView.Document.Rows.Count - 1; lRowIdx > lCurrPos.Line;  lRowIdx-- )
            {
                Match lMatch = Regex.Match(lRows[lRowIdx].Text, lExpr, lSearchOptions);
                if ( lMatch.Success )
                {
                    return new Range<Document>(lRowIdx, lMatch.Groups[1].Index, lRowIdx, lMatch.Groups[1].Index + lSearchPattern.Length);
                }
            }

            #endregion // search from document end to current row

            #region search rest of current row

            if (lCurrPos.Character < lRows[lCurrPos.Line].TextLength)
            {
                // Tail after the caret; its indices are relative to the substring, so the caret
                // column is added back as in SearchDown.
                Match lMatch2 = Regex.Match(lRows[lCurrPos.Line].Text.Substring(lCurrPos.Character), lExpr, lSearchOptions);
                if ( lMatch2.Success )
                {
                    return new Range<Document>(lCurrPos.Line, lCurrPos.Character + lMatch2.Groups[1].Index, lCurrPos.Line, lCurrPos.Character + lMatch2.Groups[1].Index + lSearchPattern.Length);
                }
            }

            #endregion // search rest of current row

            return Range<Document>.Invalid;
        }
        
        #endregion //Search

        #endregion //Search and Search & Replace

        /// <summary>
        /// Tells the active view that the whole text, from (0,0) to the end of the last row, is
        /// being updated and has been updated, then restores the selection saved beforehand.
        /// Assumes the document has at least one row.
        /// </summary>
        protected virtual void UpdateText()
        {
            Range<Document> lSelection = this.ActiveSelection;
            Position<Document> lSelectionStart = new Position<Document>(0, 0);
            int lLastRowIndex = this.m_textView.Document.Rows.Count - 1;
            Position<Document> lSelectionEnd = new Position<Document>(lLastRowIndex, m_textView.Document.Rows[lLastRowIndex].TextLength);
            this.m_textView.ActiveView.BeginTextUpdated(lSelectionStart, lSelectionEnd);
            this.m_textView.ActiveView.EndTextUpdated(lSelectionStart, lSelectionEnd);
            this.m_textView.ActiveView.Selection.Range = lSelection;
        }

        /// <summary>
        /// Reads and writes the active view's selection; setting it goes through SetSelection with
        /// the range's start and end.
        /// </summary>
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

        /// <summary>
        /// Forwards only the selection start, as a 0-based line and character; the end position is
        /// not passed on. Does nothing when there are no subscribers.
        /// </summary>
        protected void m_textView_SelectionChanged( Object sender, SelectionChangedEventArgs e )
        {
            if (m_selectedPositionChanged != null)
            {
                m_selectedPositionChanged(e.StartPosition.Line, e.StartPosition.Character);
            }
        }
    }
}
