/*
 * Serves the debug view. A dbgDebugModelReader supplies commands and state values, while the base
 * class handles reading the reader's text file. InitialiseLinePositions first records the start of
 * each text line in PreloadedTextData. It then lets the reader fill PreloadedData using the view's
 * line mapping and inactive-command setting, and pushes the resulting line count and scroll height
 * into the view. LoadFile builds a reader from the opt file and path only when none has been
 * supplied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    public class uicDataProviderDebug : uicOutputFileDataProviderBase
    {
        dbgDebugModelReader m_reader;
        domOptfile m_optFile;
        readonly uicDebugView m_debugView;

        public uicDataProviderDebug(uicDebugView a_debugView, domOptfile a_optFile)
        {
            m_debugView = a_debugView;
            m_optFile = a_optFile;
        }

        protected override void Dispose(bool disposing)
        {
            if (m_reader != null)
            {
                m_reader.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Always reads from the reader's text file, so Reader must be set before this is called.
        /// </summary>
        public override string GetTextFromStream(long a_start)
        {
            return base.GetTextFromStream(Reader.TextFileInfo, a_start);
        }

        public dbgDebugModelReader Reader
        {
            get { return m_reader; }
        }

        public domOptfile OptFile
        {
            get { return m_optFile; }
            set { m_optFile = value; }
        }

        /// <summary>
        /// Reads the single command range from a_startCommand to a_startCommand + 1 and returns its
        /// first command, or null if there is none.
        /// </summary>
        public dbgCommand ReadCommandForSearch(int a_startCommand, int a_linesCount, int a_startPosition, bool a_b_read_inactive_commands)
        {
            return m_reader.ReadCommands(a_startCommand, a_startCommand + 1, a_startPosition, a_b_read_inactive_commands).FirstOrDefault();
        }

        /// <summary>
        /// The bounds come from PreloadedData with both indexes clamped. For example, with 10
        /// entries, a start of 8 and 5 lines, entries 8 and 9 are used. a_startPosition itself is
        /// passed on unclamped.
        /// </summary>
        public IEnumerable<dbgCommand> ReadCommands(int a_startPosition, int a_linesCount, bool a_readInactiveCommands)
        {
            return m_reader.ReadCommands(
                PreloadedData[Math.Max(0, a_startPosition)],
                PreloadedData[Math.Min(a_startPosition + a_linesCount, PreloadedData.Count - 1)],
                a_startPosition,
                a_readInactiveCommands);
        }

        public void ReadStatesValues(Dictionary<string, string> a_values, int a_cmdNumber)
        {
            m_reader.ReadStatesValues(a_values, a_cmdNumber);
        }

        /// <summary>
        /// A reader given here is kept, so the overload below does not build its own.
        /// </summary>
        public void LoadFile(string a_path, dbgDebugModelReader a_debugModelReader)
        {
            m_reader = a_debugModelReader;
            LoadFile(a_path);
        }

        public override void LoadFile(string a_path)
        {
            if (m_reader == null)
            {
                m_reader = new dbgDebugModelReader(m_optFile, a_path);
            }
            base.LoadFile(a_path);

            // Pauses the calling thread for 300 ms after the base load returns.
            System.Threading.Thread.Sleep(300);
        }

        public int NestingLevel { get { return m_reader.NestingLevel; } }

        /// <summary>
        /// Text offsets are computed before the reader fills PreloadedData, and the view's line
        /// count and scroll size are taken from PreloadedData afterwards.
        /// </summary>
        protected override void InitialiseLinePositions()
        {
            InitialiseTextLinePositions();
            m_reader.InitialiseLinePositions(PreloadedData, m_debugView.AbsoluteNumderByTextLineNumber, m_debugView.ShowInactiveCommands);
            m_debugView.TotalTextLinesCount = PreloadedData.Count;
            // to force updating VScroll bar
            m_debugView.ScrollableAreaSize = new Size(0, PreloadedData.Count * m_debugView.LineHeight);
        }

        /// <summary>
        /// Offsets in the reader's text file where text lines begin, plus a final entry for the
        /// file length.
        /// </summary>
        List<long> m_preloadedTextData = new List<long>();
        public List<long> PreloadedTextData
        {
            get { return m_preloadedTextData; }
        }

        /// <summary>
        /// Starts with offset 0 and reads the text file in ByteBlockSize blocks, adding each line
        /// end that ReadLineToEnd finds as block start plus offset. If the work is cancelled or the
        /// file disappears, the list is emptied. Any exception is swallowed, leaving whatever was
        /// collected so far.
        /// </summary>
        protected void InitialiseTextLinePositions()
        {
            try
            {
                PreloadedTextData.Clear();
                PreloadedTextData.Add(0);
                if (m_backgroundWorker.CancellationPending || !Reader.TextFileInfo.Exists)
                {
                    PreloadedTextData.Clear();
                    return;
                }

                long filePos = 0;
                while (filePos < Reader.TextFileInfo.Length)
                {
                    string textBlock = base.GetTextFromStream(Reader.TextFileInfo, filePos, ByteBlockSize);

                    // Shorten the block for exclude trunk lines
                    if (filePos + textBlock.Length < Reader.TextFileInfo.Length)
                    {
                        // A block that stops before end of file is cut after its last '\n'. For
                        // example, a 10-character block whose last '\n' is at index 7 keeps 8
                        // characters, and the partial line is read again at the start of the next
                        // block.
                        int lastCRPos = textBlock.LastIndexOf('\n');
                        if (lastCRPos != textBlock.Length - 1)
                        {
                            textBlock = textBlock.Remove(lastCRPos + 1);
                        }
                    }

                    int currentCRLFPos = 0;
                    while (uicStringHelper.ReadLineToEnd(textBlock, currentCRLFPos, ref currentCRLFPos))
                    {
                        // A line end at the very end of the block is not added here; the next
                        // block's start offset covers it.
                        if (currentCRLFPos >= textBlock.Length)
                        {
                            break;
                        }

                        if (m_backgroundWorker.CancellationPending || !Reader.TextFileInfo.Exists)
                        {
                            PreloadedTextData.Clear();
                            return;
                        }

                        PreloadedTextData.Add(filePos + currentCRLFPos);
                    }

                    // fix last pos if data contains trunk
                    if (filePos + currentCRLFPos < Reader.TextFileInfo.Length)
                    {
                        PreloadedTextData.Add(filePos + currentCRLFPos);
                    }

                    // The next block starts where this block's last complete line ended.
                    filePos += currentCRLFPos;
                }

                // Closes the list with the file length, so the last line's end is known.
                PreloadedTextData.Add(Reader.TextFileInfo.Length);
            }
            catch
            {
            }
        }
    }
}
