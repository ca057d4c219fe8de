/*
 * Reads two text files in blocks on a background worker, pairs their lines through a comparer
 * sequence, and stamps each line with its line index, its character offset and a diff against the
 * opposite line. Paired lines go into the control's Lines1 and Lines2 only when a_saveTextLines
 * was true. Runs of differing lines are gathered into block diffs and published by AddDiffItems to
 * the control's diff lists, its two rulers and the vertical split container. The read offsets move
 * only past lines that were paired, so text a block leaves unpaired is read again at the start of
 * the next block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    /// <summary>
    /// Holds one compared line: the offset where it starts, its line index and the diff items
    /// computed for it.
    /// </summary>
    public class uicComparaerOutputNormalEntry
    {
        private long m_strtLinePosition;
        private int m_linePosition;
        /// <summary>
        /// Starts as an empty array, but the constructor replaces it with whatever is passed in,
        /// null included.
        /// </summary>
        private domTextDiffItem[] m_comparisonResult = new domTextDiffItem[] { };

        public uicComparaerOutputNormalEntry(long a_strtLinePosition, int a_linePosition, domTextDiffItem[] a_comparisonResult)
        {
            m_strtLinePosition = a_strtLinePosition;
            m_linePosition = a_linePosition;
            m_comparisonResult = a_comparisonResult;
        }

        public domTextDiffItem[] ComparisonResult
        {
            get { return m_comparisonResult; }
            set { m_comparisonResult = value; }
        }

        public long StartLinePosition
        {
            get { return m_strtLinePosition; }
        }

        public int LinePosition
        {
            get { return m_linePosition; }
        }
    }

    /// <summary>
    /// The control passed in supplies the line lists, diff lists, rulers and split container that
    /// each run fills.
    /// </summary>
    public class uicComparerDataProviderNormal : uicComparerDataProviderBase
    {
        private IComparerFileControl m_control;
        private bool m_saveTextLines;

        public uicComparerDataProviderNormal(IComparerFileControl a_control, bool a_saveTextLines)
        {
            m_control = a_control;
            m_saveTextLines = a_saveTextLines;
        }

        /// <summary>
        /// Each pass of the outer loop reads up to ByteBlockSize characters of each file at pos1
        /// and pos2, pairs the lines, advances both offsets, and updates the rulers and the
        /// progress. The scan ends when both offsets reach their file lengths or a block yields no
        /// lines. Cancellation is checked once per block and once per pair, and it returns without
        /// publishing any open run.
        /// </summary>
        protected override void InitialiseLinePositions()
        {
            try
            {
                long startPosition1 = 0;
                long startPosition2 = 0;

                // A missing file is read as empty: its length stays 0, its block text stays empty
                // and only the other file advances.
                long fullLength1 = 0;
                if (File1.Exists)
                    fullLength1 = File1.Length;

                long fullLegth2 = 0;
                if (File2.Exists)
                    fullLegth2 = File2.Length;

                long pos1 = 0;
                long pos2 = 0;

                int linePosition1 = 0;
                int linePosition2 = 0;

                // Example: lengths 1000 and 3000 give a scale of 100 / 4000 = 0.025, so the
                // progress is 50 once pos1 + pos2 reach 2000. Math.Max keeps the divisor at 1 or
                // more when both files are empty or missing.
                float percentageScale = 100.0f / Math.Max(1, fullLength1 + fullLegth2);

                // These hold the open run of differing lines on each side, and they survive from
                // one block to the next.
                uicComparisonTextBlockDiff diffItem1 = null;
                uicComparisonTextBlockDiff diffItem2 = null;
                domComparisonTuple<uicComparisonTextLineInfo> tuple = null;

                while (pos1 < fullLength1 || pos2 < fullLegth2)
                {
                    if (m_backgroundWorker.CancellationPending)
                        return;

                    string text1 = string.Empty;
                    long oldPos1 = pos1;

                    // If the block does not reach the end of the file, everything after its last
                    // line break is cut off, so a line split by the block boundary is read whole
                    // at the start of the next block. Example: "abc\r\nde" with more of the file
                    // left becomes "abc\r\n". A block that holds no line break is kept whole.
                    if (fullLength1 != 0 && pos1 < fullLength1)
                    {
                        text1 = GetTextFromStream(File1, pos1, ByteBlockSize);
                        text1 = text1.TrimEnd(Environment.NewLine.ToCharArray());
                        int lastEmptyIndex = text1.LastIndexOfAny(Environment.NewLine.ToCharArray());

                        if (text1.Length + pos1 < fullLength1 && lastEmptyIndex >= 0)
                            text1 = text1.Remove(lastEmptyIndex + 1);
                    }

                    string text2 = string.Empty;
                    long oldPos2 = pos2;

                    if (fullLegth2 != 0 && pos2 < fullLegth2)
                    {
                        text2 = GetTextFromStream(File2, pos2, ByteBlockSize);
                        text2 = text2.TrimEnd(Environment.NewLine.ToCharArray());
                        int lastEmptyIndex = text2.LastIndexOfAny(Environment.NewLine.ToCharArray());

                        if (text2.Length + pos2 < fullLegth2 && lastEmptyIndex >= 0)
                            text2 = text2.Remove(lastEmptyIndex + 1);
                    }

                    uicOutputDataList<uicComparisonTextLineInfo> list1 = uicStringHelper.StringToLinesList<uicComparisonTextLineInfo>(text1.Trim(Environment.NewLine.ToCharArray()));
                    uicOutputDataList<uicComparisonTextLineInfo> list2 = uicStringHelper.StringToLinesList<uicComparisonTextLineInfo>(text2.Trim(Environment.NewLine.ToCharArray()));

                    // If both blocks give no lines, nothing more can be paired, so the scan stops
                    // even when the offsets are short of the file lengths.
                    if (list1.Count == 0 && list2.Count == 0)
                        break;

                    // While both blocks still hold lines, the two line lists are trimmed to the same
                    // count. The lines removed are read again in the next block.
                    if (list1.Count > 0 && list2.Count > 0)
                    {
                        while (list1.Count != list2.Count)
                        {
                            if (list1.Count > list2.Count)
                                list1.RemoveFromEnd();
                            else
                                list2.RemoveFromEnd();
                        }
                    }

                    // A pair side may be null when a line exists in one file only. That side gets
                    // uicComparisonTextLineInfo.Null, which is still stamped with the current line
                    // index and offset but does not advance either of them.
                    foreach (var tempTuple in domTextLineInfoComparer.Create().CreateComparerSequence(list1, list2))
                    {
                        tuple = tempTuple;

                        if (m_backgroundWorker.CancellationPending)
                            return;

                        // Both lines of a pair share one diff array. It is computed before the
                        // null sides are replaced, with an empty string for a missing line.
                        domTextDiffItem[] comparisonResult = domTextComparer.DiffText(tuple.First == null ? string.Empty : tuple.First.Text, tuple.Second == null ? string.Empty : tuple.Second.Text);

                        if (tuple.First == null)
                            tuple.First = uicComparisonTextLineInfo.Null;

                        startPosition1 = pos1;

                        tuple.First.Position = linePosition1;
                        tuple.First.StartLinePosition = startPosition1;
                        tuple.First.ComparisonResult = comparisonResult;

                        if (!tuple.First.IsNull)
                        {
                            if (m_saveTextLines)
                                m_control.Lines1.InsertToEnd(tuple.First);

                            linePosition1++;
                            // The offset moves past the line text and then past its line break.
                            // GetTextPositionIncrement reads the block text at the offset relative
                            // to the block start. Example: "G01 X5" at block offset 0 followed by
                            // "\r\n" moves pos1 by 6 and then by 2.
                            pos1 += tuple.First.Text.Length;
                            pos1 += GetTextPositionIncrement(text1, pos1 - oldPos1);
                        }

                        if (tuple.Second == null)
                            tuple.Second = uicComparisonTextLineInfo.Null;

                        startPosition2 = pos2;

                        tuple.Second.Position = linePosition2;
                        tuple.Second.StartLinePosition = startPosition2;
                        tuple.Second.ComparisonResult = comparisonResult;

                        if (!tuple.Second.IsNull)
                        {
                            if (m_saveTextLines)
                                m_control.Lines2.InsertToEnd(tuple.Second);

                            linePosition2++;
                            pos2 += tuple.Second.Text.Length;
                            pos2 += GetTextPositionIncrement(text2, pos2 - oldPos2);
                        }

                        tuple.First.OppositeLine = tuple.Second;
                        tuple.Second.OppositeLine = tuple.First;

                        // A differing pair extends the open run on each non-null side: the first
                        // differing line sets FirstLine and each later one moves LastLine. A
                        // matching pair closes both runs, publishes them and starts fresh.
                        if (tuple.AreDifferent())
                        {
                            if (!tuple.First.IsNull)
                            {
                                if (diffItem1 == null)
                                    diffItem1 = new uicComparisonTextBlockDiff();

                                // A new diff item counts as having no first line while FirstLine
                                // is -1.
                                if (diffItem1.FirstLine == -1)
                                    diffItem1.FirstLine = tuple.First.Position;
                                diffItem1.LastLine = tuple.First.Position;
                            }

                            if (!tuple.Second.IsNull)
                            {
                                if (diffItem2 == null)
                                    diffItem2 = new uicComparisonTextBlockDiff();

                                if (diffItem2.FirstLine == -1)
                                    diffItem2.FirstLine = tuple.Second.Position;
                                diffItem2.LastLine = tuple.Second.Position;
                            }
                        }
                        else
                        {
                            AddDiffItems(diffItem1, diffItem2, tuple);
                            diffItem1 = null;
                            diffItem2 = null;
                        }

                        // Once one side runs out of paired lines, the rest of this block is
                        // dropped, and the next block is read from the advanced offsets.
                        if (tuple.First.IsNull || tuple.Second.IsNull)
                            break;
                    }

                    // The open run is also published at the end of each block, so the rulers show
                    // it right away. Since diffItem1 and diffItem2 stay open, the same items can
                    // be published again after later blocks.
                    if (tuple.First != null && tuple.Second != null)
                        AddDiffItems(diffItem1, diffItem2, tuple);

                    m_control.DiffRuler1.LinesCount = linePosition1;
                    m_control.DiffRuler2.LinesCount = linePosition2;

                    CurrentProgress = percentageScale * (pos1 + pos2);
                }
            }
            catch { }
        }

        protected override int ByteBlockSize
        {
            get { return 1024; }
        }

        /// <summary>
        /// Returns the length of the line break at a_pos: 2 for "\r\n", 1 for a lone '\r' or '\n',
        /// and 0 for any other character or at or past the end of the text.
        /// </summary>
        private int GetTextPositionIncrement(string a_text, long a_pos)
        {
            if (a_text.Length <= a_pos)
                return 0;

            if (a_pos + 1 < a_text.Length && a_text[(int)a_pos] == '\r' && a_text[(int)a_pos + 1] == '\n')
                return 2;

            if (a_text[(int)a_pos] == '\r' || a_text[(int)a_pos] == '\n')
                return 1;

            return 0;
        }

        /// <summary>
        /// If both sides have a diff item, they are linked to each other. If only one side has one,
        /// its OppositeLine becomes the position of the tuple's opposite line. A placeholder diff
        /// with LastLine -1 is then created once at that line on the other side, linked both ways
        /// and added to that side's list and ruler.
        /// </summary>
        private void AddDiffItems(uicComparisonTextBlockDiff a_diffItem1, uicComparisonTextBlockDiff a_diffItem2, domComparisonTuple<uicComparisonTextLineInfo> a_tuple)
        {
            uicComparerTextBoxSplitContainer splitContainer = m_control.SplitContainerVertical as uicComparerTextBoxSplitContainer;

            if (a_diffItem1 != null)
            {
                if (a_diffItem2 != null)
                {
                    a_diffItem1.OppositeDiff = a_diffItem2;
                }
                else
                {
                    a_diffItem1.OppositeLine = a_tuple.Second.Position;

                    if (a_diffItem1.OppositeDiff == null)
                    {
                        uicComparisonTextBlockDiff diffItem = new uicComparisonTextBlockDiff();
                        diffItem.OppositeLine = a_diffItem1.OppositeLine;
                        diffItem.OppositeDiff = a_diffItem1;
                        diffItem.FirstLine = a_tuple.Second.Position;
                        diffItem.LastLine = -1;

                        m_control.DiffItemList2.Add(diffItem);
                        m_control.DiffRuler2.DiffItemList.Add(diffItem);
                        a_diffItem1.OppositeDiff = diffItem;
                    }
                }

                // An item with the same FirstLine as the last entry is the same run published
                // again, so it replaces that entry instead of being added twice. The ruler list
                // receives it only on the first add.
                if (m_control.DiffItemList1.Count == 0 || m_control.DiffItemList1[m_control.DiffItemList1.Count - 1].FirstLine != a_diffItem1.FirstLine)
                {
                    m_control.DiffItemList1.Add(a_diffItem1);
                    m_control.DiffRuler1.DiffItemList.Add(a_diffItem1);
                }
                else
                {
                    m_control.DiffItemList1[m_control.DiffItemList1.Count - 1] = a_diffItem1;
                }

                // The split container keeps its own diff list for each side and updates it by the
                // same add-or-replace rule.
                if (splitContainer.DiffItemList1.Count == 0 || splitContainer.DiffItemList1[splitContainer.DiffItemList1.Count - 1].FirstLine != a_diffItem1.FirstLine)
                {
                    splitContainer.DiffItemList1.Add(a_diffItem1);
                }
                else
                {
                    splitContainer.DiffItemList1[splitContainer.DiffItemList1.Count - 1] = a_diffItem1;
                }
            }

            if (a_diffItem2 != null)
            {
                if (a_diffItem1 != null)
                {
                    a_diffItem2.OppositeDiff = a_diffItem1;
                }
                else
                {
                    a_diffItem2.OppositeLine = a_tuple.First.Position;

                    if (a_diffItem2.OppositeDiff == null)
                    {
                        uicComparisonTextBlockDiff diffItem = new uicComparisonTextBlockDiff();
                        diffItem.OppositeLine = a_diffItem2.OppositeLine;
                        diffItem.OppositeDiff = a_diffItem2;
                        diffItem.FirstLine = a_tuple.First.Position;
                        diffItem.LastLine = -1;

                        m_control.DiffItemList1.Add(diffItem);
                        m_control.DiffRuler1.DiffItemList.Add(diffItem);
                        a_diffItem2.OppositeDiff = diffItem;
                    }
                }

                if (m_control.DiffItemList2.Count == 0 || m_control.DiffItemList2[m_control.DiffItemList2.Count - 1].FirstLine != a_diffItem2.FirstLine)
                {
                    m_control.DiffItemList2.Add(a_diffItem2);
                    m_control.DiffRuler2.DiffItemList.Add(a_diffItem2);
                }
                else
                {
                    m_control.DiffItemList2[m_control.DiffItemList2.Count - 1] = a_diffItem2;
                }

                if (splitContainer.DiffItemList2.Count == 0 || splitContainer.DiffItemList2[splitContainer.DiffItemList2.Count - 1].FirstLine != a_diffItem2.FirstLine)
                {
                    splitContainer.DiffItemList2.Add(a_diffItem2);
                }
                else
                {
                    splitContainer.DiffItemList2[splitContainer.DiffItemList2.Count - 1] = a_diffItem2;
                }
            }
        }
    }
}
