using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using System;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    /// <summary>
    /// Represents normal output text view control.
    /// </summary>
    public class uicNormalOutputView : uicTextControlBase, IOutputTextControl
    {
        /// <summary>
        /// Windows message sent to set the cursor.
        /// </summary>
        private const int WM_SETCURSOR = 0x0020;

        /// <summary>
        /// Hit test value for the client area.
        /// </summary>
        private const int HTCLIENT = 1;

        /// <summary>
        /// Data provider.
        /// </summary>
        private uicDataProviderNormal m_dataProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="uicNormalOutputView" /> class.
        /// </summary>
        public uicNormalOutputView()
            : base()
        {
            // Cache of the lines currently loaded around the view. It is filled and trimmed by
            // UpdateData and dropped by the file loader.
            m_lines = new uicOutputDataList<uicTextLineInfo>(500, 1000);

            CreateDataProvider();
        }

        /// <summary>
        /// Gets line text.
        /// </summary>
        /// <param name="a_line">Line index.</param>
        /// <returns>Line text.</returns>
        protected override string GetLineText(int a_line)
        {
            // PreloadedData holds one start offset per line plus a final entry for the file end. A
            // line is readable only when the next entry exists, so a_line must be below Count - 1.
            if (m_dataProvider.PreloadedData.Count - 1 <= a_line || !Enabled)
            {
                return string.Empty;
            }

            return this.GetText(m_dataProvider.PreloadedData[a_line], Convert.ToInt32(m_dataProvider.PreloadedData[a_line + 1] - m_dataProvider.PreloadedData[a_line]));
        }

        /// <summary>
        /// Gets data streem.
        /// </summary>
        public uicDataProviderNormal DataProvider
        {
            get { return m_dataProvider; }
        }

        /// <summary>
        /// Gets value of specified text line.
        /// </summary>
        /// <param name="a_pos">Position in output file.</param>
        /// <returns>Text.</returns>
        protected override string GetTextFromPosition(long a_pos)
        {
            if (!Enabled)
            {
                return string.Empty;
            }

            return m_dataProvider.GetTextFromStream(a_pos);
        }

        /// <summary>
        /// Gets value of specified text line.
        /// </summary>
        /// <param name="a_start">File position of output text line.</param>
        /// <param name="a_length">Length of output text.</param>
        /// <returns>Text.</returns>
        protected override string GetText(long a_start, int a_length)
        {
            if (!Enabled)
            {
                return string.Empty;
            }

            return m_dataProvider.GetTextFromStream(a_start, a_length);
        }

        /// <summary>
        /// Index Count - 1 returns the end-of-file offset, not a line start. Any index past that
        /// returns -1.
        /// </summary>
        protected override long GetLinePosition(int a_index)
        {
            if (a_index >= m_dataProvider.PreloadedData.Count)
            {
                return -1;
            }

            return m_dataProvider.PreloadedData[a_index];
        }

        /// <summary>
        /// Handles run worker completed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void m_dataProvider_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run leaves PreloadedData incomplete, so the view is not rebuilt from it.
            if (e.Cancelled)
            {
                return;
            }

            // Lines are loaded before the scroll bars are sized, and the saved scroll value is
            // restored only after the range reflects the new line count.
            UpdateData();
            UpdateScrollBars();
            RestoreOldVScrollBarValue();
            Refresh();

            // Hide cursor hourglass.
            if (IsHandleCreated)
            {
                // Replays WM_SETCURSOR through base.WndProc, skipping this class's hourglass
                // branch. Windows then sets the normal cursor immediately instead of on the next
                // mouse move.
                Message m = Message.Create(this.Handle, WM_SETCURSOR, this.Handle, new IntPtr(HTCLIENT));
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Creates data provider.
        /// </summary>
        private void CreateDataProvider()
        {
            // Unsubscribe before cancelling, so the old worker's completion cannot refresh the
            // view.
            if (m_dataProvider != null)
            {
                m_dataProvider.Completed -= m_dataProvider_RunWorkerCompleted;
                m_dataProvider.Cancel();
            }

            m_dataProvider = new uicDataProviderNormal();
            m_dataProvider.Completed += m_dataProvider_RunWorkerCompleted;
        }

        /// <summary>
        /// Load output file.
        /// </summary>
        /// <param name="a_path">Path to output file.</param>
        public void LoadFile(string a_path)
        {
            // Every load gets a fresh provider, so offsets from a previous file never mix with the
            // new one.
            CreateDataProvider();
            m_lines.Clear();

            m_dataProvider.LoadFile(a_path);
        }

        /// <summary>
        /// Clears cotrol view.
        /// </summary>
        public override void Clear()
        {
            // Saved before anything is reset, so the completion handler can return to the same
            // scroll position after a reload.
            HoldOldVScrollValue();

            m_lines.Clear();
            this.Selection = uicTextSelection.Empty;

            // Off the UI thread or after disposal, only the line cache and selection are reset.
            // The scroll bars, provider and drawing are left untouched.
            if (IsDisposed || this.InvokeRequired)
            {
                return;
            }

            this.VScrollBar.Value = 0;
            this.HScrollBar.Value = 0;

            m_dataProvider.Clear();
            UpdateView(true);

            base.Clear();
        }

        /// <summary>
        /// Adds line to the end.
        /// </summary>
        /// <param name="a_line">Line for adding.</param>
        private void AddLineToEnd(uicTextLineInfo a_line)
        {
            m_lines.InsertToEnd(a_line);
        }

        /// <summary>
        /// Adds line to the start.
        /// </summary>
        /// <param name="a_line">Line for adding.</param>
        private void AddLineToStart(uicTextLineInfo a_line)
        {
            m_lines.InsertToStart(a_line);
        }

        /// <summary>
        /// Adds lines to the start.
        /// </summary>
        /// <param name="a_lines">Lines for adding.</param>
        private void AddLinesToStart(uicOutputDataList<uicTextLineInfo> a_lines)
        {
            // Inserting at the front in reverse order keeps a_lines in its original order.
            for (int i = a_lines.Count - 1; i >= 0; --i)
            {
                AddLineToStart(a_lines[i]);
            }
        }

        /// <summary>
        /// Adds lines to the end.
        /// </summary>
        /// <param name="a_lines">Lines for adding.</param>
        private void AddLinesToEnd(uicOutputDataList<uicTextLineInfo> a_lines)
        {
            foreach (uicTextLineInfo textLine in a_lines)
            {
                AddLineToEnd(textLine);
            }
        }

        /// <summary>
        /// Gets text length: the closing entry of PreloadedData, 0 while no file is loaded.
        /// </summary>
        public override long TextLength
        {
            get { return TotalLinesCount > 0 ? m_dataProvider.PreloadedData[TotalLinesCount] : 0; }
        }

        /// <summary>
        /// Gets selected text.
        /// </summary>
        public override string SelectedText
        {
            get
            {
                if (!Enabled)
                {
                    return string.Empty;
                }

                if (this.Selection.IsEmpty)
                {
                    return string.Empty;
                }

                // Converts the selection to absolute file offsets: the line start plus the column,
                // e.g. a line starting at 40 with character 5 gives 45.
                long iPosition = this.GetLinePosition(this.Selection.Start.Line) + this.Selection.Start.Character;
                int iLength = (int)(this.GetLinePosition(this.Selection.End.Line) + this.Selection.End.Character - iPosition);
                // When End lies before Start the length is negative, and no text is read.
                if (iLength < 0)
                {
                    return string.Empty;
                }

                return this.GetText(iPosition, iLength);
            }
        }

        /// <summary>
        /// Gets total line count.
        /// </summary>
        public override int TotalLinesCount
        {
            get
            {
                if (m_dataProvider == null)
                {
                    return 0;
                }

                // -1 because last value contains total file length.
                return Math.Max(0, m_dataProvider.PreloadedData.Count - 1);
            }
        }

        /// <summary>
        /// Checks text line postion value.
        /// </summary>
        /// <param name="a_position">Input text line.</param>
        /// <returns>Input text line with checked value.</returns>
        protected override int CheckTextLinePosition(int a_position)
        {
            // The upper bound is TotalLinesCount, not TotalLinesCount - 1. That index is the
            // end-of-file entry, so a range can end after the last line.
            a_position = Math.Min(a_position, TotalLinesCount);
            a_position = Math.Max(a_position, 0);

            return a_position;
        }

        /// <summary>
        /// Handles value changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        protected override void VScrollBarValueChanged(object sender, EventArgs e)
        {
            if (!Enabled)
            {
                return;
            }

            UpdateView(true);
        }

        /// <summary>
        /// Updates data from stream.
        /// </summary>
        public override void UpdateData()
        {
            if (!Enabled || this.TotalLinesCount <= 0)
            {
                return;
            }

            //// If data is already present, don't reload it.
            if (!Lines.Empty && this.TopVisibleLinePosition >= m_lines.First.Position && this.TopVisibleLinePosition + 2 * this.VisibleLinesCount <= m_lines.Last.Position)
            {
                return;
            }

            // Decided before the reset branch, which forces a downward load.
            bool bLoadingDown = this.TopVisibleLinePosition >= m_lines.First.Position;
            int iStart = 0;
            int iEnd = 0;

            //// If new view is outside of lines length cache, clear lines and reload it.
            if (this.TopVisibleLinePosition > m_lines.Last.Position + Lines.MinSize || this.TopVisibleLinePosition < m_lines.First.Position - Lines.MinSize)
            {
                // A target more than MinSize lines beyond the cache would leave a gap if appended.
                // The cache is dropped and refilled from the top visible line instead.
                Lines.Clear();
                iStart = this.TopVisibleLinePosition;
                iEnd = iStart + Lines.MinSize;

                bLoadingDown = true;
            }
            else if (bLoadingDown)
            {
                iStart = Math.Min(m_lines.Last.Position + 1, Convert.ToInt32(m_dataProvider.PreloadedData[this.TotalLinesCount - 1]));
                // Downward loads fetch MinSize lines plus two screens, matching the two screens
                // the early return above checks for.
                iEnd = iStart + Lines.MinSize + 2 * this.VisibleLinesCount;
            }
            else
            {
                // Upward loads fetch up to MinSize lines that end just before the first cached
                // line.
                iStart = Math.Max(m_lines.First.Position - Lines.MinSize, 0);
                iEnd = m_lines.First.Position;
            }

            // Check if position hasn't outside the bounds.
            iStart = CheckTextLinePosition(iStart);
            iEnd = CheckTextLinePosition(iEnd);

            long iStartPosition = m_dataProvider.PreloadedData[iStart];
            // Both indices are clamped, so both entries exist. The cast to int limits one load to
            // int.MaxValue characters.
            int iLength = (int)(m_dataProvider.PreloadedData[iEnd] - iStartPosition);

            //// Empty, start position equals end position.
            if (iLength <= 0)
            {
                return;
            }

            uicOutputDataList<uicTextLineInfo> _lines = uicStringHelper.StringToLinesList(
                m_dataProvider.GetTextFromStream(
                    iStartPosition,
                    iLength),
                    Convert.ToInt32(iStart),
                    Convert.ToInt32(iStartPosition));

            // The range ends at the start of line iEnd, so splitting can leave an empty final
            // entry. It is dropped so no blank line is cached.
            if (_lines.Count > 0 && string.IsNullOrEmpty(_lines[_lines.Count - 1].Text))
            {
                _lines.RemoveFromEnd();
            }

            if (bLoadingDown == true)
            {
                AddLinesToEnd(_lines);
            }
            else
            {
                AddLinesToStart(_lines);
            }

            OnDataUpdated();
        }

        /// <summary>
        /// Occurs when data updated.
        /// </summary>
        public EventHandler DataUpdated;

        /// <summary>
        /// Invokes DataUpdated event.
        /// </summary>
        protected virtual void OnDataUpdated()
        {
            // Copy to temp variable for thread safety.
            EventHandler handler = DataUpdated;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles Enabled Changed event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.UpdateScrollBars();
            this.Refresh();
        }

        /// <summary>
        /// Gets text position from absolute index.
        /// </summary>
        /// <param name="a_index">Absolute index.</param>
        /// <returns>Output text position.</returns>
        protected override uicTextSelectionPosition GetTextPositionFromAbsoluteIndex(long a_index)
        {
            if (!Enabled)
            {
                return uicTextSelectionPosition.Min;
            }

            for (int i = 0; i < this.TotalLinesCount; i++)
            {
                if (a_index >= m_dataProvider.PreloadedData[i] && a_index < m_dataProvider.PreloadedData[i + 1])
                {
                    return new uicTextSelectionPosition(i, Convert.ToInt32(a_index - m_dataProvider.PreloadedData[i]));
                }
            }

            return uicTextSelectionPosition.Min;
        }

        /// <summary>
        /// Draws the data.
        /// </summary>
        /// <param name="e">Paint arguments.</param>
        protected override void OnPaintData(PaintEventArgs e)
        {
            // Checked before Enabled, so the loading message wins while a load runs.
            if (DataProvider.IsBusy)
            {
                e.Graphics.ResetClip();
                e.Graphics.Clear(BackColor);
                e.Graphics.DrawString("Please Wait. Data loading...", this.Font, new SolidBrush(ForeColor), Point.Empty);
                return;
            }

            if (!Enabled)
            {
                e.Graphics.ResetClip();
                e.Graphics.Clear(BackColor);
                e.Graphics.DrawString("Please Wait. Postprocessing in Progress...", this.Font, new SolidBrush(ForeColor), Point.Empty);
                return;
            }

            base.OnPaintData(e);
        }

        /// <summary>
        /// Processes Windows messages.
        /// </summary>
        /// <param name="m">Message.</param>
        /// <remarks>When output control is disabled, Windows changes the mouse cursor even if the cursor is over a disabled control.</remarks>
        protected override void WndProc(ref Message m)
        {
            // While disabled, every message goes straight to the base class and no hourglass is
            // chosen here.
            if (!Enabled)
            {
                base.WndProc(ref m);
                return;
            }

            // The low word of LParam is the hit-test code. Requiring WParam to equal this handle
            // ignores cursor requests made for child windows.
            if (m.Msg == WM_SETCURSOR && m.WParam == this.Handle && unchecked((short)(long)m.LParam) == HTCLIENT)
            {
                // Show hourglass when cursor is over the control and the control is busy (loading or searching is in progress)
                if (Enabled && (m_dataProvider.IsBusy || base.m_searchProvider.IsBusy))
                {
                    // AppStarting is the arrow with a small hourglass, so the control stays usable
                    // while busy.
                    Cursor.Current = Cursors.AppStarting;
                }
                else
                {
                    base.WndProc(ref m);
                }

                // A nonzero result tells Windows the cursor has been set, so no further default
                // cursor handling runs.
                m.Result = new IntPtr(1);
                return;
            }
            
            base.WndProc(ref m);
        }

        bool IOutputTextControl.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }
    }
}
