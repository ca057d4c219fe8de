using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    using domComStruct = Dom.Fundamental.domComparisonTuple<uicComparisonTextLineInfo>;

    public class uicComparisonTextControl<C> : uicComparisonCustomScrollControl<C>
        where C : uicTextControlBase, new()
    {
        /// <summary>
        /// Text panes are aligned by their linked lines rather than by raw scroll value, so blocks
        /// that were inserted or removed do not push the two panes out of step.
        /// </summary>
        protected override void SynchronizeVScrollBars(C a_Control1, C a_Control2)
        {
            if (a_Control1.Lines.Empty)
                return;

            // The line in the middle of the view is used as the anchor. For example, top line 40
            // with 21 visible lines gives 40 + 11 = 51.
            int currentLinePosition = a_Control1.TopVisibleLinePosition +
                (int)Math.Round(a_Control1.VisibleLinesCount / 2.0f);

            // The anchor is capped at the last line for the case where the view reaches past the
            // end of the text.
            uicComparisonTextLineInfo currentComparedLine = 
                a_Control1.Lines[Math.Min(currentLinePosition, a_Control1.Lines.Count - 1)] as uicComparisonTextLineInfo;

            // Position in Control 2 equal to the Line Position, at wich in linked line at Control 1
            if (a_Control2.VScrollBar.Enabled && a_Control2.VScrollBar.Visible)
            {
                // Centers the opposite line of the anchor in the other pane, clamped to the valid
                // range of its scroll bar.
                a_Control2.VScrollBar.Value = Math.Max(Math.Min(currentComparedLine.OppositeLine.Position -
                (int)Math.Round(a_Control2.VisibleLinesCount / 2.0f), a_Control2.VScrollBar.Maximum), 0);
            }

            // Update the top lines for SplitContainer
            ((uicComparerTextBoxSplitContainer)this.SplitContainerVertical).TopVisibleLine1 =
                Control1.TopVisibleLinePosition;
            ((uicComparerTextBoxSplitContainer)this.SplitContainerVertical).TopVisibleLine2 =
                Control2.TopVisibleLinePosition;
            // The splitter's connector marks depend on both top lines, so it is repainted after
            // every synchronized scroll.
            this.SplitContainerVertical.Refresh();
        }
    }

    /// <summary>
    /// uicTextLineInfo that also refers to another line but at other side
    /// <seealso cref="uicComparisonTextController{C}"/>
    /// </summary>
    public class uicComparisonTextLineInfo : uicTextLineInfo
    {
        /// <summary>
        /// Each read returns a new instance, so results must be checked with IsNull and not
        /// compared by reference.
        /// </summary>
        public static uicComparisonTextLineInfo Null
        {
            get { return new uicComparisonTextLineInfoNull(); }
        }

        private uicComparisonTextLineInfo m_oppositeLine;
        public uicComparisonTextLineInfo OppositeLine
        {
            set { m_oppositeLine = value; }
            get { return m_oppositeLine; }
        }

        // #2147
        private Dom.Fundamental.domTextDiffItem[] m_comparisonResult =
            new Dom.Fundamental.domTextDiffItem[0];
        public Dom.Fundamental.domTextDiffItem[] ComparisonResult
        {
            set { m_comparisonResult = value; }
            get { return m_comparisonResult; }
        }

        // to satisfy the Null Object pattern
        // but in some cases it should return "false", so we need two inherited classes
        private class uicComparisonTextLineInfoNull : uicComparisonTextLineInfo
        {
            public override bool IsNull
            {
                get { return true; }
            }
        }
    }

    /// <summary>
    /// Placeholder stored on the side where a line is missing from the aligned sequence. It still
    /// holds a position and an opposite line, but it is never inserted into a pane.
    /// </summary>
    public class uicTextLineInfoNull : uicComparisonTextLineInfo
    {
        public override bool IsNull
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Controls the line sequence and generates diff information as {text block; diff position}
    /// </summary>
    public class uicComparisonTextController<C> : uicAsyncProviderBase where C : IComparerTextBox
    {
        private IComparerTextControl<C> m_control = null;

        private uicOutputDataList<uicComparisonTextLineInfo> Lines1 = 
            new uicOutputDataList<uicComparisonTextLineInfo>();
        private uicOutputDataList<uicComparisonTextLineInfo> Lines2 =
            new uicOutputDataList<uicComparisonTextLineInfo>();

        private List<uicComparisonTextBlockDiff> m_diffTextBlocks1 =
            new List<uicComparisonTextBlockDiff>();
        private List<uicComparisonTextBlockDiff> m_diffTextBlocks2 =
            new List<uicComparisonTextBlockDiff>();

        // The panes' lines, gathered by the worker and handed to the panes when the run completes.
        private List<uicComparisonTextLineInfo> m_paneLines1 = new List<uicComparisonTextLineInfo>();
        private List<uicComparisonTextLineInfo> m_paneLines2 = new List<uicComparisonTextLineInfo>();

        private bool m_asyncMode = true;

        public uicComparisonTextController(IComparerTextControl<C> a_control)
        {
            m_control = a_control;
        }

        /// <summary>
        /// Splits both texts into lines numbered from the given start positions, then starts the
        /// comparison.
        /// </summary>
        public void Update(string a_text1, string a_text2, int a_linePosition1, int a_linePosition2)
        {
            if (m_asyncMode && this.IsBusy)
                return;

            this.Lines1.Clear();
            foreach (uicComparisonTextLineInfo line in uicStringHelper.StringToLinesList<uicComparisonTextLineInfo>(a_text1))
            {
                line.Position = a_linePosition1;
                Lines1.InsertToEnd(line);
                a_linePosition1++;
            }

            Lines2.Clear();
            foreach (uicComparisonTextLineInfo line in uicStringHelper.StringToLinesList<uicComparisonTextLineInfo>(a_text2))
            {
                line.Position = a_linePosition2;
                Lines2.InsertToEnd(line);
                a_linePosition2++;
            }

            Run();
        }

        /// <summary>
        /// This is the main method which is invoked from outside to update the comparer lines
        /// </summary>
        public void Update(IEnumerable<uicTextLineInfo> a_lines1, IEnumerable<uicTextLineInfo> a_lines2)
        {
            if (m_asyncMode && this.IsBusy)
                return;

            Lines1.Clear();
            Lines1.InsertRangeToEnd(CreateComparisonTextLineInfoList(a_lines1));

            Lines2.Clear();
            Lines2.InsertRangeToEnd(CreateComparisonTextLineInfoList(a_lines2));

            Run();
        }

        /// <summary>
        /// Copies the lines into comparison line objects, so that the line objects passed in are
        /// never changed when positions and opposite lines are set later.
        /// </summary>
        private IEnumerable<uicComparisonTextLineInfo> CreateComparisonTextLineInfoList(IEnumerable<uicTextLineInfo> a_lines)
        {
            foreach (uicTextLineInfo line in a_lines)
            {
                uicComparisonTextLineInfo comparisonLine = new uicComparisonTextLineInfo();
                comparisonLine.Text = line.Text;
                comparisonLine.Position = line.Position;
                comparisonLine.StartLinePosition = line.StartLinePosition;
                yield return comparisonLine;
            }
        }

        /// <summary>
        /// In async mode a call is dropped while the worker is already busy, so results from an
        /// earlier call are not overwritten part way through. In sync mode the completion handler
        /// is called directly, so the views are updated the same way in both modes.
        /// </summary>
        public override void Run()
        {
            if (m_asyncMode)
            {
                if (!this.IsBusy)
                {
                    m_backgroundWorker.RunWorkerAsync(new EmptyDelegate(UpdateInternal));
                    return;
                }
            }
            else
            {
                UpdateInternal();
                OnRunWorkerCompleted(this, new System.ComponentModel.RunWorkerCompletedEventArgs(null, null, false));
            }
        }

        public bool AsyncMode
        {
            get { return m_asyncMode; }
            set { m_asyncMode = value; }
        }

        protected override void OnDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            base.OnDoWork(sender, e);
        }

        protected override void OnProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            base.OnProgressChanged(sender, e);
        }

        /// <summary>
        /// Runs on the UI thread when the work is finished. It fills the panes with the paired lines
        /// and hands the same block lists to the panes, the splitter and the rulers, so all of them
        /// draw from one shared result.
        /// </summary>
        protected override void OnRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            m_control.Control1.Clear();
            m_control.Control2.Clear();
            m_control.Control1.Lines.InsertRangeToEnd(m_paneLines1);
            m_control.Control2.Lines.InsertRangeToEnd(m_paneLines2);

            C control = m_control.Control1;
            control.DiffItemList = m_diffTextBlocks1;
            control = m_control.Control2;
            control.DiffItemList = m_diffTextBlocks2;

            m_control.Control1.UpdateView(false);
            m_control.Control2.UpdateView(false);

            m_control.TextBoxSplitter.DiffItemList1 = m_diffTextBlocks1;
            m_control.TextBoxSplitter.DiffItemList2 = m_diffTextBlocks2;
            m_control.TextBoxSplitter.Refresh();

            m_control.DiffRuler1.DiffItemList = m_diffTextBlocks1;
            m_control.DiffRuler2.DiffItemList = m_diffTextBlocks2;

            m_control.DiffRuler1.LinesCount = Lines1.Count;
            m_control.DiffRuler2.LinesCount = Lines2.Count;
            m_control.DiffRuler1.Refresh();
            m_control.DiffRuler2.Refresh();

            // The inputs and tuples are cleared only after the ruler line counts have been read
            // from them, so the next run starts empty. m_linesTuples is appended to, so this clear
            // is required.
            Lines1.Clear();
            Lines2.Clear();
            m_linesTuples.Clear();
            m_paneLines1.Clear();
            m_paneLines2.Clear();

            base.OnRunWorkerCompleted(sender, e);
        }

        // #432  Generate tuples queue (so we have which line is missing and store it to new struct)
        private List<domComStruct> m_linesTuples = new List<domComStruct>();

        private void SetProgress(float a_value)
        {
            this.CurrentProgress = a_value;
        }

        public void UpdateInternal()
        {
            m_linesTuples.AddRange(domTextLineInfoComparer.Create(SetProgress, ContinueWork).
                CreateComparerSequence(Lines1, Lines2));

            int startLineNumber1 = (Lines1.Count == 0) ? 0 : Lines1[0].Position;
            int startLineNumber2 = (Lines2.Count == 0) ? 0 : Lines2[0].Position;
            long beginLinePosition1 = (Lines1.Count == 0) ? 0 : Lines1[0].StartLinePosition;
            long beginLinePosition2 = (Lines2.Count == 0) ? 0 : Lines2[0].StartLinePosition;

            // A cancelled comparison stops here, before the diff block lists are replaced.
            if (!ContinueWork())
                return;

            // New lists, so the ones the panes draw stay untouched until the completion hands
            // these over.
            m_diffTextBlocks1 = new List<uicComparisonTextBlockDiff>();
            m_diffTextBlocks2 = new List<uicComparisonTextBlockDiff>();

            uicComparisonTextBlockDiff current1 = null;
            uicComparisonTextBlockDiff current2 = null;

            // Lines that differ in a row are gathered into one block per side. An equal line
            // closes the current blocks, and each closed pair is stored together.
            foreach (domComStruct com in m_linesTuples)
            {
                if (com.AreDifferent())
                {
                    if (com.First != null)
                    {
                        if (current1 == null)
                            current1 = new uicComparisonTextBlockDiff();
                        if (current1.FirstLine == -1)
                            current1.FirstLine = com.First.Position;
                        current1.LastLine = com.First.Position;
                    }
                    if (com.Second != null)
                    {
                        if (current2 == null)
                            current2 = new uicComparisonTextBlockDiff();
                        if (current2.FirstLine == -1)
                            current2.FirstLine = com.Second.Position;
                        current2.LastLine = com.Second.Position;
                    }
                }
                else
                {
                    // equal lines, result is the same, so we need to store the last difference tuple
                    // so we need to store current1 and current2 to "previous" previous1 and previous2
                    // and clear current1 and current2 up to ( null; null) because if we have some difference later we
                    // could store it again to new tulpes and to the list
                    // As result we will iterate only on diff items
                    AddDiffItems(current1, current2, com);
                    current1 = null;
                    current2 = null; // clear
                }

                // e.g. ( last1; first) or (first; first) or (last; last) or ( last; null2)
                // so <first and final...>
                // #432 I need to indicate "null" values (textBoxLine.IsNull);
                // #432 final decision: store index of line where it should be
                uicComparisonTextLineInfo first = com.First;
                if (first == null)
                    first = new uicTextLineInfoNull();
                else
                {
                    m_paneLines1.Add(first);
                    // Keeps the original source position so that a following placeholder inherits
                    // the StartLinePosition of the line before it.
                    beginLinePosition1 = first.StartLinePosition;
                }
                // Positions are numbered again by their order in the display. A missing line
                // receives the current number without moving it forward, so it points at the place
                // where the line would be.
                first.Position = startLineNumber1;
                first.StartLinePosition = beginLinePosition1;

                // <second...>
                uicComparisonTextLineInfo second = com.Second;
                if (second == null)
                    second = new uicTextLineInfoNull();
                else
                {
                    m_paneLines2.Add(second);
                    beginLinePosition2 = second.StartLinePosition;
                }
                second.Position = startLineNumber2;
                second.StartLinePosition = beginLinePosition2;

                // #2147 we need to update word difference information here for the multiline difference
                Dom.Fundamental.domTextDiffItem[] wordDifferences = Dom.Fundamental.domTextComparer.DiffText(
                    first.Text, second.Text);

                // #2147 store the opposite line (it might be null) to use it later in detailed text difference
                first.OppositeLine = second;
                first.ComparisonResult = wordDifferences;

                second.OppositeLine = first;
                second.ComparisonResult = wordDifferences;
                // end of #2147

                if (!second.IsNull)
                    startLineNumber2++;
                if (!first.IsNull)
                    startLineNumber1++;
            }

            // Closes the blocks that are still open at the end of the text, because no equal line
            // comes after them to trigger AddDiffItems.
            if (m_linesTuples.Count > 0)
            {
                if( m_linesTuples[m_linesTuples.Count - 1].First != null ||
                    m_linesTuples[m_linesTuples.Count - 1].Second != null )
                AddDiffItems(current1, current2, m_linesTuples[m_linesTuples.Count - 1]);
            }
        }

        /// <summary>
        /// add pair of {block1; block2} but only if current values are not null
        /// </summary>
        /// <param name="a_diffItem1"></param>
        /// <param name="a_diffItem2"></param>
        private void AddDiffItems(uicComparisonTextBlockDiff a_diffItem1, uicComparisonTextBlockDiff a_diffItem2,
            domComStruct a_tuple)
        {
            // Every block in one list has a partner in the other list at the same index. When one
            // side has no lines, a zero-height block is created whose FirstLine is the insertion
            // point on that side and whose LastLine is -1.
            if (a_diffItem1 != null)
            {
                if (a_diffItem2 != null)
                    a_diffItem1.OppositeDiff = a_diffItem2;
                else
                {
                    // #432 add that diff item is a ALWAYS BIG BLOCK != (1) (1)
                    if (a_tuple.Second != null)
                        a_diffItem1.OppositeLine = a_tuple.Second.Position;
                    else
                        a_diffItem1.OppositeLine = Lines2.Count;
                    // #432 add an empty fake diff item for second list if the second one is missing
                    uicComparisonTextBlockDiff d2 = new uicComparisonTextBlockDiff();
                    d2.OppositeLine = a_diffItem1.FirstLine;
                    d2.OppositeDiff = a_diffItem1;
                    d2.FirstLine = a_diffItem1.OppositeLine; //fake
                    d2.LastLine = -1; // #432 - 1
                    a_diffItem1.OppositeDiff = d2;
                    m_diffTextBlocks2.Add(d2);
                }
                m_diffTextBlocks1.Add(a_diffItem1);
            }

            if (a_diffItem2 != null)
            {
                if (a_diffItem1 != null)
                    a_diffItem2.OppositeDiff = a_diffItem1;
                else
                {
                    // #432 that diff item is a ALWAYS BIG BLOCK != (1) (1) 
                    if (a_tuple.First != null)
                        a_diffItem2.OppositeLine = a_tuple.First.Position;
                    else
                        a_diffItem2.OppositeLine = Lines1.Count;
                    // #432 add an empty fake diff item for first list if the first one is missing
                    uicComparisonTextBlockDiff d1 = new uicComparisonTextBlockDiff();
                    d1.OppositeLine = a_diffItem2.FirstLine;
                    d1.OppositeDiff = a_diffItem2;
                    d1.FirstLine = a_diffItem2.OppositeLine; //fake
                    d1.LastLine = -1; // #432 - 1
                    a_diffItem2.OppositeDiff = d1;
                    m_diffTextBlocks1.Add(d1);
                }
                m_diffTextBlocks2.Add(a_diffItem2);
            }
        }
    }
}
