/*
 * Implements a scrollable text view that draws a list of line records, keeps a clamped line and
 * character selection, copies it to the clipboard and runs text searches through a search
 * provider. Lines holds uicTextLineInfo entries whose Position is an absolute line number and
 * whose StartLinePosition is an absolute character offset; several members subtract
 * Lines.First.Position or Lines[0].Position to turn an absolute line into a list index. A search
 * starts on the provider, runs SearchText in the Started handler, and returns in the Completed
 * handler, which applies the found selection and scrolls to it. Painting walks VisibleLines,
 * builds and caches styled ranges per line, and expands tabs to TabSize stops. Many members do
 * nothing or return empty values while the control is disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    #region uicTextControlBase
    public class uicTextControlBase : uicCustomScrollControl
    {
        #region Context Menu Variables
        private ContextMenuStrip m_contextMenu;
        private ToolStripMenuItem m_menuItemSelectAll;
        private ToolStripMenuItem m_menuItemCopy;
        #endregion

        /// <summary>
        /// Runs searches; its Started, Completed and ProgressChanged events are wired in the
        /// constructor to the handlers below.
        /// </summary>
        protected uicSearchProvider m_searchProvider = new uicSearchProvider();
        /// <summary>
        /// Loaded line records; the Lines setter replaces null with an empty list, so reads through
        /// Lines do not meet null.
        /// </summary>
        protected uicOutputDataList<uicTextLineInfo> m_lines = new uicOutputDataList<uicTextLineInfo>();
        /// <summary>
        /// Line number saved by HoldOldVScrollValue and used by RestoreOldVScrollBarValue.
        /// </summary>
        private int m_oldVScrollValue;

        /// <summary>
        /// Assigned only through Selection, which clamps it to existing lines and characters.
        /// </summary>
        private uicTextSelection m_selection = new uicTextSelection();
        
        /// <summary>
        /// Absolute character index where the next SearchText pass begins; a mouse press resets it
        /// to the top visible line's start, a match moves it past the match, and a non-empty
        /// selection overrides it with the selection end.
        /// </summary>
        protected long m_currentSearchPosition = 0;
        
        public uicTextControlBase()
        {
            // UpdateCursor shows DefaultCursor over text outside the selection.
            this.DefaultCursor = Cursors.IBeam;
            
            // One-shot timer for ExecuteTimer; OnTimerTick stops it after running the handler.
            this.m_timer = new Timer();
            this.m_timer.Tick += new EventHandler(this.OnTimerTick);
            
            this.Controller.Add(new uicSelectionController(this));
            
            this.m_searchProvider.Started += new System.ComponentModel.DoWorkEventHandler(this.m_searchBackgroundWorker_DoWork);
            this.m_searchProvider.Completed += new RunWorkerCompletedEventHandler(this.m_searchBackgroundWorker_RunWorkerCompleted);
            this.m_searchProvider.ProgressChanged += new ProgressChangedEventHandler(this.m_searchBackgroundWorker_ProgressChanged);

            // Default style factory; OnPaintData asks it for a line's styled ranges whenever none
            // are cached.
            this.m_styleFactory = new uicStyledRangesFactory(this);

            #region Context Menu
            this.m_contextMenu = new ContextMenuStrip();
            this.m_menuItemSelectAll = new ToolStripMenuItem();
            this.m_menuItemSelectAll.Text = "Select All";
            this.m_menuItemSelectAll.Click += new EventHandler(delegate(object sender, EventArgs args)
            {
                this.SelectAll();
            });
            this.m_menuItemCopy = new ToolStripMenuItem();
            this.m_menuItemCopy.Text = "Copy";
            // Copy goes through the virtual CopyDataToClipboard, so a subclass override changes
            // what this menu item copies.
            this.m_menuItemCopy.Click += new EventHandler(delegate(object sender, EventArgs args)
            {
                this.CopyDataToClipboard();
            });
            this.m_contextMenu.Items.AddRange(new ToolStripItem[] { this.m_menuItemCopy, new ToolStripSeparator(), this.m_menuItemSelectAll });
            this.ContextMenuStrip = this.m_contextMenu;
            #endregion
        }

        #region private & protected methods
        protected void HoldOldVScrollValue()
        {
            this.m_oldVScrollValue = this.TopVisibleLinePosition + 1;
        }

        protected void RestoreOldVScrollBarValue()
        {
            this.GoToLine(this.m_oldVScrollValue);
        }

        /// <summary>
        /// Puts an empty selection at the start of a line and brings it into view. The line is
        /// clamped to [0, TotalLinesCount - 1]; with no lines the clamp gives -1, which the
        /// Selection setter then raises to 0.
        /// </summary>
        public void GoToLine(int a_line)
        {
            a_line = Math.Max(a_line, 0);
            a_line = Math.Min(a_line, this.TotalLinesCount - 1);
            uicTextSelectionPosition pos = new uicTextSelectionPosition(a_line, 0);
            this.Selection = new uicTextSelection(pos, pos);
            this.ScrollToSelection();
        }

        #region BackgroundWorker event handlers
        /// <summary>
        /// Worker side of a search: expects an object array holding the search text and then a
        /// uicSearchSettings, raises SearchStarted and stores the SearchText result for the
        /// Completed handler. Does nothing while disabled.
        /// </summary>
        private void m_searchBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (!Enabled)
            {
                return;
            }
            if (!(e.Argument is Object[]))
            {
                e.Result = new Object[] { eSearchResultType.Failed, uicTextSelection.Empty };
                return;
            }
            string text = ((Object[])(e.Argument))[0].ToString();
            uicSearchSettings settings = (uicSearchSettings)((Object[])(e.Argument))[1];
            // OnSearchStarted uses Invoke, so SearchStarted handlers run on the control's thread
            // even though this handler starts the search.
            OnSearchStarted();
            e.Result = SearchText(text, settings);
        }
        
        private void m_searchBackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// Applies a finished search: a successful result becomes the selection and is scrolled
        /// into view, then SearchFinished reports the result type. An error or a disabled control
        /// ends it without SearchFinished or a repaint.
        /// </summary>
        private void m_searchBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null || !Enabled)
            {
                return;
            }
            TextSearchResult result = ((TextSearchResult)(e.Result));
            if (result.Type == eSearchResultType.Successful)
            {
                this.Selection = result.Result;
                this.ScrollToSelection();
                
            }
            this.OnSearchFinished(result.Type);

            // Sends itself the message that WndProc intercepts below, so UpdateCursor picks the
            // cursor for the new selection.
            if (this.Cursor != Cursors.Default)
            {
                Message msg = Message.Create(this.Handle, 0x0020, this.Handle, (IntPtr)1);
                this.WndProc(ref msg);
            }
            this.Refresh();
        }
        #endregion

        #endregion

        #region Navigation methods

        /// <summary>
        /// Virtual entry point for the context menu's Copy item; the base copies SelectedText.
        /// </summary>
        public virtual void CopyDataToClipboard()
        {
            CopyTextToClipboard();
        }

        /// <summary>
        /// The Selection setter clamps Min and Max to the first character and the end of the last
        /// line. Example: with 10 lines whose last has 7 characters, the result runs from (0,0) to
        /// (9,7).
        /// </summary>
        public void SelectAll()
        {
            this.Selection = new uicTextSelection(uicTextSelectionPosition.Min, uicTextSelectionPosition.Max);
        }

        /// <summary>
        /// Scrolls so that the selection start is visible, first vertically and then horizontally,
        /// and leaves m_currentSearchPosition as it was on entry.
        /// </summary>
        public void ScrollToSelection()
        {
            long oldPosition = this.m_currentSearchPosition;
            
            uicTextSelectionPosition selectionStartPosition = this.Selection.Start;
            // Scrolls when the start line is above the top or within the last two visible rows,
            // landing one line above it. Example: top 10 with 20 visible rows scrolls for lines
            // below 10 or from 28 on.
            if (selectionStartPosition.Line < this.TopVisibleLinePosition ||
                selectionStartPosition.Line > this.TopVisibleLinePosition + this.VisibleLinesCount - 3)
            {
                
                this.VScrollTo(selectionStartPosition.Line - 1);
            }
            
            // Skips the horizontal step when the start line lies outside 0 to Lines.Count - 1.
            if (this.Selection.Start.Line < 0 || this.Selection.Start.Line > this.Lines.Count - 1)
            {
                return;
            }
            // Pixel width of the text before the selection start, which is its x offset in the
            // line; the list index is the line number minus the first loaded line's number.
            Int32 threshold = TextRenderer.MeasureText(Lines[this.Selection.Start.Line - Lines.First.Position].Text.Substring(0, selectionStartPosition.Character), Font, Size.Empty, TextFormatFlags.NoClipping).Width;
            // Scrolls only when that offset is left of the scroll value or beyond the visible
            // width, then puts it 10 pixels in from the left edge.
            if (threshold < HScrollBar.Value || threshold > HScrollBar.Value + ClientRectangle.Width)
            {
                HScrollTo(threshold - 10);
            }
            
            this.m_currentSearchPosition = oldPosition;
        }

        /// <summary>
        /// Linear scan over loaded lines; the last line (its next line position is -1) runs to the
        /// end of the text, and an index before every line falls back to Min.
        /// </summary>
        protected virtual uicTextSelectionPosition GetTextPositionFromAbsoluteIndex(Int64 a_index)
        {
            foreach (uicTextLineInfo line in this.Lines)
            {
                long nextLinePosition = GetLinePosition(line.Position + 1);
                if (a_index >= line.StartLinePosition && (a_index < nextLinePosition || nextLinePosition == -1))
                {
                    // Example: a line starting at offset 120 and index 125 give character 5 on
                    // that line.
                    return new uicTextSelectionPosition(line.Position, Convert.ToInt32(a_index - line.StartLinePosition));
                }
            }
            return uicTextSelectionPosition.Min;
        }
        #endregion

        #region Text selection methods

        /// <summary>
        /// Recomputes the scroll bars and repaints; ignored while disabled.
        /// </summary>
        public override void UpdateData()
        {
            if (!Enabled)
            {
                return;
            }
            UpdateScrollBars();
            this.Refresh();
        }

        /// <summary>
        /// While disabled, mouse presses are swallowed, base handling included; otherwise the next
        /// search starts at the top visible line.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Enabled)
            {
                return;
            }
            base.OnMouseDown(e);
            if (this.TotalLinesCount > 0)
            {
                this.m_currentSearchPosition = this.GetLinePosition(this.TopVisibleLinePosition);
            }
        }

        /// <summary>
        /// Absolute character index of a position: the line's start offset plus the character.
        /// Returns -1 for an empty position or while disabled.
        /// </summary>
        protected virtual long GetAbsoluteIndexFromGetTextPosition(uicTextSelectionPosition a_position)
        {
            if (a_position.IsEmpty || !Enabled)
            {
                return -1;
            }
            return this.GetLinePosition(a_position.Line) + a_position.Character;
        }

        /// <summary>
        /// Searches forward from m_currentSearchPosition, or from the selection end when something
        /// is selected. It asks GetTextFromPosition for text from the current index, looks for the
        /// string with uicStringHelper and, on a miss, advances by the buffer length, so an
        /// override may return chunks. Without wrap-around the scan stops at TextLength; with it, a
        /// pass that reaches the end restarts at 0 and runs until it passes the original start.
        /// CancellationPending is checked before each buffer. Example: start 40 and a 3-character
        /// match at buffer offset 5 give index 45, a 3-character selection there, and a next start
        /// of 48.
        /// </summary>
        public virtual TextSearchResult SearchText(string a_searchString, uicSearchSettings a_settings)
        {
            Boolean repeatSearch;
            int index = -1;

            if (!this.Selection.IsEmpty)
            {
                this.m_currentSearchPosition = GetAbsoluteIndexFromGetTextPosition(this.Selection.End);
            }
            var currentPosition = this.m_currentSearchPosition;
            long endPosition = 0;

            if (a_settings.WrapAround)
            {
                repeatSearch = true;
                endPosition = this.m_currentSearchPosition;
            }
            else
            {
                repeatSearch = false;
                endPosition = TextLength;
            }

            // With wrap-around the loop runs while the restart is still pending or the second pass
            // is before the original start; without it, while the position is before TextLength.
            Predicate<Boolean> predicate = delegate(Boolean a_wrapAround) { return a_wrapAround ? repeatSearch || currentPosition < endPosition : currentPosition < endPosition; };

            while (predicate(a_settings.WrapAround))
            {
                if (this.m_searchProvider.CancellationPending)
                {
                    return new TextSearchResult(eSearchResultType.Canceled, uicTextSelection.Empty);
                }
                String buffer = this.GetTextFromPosition(currentPosition);
                int bufferSearchIndex = uicStringHelper.GetSubstringIndex(buffer, a_searchString, a_settings);
                if (bufferSearchIndex != -1)
                {
                    index = ((int)currentPosition) + bufferSearchIndex;
                    TextSearchResult ret = new TextSearchResult();
                    ret.Type = eSearchResultType.Successful;
                    ret.Result = new uicTextSelection(GetTextPositionFromAbsoluteIndex(index));
                    // The match is kept on one line: End is Start moved right by the search
                    // string's length.
                    ret.Result.End = new uicTextSelectionPosition((ret.Result.Start.Line), ret.Result.Start.Character + a_searchString.Length);
                    this.m_currentSearchPosition = index + a_searchString.Length;
                    return ret;
                }
                else
                {
                    currentPosition += buffer.Length;
                    // When a pass reaches the end and the restart is still pending, the scan goes
                    // back to 0 and clears the flag, so the restart happens once.
                    if (currentPosition >= TextLength - 1 & repeatSearch)
                    {
                        currentPosition = 0;
                        repeatSearch = false;
                    }
                }
            }

            return new TextSearchResult(eSearchResultType.Failed, uicTextSelection.Empty); ;
        }

        protected virtual String GetTextFromPosition(int a_pos)
        {
            return GetTextFromPosition(Convert.ToInt64(a_pos));
        }

        /// <summary>
        /// The base buffer is all of Text from the index to the end; it is empty while disabled.
        /// </summary>
        protected virtual String GetTextFromPosition(long a_pos)
        {
            if (!Enabled)
            {
                return string.Empty;
            }
            return this.Text.Substring(Convert.ToInt32(a_pos));
        }
        #endregion

        #region Properties

        public uicSearchProvider SearchProvider
        {
            get
            {
                return this.m_searchProvider;
            }
        }

        /// <summary>
        /// Assigning a list refreshes the view; null becomes an empty list.
        /// </summary>
        public virtual uicOutputDataList<uicTextLineInfo> Lines
        {
            get
            {
                return this.m_lines;
            }
            set
            {
                if (value == null)
                    value = new uicOutputDataList<uicTextLineInfo>();
                this.m_lines = value;
                UpdateView(true);
            }
        }

        /// <summary>
        /// Returns a uicTextLineInfoNull placeholder when no lines are loaded, instead of indexing
        /// an empty list.
        /// </summary>
        public uicTextLineInfo TopVisibleLine
        {
            get
            {
                if (this.Lines.Empty)
                {
                    return new uicTextLineInfoNull();
                }
                return this.Lines[this.TopVisibleLinePosition];
            }
        }

        /// <summary>
        /// The setter also calls UpdateScrollBars because UpdateData returns early while disabled,
        /// and only UpdateScrollBars hides the bars in that state.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                UpdateData();
                UpdateScrollBars();
            }
        }

        /// <summary>
        /// Border thickness in pixels: 1 for FixedSingle, 2 for Fixed3D, 0 for any other style.
        /// </summary>
        public override Int32  BorderWidth
        {
	         get 
	        { 
                if (this.BorderStyle == BorderStyle.FixedSingle)
                {
                    return 1;
                }
                if (this.BorderStyle == BorderStyle.Fixed3D)
                {
                    return 2;
                }
                return 0;
            }
        }

        /// <summary>
        /// Limits horizontal scrolling to half the scroll bar's width below the base maximum.
        /// </summary>
        protected override int MaxHScrollBarValue
        {
            get
            {
                return base.MaxHScrollBarValue - this.HScrollBar.Width / 2;
            }
        }
        #endregion

        /// <summary>
        /// Sizes, places and shows the scroll bars from the measured text. Returns at once when
        /// disposed; while disabled it hides both bars and repaints. The widest line is found by
        /// measuring every loaded line, so the cost grows with Lines.Count.
        /// </summary>
        protected override void UpdateScrollBars()
        {
            if (this.IsDisposed)
            {
                return;
            }
            
            if (!Enabled)
            {
                VScrollBar.Visible = false;
                HScrollBar.Visible = false;
                Refresh();
                return;
            }
            
            // Visible rows times LineHeight; used only as the height of maxTextSize.
            Int32 visibleWidth = this.VisibleLinesCount * LineHeight;
            
            Int32 maxStringWidth = 0;
            for (Int32 line = 0; line < this.Lines.Count; line++)
            {
               
                maxStringWidth = Math.Max(maxStringWidth, TextRenderer.MeasureText(this.Lines[line].Text, this.Font).Width);
            }
            
            
            Size maxTextSize = new Size(maxStringWidth, visibleWidth);
            
            // A bar shows once its content comes within 10 pixels of the client size. Example:
            // with a client width of 400, the horizontal bar appears when the widest line exceeds
            // 390.
            this.HScrollBar.Visible = this.ClientAreaRectangle.Width < maxTextSize.Width + 10;
            this.VScrollBar.Visible = this.ClientAreaRectangle.Height < this.TotalLinesCount * this.LineHeight + 10;

            this.HScrollBar.Size = hScrollBarAreaRectangle.Size;
            this.HScrollBar.Location = hScrollBarAreaRectangle.Location;
            this.VScrollBar.Size = vScrollBarAreaRectangle.Size;
            this.VScrollBar.Location = vScrollBarAreaRectangle.Location;

            // The range covers the bar itself, the widest line, both horizontal margins and, when
            // it is shown, the vertical bar's width.
            this.HScrollBar.Maximum = this.HScrollBar.Width
                                      + maxTextSize.Width
                                      + this.Margin.Left + this.Margin.Right
                                      + (VScrollBar.Visible ? vScrollBarAreaRectangle.Width : 0);
            this.HScrollBar.LargeChange = Math.Max(0, (Int32)Math.Round((Double)(this.HScrollBar.Maximum * Math.Max(0, (float)this.ClientAreaRectangle.Width / (float)maxTextSize.Width))));

            this.VScrollBar.Maximum = this.TotalLinesCount;
            // A page is three rows fewer than are visible, never below 0.
            this.VScrollBar.LargeChange = Math.Max(0, this.VisibleLinesCount - 3);
        }

        #region Events

        public event ParameterizedEventHandler<eSearchResultType> SearchFinished;
        protected void OnSearchFinished(eSearchResultType a_result)
        {
            if (SearchFinished != null)
            {
                SearchFinished(this, new uicParameterizedEventArgs<eSearchResultType>(a_result));
            }
        }

        public event EventHandler SearchStarted;
        /// <summary>
        /// Control.Invoke runs the handlers on the control's thread and waits for them to finish,
        /// because this is called from the search's DoWork handler.
        /// </summary>
        protected void OnSearchStarted()
        {
            if (SearchStarted != null)
            {
                this.Invoke(new System.Threading.ThreadStart(delegate { SearchStarted(this, EventArgs.Empty); }));
            }
        }

        #endregion

        #region Text properties

        /// <summary>
        /// Counts only the entries in Lines.
        /// </summary>
        public override int TotalLinesCount
        {
            get
            {
                return this.Lines.Count;
            }
        }

        protected virtual IEnumerable<uicTextLineInfo> VisibleLines
        {
            get
            {
                if (this.Lines.Count == 0)
                {
                    yield break;
                }
                Int32 startLine = this.TopVisibleLinePosition - this.Lines[0].Position;
                for (Int32 i = startLine; i < startLine + this.VisibleLinesCount && i < this.Lines.Count && i >= 0; i++)
                {
                    if (Lines[i].IsNull)
                    {
                        continue;
                    }
                    yield return Lines[i];
                }
            }
        }

        /// <summary>
        /// Null or a disabled control gives Empty. Otherwise lines are clamped to existing lines
        /// and characters to the length of that line's text, so the Min and Max sentinels become
        /// the ends of the text.
        /// </summary>
        private uicTextSelection NormaliseSelection(uicTextSelection a_selection)
        {
            if (a_selection == null || !Enabled)
            {
                return uicTextSelection.Empty;
            }

            Int32 startLine = CheckTextLinePosition(a_selection.Start.Line);
            Int32 endLine = CheckTextLinePosition(a_selection.End.Line);
            return new uicTextSelection(
                    new uicTextSelectionPosition(startLine, this.CheckCharPosition(startLine, a_selection.Start.Character)),
                    new uicTextSelectionPosition(endLine, this.CheckCharPosition(endLine, a_selection.End.Character)));

        }

        /// <summary>
        /// Every assignment passes through NormaliseSelection, so stored positions are already
        /// clamped.
        /// </summary>
        public uicTextSelection Selection
        {
            get
            {
                return this.m_selection;
            }
            set
            {
                this.m_selection = this.NormaliseSelection(value);
            }
        }

        /// <summary>
        /// Copies SelectedText only when it is not empty; any exception from the clipboard is shown
        /// in an error box instead of being thrown.
        /// </summary>
        public void CopyTextToClipboard()
        {
            try
            {
                if (!string.IsNullOrEmpty(this.SelectedText))
                {
                    Clipboard.SetText(this.SelectedText);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Absolute start offset of the line at a list index; -1 when the index is past the list or
        /// the control is disabled.
        /// </summary>
        protected virtual long GetLinePosition(int a_index)
        {
            if (a_index >= this.Lines.Count || !Enabled)
            {
                return -1;
            }
            return this.Lines[a_index].StartLinePosition;
        }

        /// <summary>
        /// Builds the selected text line by line. A single line gives a substring; several lines
        /// give the tail of the first, each whole middle line and the head of the last, with a line
        /// break after every line but the last. Null placeholder lines add nothing. Example: (2,3)
        /// to (4,1) over "abcdef", "gh", "ijk" gives "def", "gh" and "i" on three lines.
        /// </summary>
        public virtual string SelectedText
        {
            get
            {
                if (this.Selection.IsEmpty || !Enabled)
                {
                    return string.Empty;
                }
                StringBuilder ret = new StringBuilder();
                if (this.Selection.Start.Line == this.Selection.End.Line)
                {
                    if (!Lines[this.Selection.Start.Line].IsNull)
                    {
                        ret.Append(this.Lines[this.Selection.Start.Line].Text.Substring(this.Selection.Start.Character, this.Selection.End.Character - this.Selection.Start.Character));
                    }
                }
                else
                {
                    if (!Lines[this.Selection.Start.Line].IsNull)
                    {
                        ret.AppendLine(Lines[this.Selection.Start.Line].Text.Substring(this.Selection.Start.Character));
                    }
                    for (int i = this.Selection.Start.Line + 1; i < this.Selection.End.Line; i++)
                    {
                        if (Lines[i].IsNull)
                        {
                            continue;
                        }
                        ret.AppendLine(Lines[i].Text);
                    }
                    if (!Lines[this.Selection.End.Line].IsNull)
                    {
                        ret.Append(Lines[this.Selection.End.Line].Text.Substring(0, this.Selection.End.Character));
                    }
                }
                return ret.ToString();
            }
        }

        protected virtual string GetText(long a_start, Int32 a_length)
        {
            return this.Text.Substring(Convert.ToInt32(a_start), a_length);
        }

        /// <summary>
        /// Clamps a line number to [0, TotalLinesCount - 1]; the lower bound is applied last, so
        /// with no lines the result is 0.
        /// </summary>
        protected virtual int CheckTextLinePosition(Int32 a_position)
        {
            a_position = Math.Min(a_position, this.TotalLinesCount - 1);
            a_position = Math.Max(a_position, 0);
            return a_position;
        }

        /// <summary>
        /// Empty text for a line past the list, so CheckCharPosition clamps to 0 there.
        /// </summary>
        protected virtual string GetLineText(Int32 a_line)
        {
            if (this.Lines.Count <= a_line)
            {
                return String.Empty;
            }
            return this.Lines[a_line].Text;
        }

        /// <summary>
        /// Clamps a character index to [0, line length]; the end of the line is itself a valid
        /// position.
        /// </summary>
        protected Int32 CheckCharPosition(Int32 a_line, Int32 a_position)
        {
            var str = GetLineText(a_line);
            a_position = Math.Min(a_position, str.Length);
            a_position = Math.Max(a_position, 0);
            return a_position;
        }

        /// <summary>
        /// Character count that SearchText without wrap-around treats as the end; the base uses
        /// Text.Length.
        /// </summary>
        public virtual Int64 TextLength
        {
            get
            {
                return this.Text.Length;
            }
        }

        /// <summary>
        /// Maps a client point to the line and character under it. The line is the y offset divided
        /// by LineHeight, clamped to existing lines; an x left of the client area gives character
        /// 0. Characters are then measured one by one from the line's left edge until the point
        /// falls inside one. With a_doHalfCharOffset, a point in the right half of a character
        /// returns the index after it. A point past every character returns the line length; the
        /// result is Empty when disabled or when the line is not in the loaded list.
        /// </summary>
        public uicTextSelectionPosition GetCharPositionFromPoint(Point a_point, Boolean a_doHalfCharOffset)
        {
            if (!Enabled)
            {
                return uicTextSelectionPosition.Empty;
            }

            // Margins are subtracted, and negative results are raised to 0, before hit testing.
            a_point = new Point(Math.Max(0, a_point.X - this.Margin.Left), Math.Max(0, a_point.Y - this.Margin.Top));
            int Line = (int)Math.Truncate((float)(a_point.Y - this.DrawingOffset.Y) / (float)this.LineHeight);
            if (Line < 0)
            {
                Line = 0;
            }
            else if (Line > TotalLinesCount - 1)
            {
                Line = TotalLinesCount - 1;
            }

            if (a_point.X < this.ClientAreaRectangle.X)
            {
                return new uicTextSelectionPosition(Line, 0);
            }

            PointF linePos = new PointF(this.DrawingOffset.X + ClientAreaRectangle.X,
                            Line * this.LineHeight + this.DrawingOffset.Y + ClientAreaRectangle.Y);
            if (Line < 0 || Line >= this.TotalLinesCount || Line - Lines.First.Position >= Lines.Count || Line - Lines.First.Position < 0)
            {
                return uicTextSelectionPosition.Empty;
            }
            String str = this.Lines[Line - Lines.First.Position].Text;

            using (Graphics gfx = this.CreateGraphics())
            {
                for (int posInString = 0; posInString < str.Length; posInString++)
                {
                    float CharWidth = 0;
                    if (str[posInString] == '\t')
                    {
                        // A tab reaches the next multiple of TabSize, and the 0.001 nudge makes a
                        // tab that starts exactly on a stop advance a full stop. Example: with
                        // TabSize 32, x 64 gives width 32 and x 70 gives 26.
                        CharWidth = (float)(Math.Ceiling(linePos.X / (float)this.TabSize + 0.001) * this.TabSize - linePos.X);
                    }
                    else
                    {
                        CharWidth = gfx.MeasureString(str.Substring(posInString, 1), this.Font, linePos, this.StringFormat).Width;
                    }

                    if (a_point.X < linePos.X + CharWidth)
                    {
                        if (a_doHalfCharOffset && a_point.X > linePos.X + CharWidth / 2)
                        {
                            posInString++;
                        }
                        return new uicTextSelectionPosition(Line, posInString);
                    }
                    linePos.X += CharWidth;
                }
            }
            return new uicTextSelectionPosition(Line, this.Lines[Line - Lines.First.Position].Text.Length);
        }
        #endregion

        #region Timer
        protected Timer m_timer;
        private EmptyDelegate m_executeTimerHandler;
        /// <summary>
        /// Runs the pending handler, then stops the timer, so each ExecuteTimer call leads to one
        /// tick.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            if (this.m_executeTimerHandler != null)
            {
                this.m_executeTimerHandler();
            }
            this.m_timer.Stop();
        }

        /// <summary>
        /// Schedules a handler after a_interval milliseconds. Another call before the tick replaces
        /// the handler and restarts the wait, so only the last of several quick calls runs.
        /// </summary>
        protected void ExecuteTimer(EmptyDelegate a_handler, Int32 a_interval)
        {
            if (m_timer.Enabled)
            {
                m_timer.Stop();
            }
            m_timer.Interval = a_interval;
            this.m_executeTimerHandler = a_handler;
            m_timer.Start();
        }
        #endregion

        uicStyledRangesFactory m_styleFactory;
        /// <summary>
        /// Builds styled ranges for lines; replacing it leaves ranges already cached on lines in
        /// place.
        /// </summary>
        public uicStyledRangesFactory StyleFactory
        {
            get
            {
                return this.m_styleFactory;
            }
            set
            {
                this.m_styleFactory = value;
            }
        }

        #region Drawing methods
        /// <summary>
        /// Draws the pan cursor image with its hot spot on NavigateScrollPosition.
        /// </summary>
        protected virtual void OnPaintMouseScrollCursor(PaintEventArgs e)
        {
            Cursors.NoMove2D.Draw(e.Graphics, new Rectangle(new Point(this.NavigateScrollPosition.X - Cursors.NoMove2D.HotSpot.X,
                this.NavigateScrollPosition.Y - Cursors.NoMove2D.HotSpot.Y), Cursors.NoMove2D.Size));
        }

        /// <summary>
        /// Draws the one-based line number, right-aligned, in the strip left of the client area, in
        /// the row relative to the top visible line. The clip is lifted for the draw and reset to
        /// the client area afterwards.
        /// </summary>
        protected virtual void OnPaintLineNumber(uicTextLineInfo a_line, Graphics a_gfx)
        {
            if (!ShowLineNumbers)
            {
                return;
            }
            //draw line number
            a_gfx.ResetClip();
            StringFormat format = this.StringFormat;
            format.Alignment = StringAlignment.Far;
            a_gfx.DrawString(
                Convert.ToString(a_line.Position + 1), this.Font,
                SystemBrushes.ControlDark,
                new Rectangle(0, this.LineHeight * (a_line.Position - this.TopVisibleLinePosition) + this.Margin.Top,
                this.ClientAreaRectangle.X - 10, this.LineHeight * (a_line.Position - this.TopVisibleLinePosition + 1) + this.Margin.Top),
                format);
            a_gfx.SetClip(this.ClientAreaRectangle);
        }

        /// <summary>
        /// Paints the visible lines between the decorator's PrePaint and PostPaint. Styled ranges
        /// are built once per line and cached on it; ranges are drawn left to right, with pt.X
        /// advanced by each drawn width.
        /// </summary>
        protected virtual void OnPaintData(PaintEventArgs e)
        {
            this.Decorator.PrePaint(e.Graphics, this);

            float startLeft = this.DrawingOffset.X + this.ClientAreaRectangle.X + this.Margin.Left;
            float startTop = this.DrawingOffset.Y + this.ClientAreaRectangle.Y + this.Margin.Top - 1;

            foreach (uicTextLineInfo line in this.VisibleLines)
            {
                if (line.CachedStyledRanges == null)
                {
                    line.CachedStyledRanges = this.StyleFactory.TextLineToStyledTextRanges(line);
                }
                // y is line.Position rows below startTop, which already includes DrawingOffset.Y.
                PointF pt = new PointF(startLeft, startTop + this.LineHeight * line.Position);
                foreach (uicStyledTextRange str in line.CachedStyledRanges)
                {
                    int tabIndex = str.Text.IndexOf('\t');
                    // A range with no tab, or one that starts at the line's left edge, is drawn
                    // whole.
                    if (tabIndex < 0 || pt.X == startLeft)
                    {
                        pt.X += this.DrawString(str.Text, e.Graphics, str.Style, pt);
                    }
                    else
                    {
                        if (tabIndex > 0)
                        {
                            pt.X += this.DrawString(str.Text.Substring(0, tabIndex), e.Graphics, str.Style, pt);
                        }
                        // Next tab stop measured from the line's left edge. Example: 40 pixels in
                        // with TabSize 32 gives a stop at 64 and a 24 pixel gap filled with the
                        // range's back color. Only the first tab in a range is expanded this way;
                        // the text after it is drawn as it is.
                        float to = (float)Math.Ceiling((pt.X - startLeft) / this.TabSize) * this.TabSize + startLeft;
                        if (Math.Round(pt.X) != Math.Round(to))
                        {
                            e.Graphics.FillRectangle(new SolidBrush(str.Style.BackColor), new RectangleF(pt.X, pt.Y, to - pt.X, this.LineHeight));
                            pt.X = to;
                            pt.X += this.DrawString(str.Text.Substring(tabIndex + 1), e.Graphics, str.Style, pt);
                        }
                        else
                        {
                            // Already on a stop, so the range is drawn whole, tab included.
                            pt.X += this.DrawString(str.Text, e.Graphics, str.Style, pt);
                        }
                    }
                }
                OnPaintLineNumber(line, e.Graphics);
            }
            e.Graphics.ResetClip();

            this.Decorator.PostPaint(e.Graphics, this);
        }

        /// <summary>
        /// Fills the measured text box with the style's back color, draws the text in its fore
        /// color and returns the width so the caller can advance. A layout width of 0 in
        /// MeasureString means the text is not wrapped.
        /// </summary>
        protected float DrawString(string a_text, Graphics a_graphics, uicVisualStyle a_style, PointF a_point)
        {
            RectangleF rect = new RectangleF(a_point, a_graphics.MeasureString(a_text, this.Font, 0, this.StringFormat));
            a_graphics.FillRectangle(new SolidBrush(a_style.BackColor), rect);
            a_graphics.DrawString(a_text, this.Font, new SolidBrush(a_style.ForeColor), rect, this.StringFormat);
            return rect.Width;
        }

        /// <summary>
        /// Fills the whole control with ControlLight as a frame and the client area with BackColor,
        /// then paints the lines clipped to the client area. Afterwards it fills the square between
        /// the two scroll bars and overlays the pan cursor while panning. Both bars are invalidated
        /// so they repaint over the fresh background.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.SuspendLayout();

            Rectangle fullRect = new Rectangle(0, 0, this.Size.Width, this.Size.Height);
            e.Graphics.SetClip(fullRect);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, fullRect);
            e.Graphics.FillRectangle(new SolidBrush(this.BackColor), ClientAreaRectangle);
            e.Graphics.SetClip(this.ClientAreaRectangle);

            this.OnPaintData(e);

            e.Graphics.ResetClip();
            e.Graphics.FillRectangle(SystemBrushes.Control,
                                      new Rectangle(this.VScrollBar.Left, HScrollBar.Top,
                                       VScrollBar.Width + 1,
                                       HScrollBar.Height + 1));

            if (!this.NavigateScrollPosition.IsEmpty)
            {
                this.OnPaintMouseScrollCursor(e);
            }
            e.Graphics.ResetClip();
            this.HScrollBar.Invalidate();
            this.VScrollBar.Invalidate();
            base.OnPaint(e);

            this.ResumeLayout();
        }

        /// <summary>
        /// A disabled control shows the wait cursor. Outside pan mode, the arrow shows over the
        /// selection or outside the client area, and DefaultCursor shows elsewhere; in pan mode the
        /// cursor is left unchanged.
        /// </summary>
        public override void UpdateCursor()
        {
            if (!Enabled)
            {
                Cursor.Current = Cursors.WaitCursor;
                return;
            }
            if (NavigateScrollPosition.IsEmpty)
            {
                uicTextSelectionPosition pos = GetCharPositionFromPoint(MousePosition, false);
                if (this.Selection.ContainsPosition(pos) || !ClientAreaRectangle.Contains(MousePosition))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                Cursor.Current = this.DefaultCursor;
            }
        }
        #endregion

        #region System.Control overrides
        /// <summary>
        /// Intercepts message 0x0020 sent for this window when the low 16 bits of lParam equal 1.
        /// The cursor then comes from UpdateCursor, or is the wait cursor when disabled, and Result
        /// 1 marks the message handled so base processing is skipped. Every other message goes to
        /// the base.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0020 && m.WParam == this.Handle && (short)((int)m.LParam) == 1)
            {
                if (!Enabled)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    return;
                }
                m.Result = (IntPtr)1;
                this.UpdateCursor();
                return;
            }
            base.WndProc(ref m);
        }
        #endregion
    }
    #endregion
}
