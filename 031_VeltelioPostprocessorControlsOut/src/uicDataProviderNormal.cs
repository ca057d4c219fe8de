/*
 * Indexes a plain text file for paging. The file is read in 256 KiB character blocks, and the
 * start offset of every line is recorded in PreloadedData, ending with the file length.
 * CurrentProgress is updated after each block. Cancelling the work or losing the file empties the
 * list, and exceptions leave a partial list.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Controls.GeneralControls;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    public class uicDataProviderNormal : uicOutputFileDataProviderBase
    {
        public uicDataProviderNormal() { }

        /// <summary>
        /// 1024 * 256 = 262,144 per read.
        /// </summary>
        protected override int ByteBlockSize { get { return 1024 * 256; } }


        protected override void InitialiseLinePositions()
        {
            try
            {
                PreloadedData.Clear();
                PreloadedData.Add(0);
                if (m_backgroundWorker.CancellationPending || !File.Exists)
                {
                    PreloadedData.Clear();
                    return;
                }

                long filePos = 0;
                // Percent per file unit; Math.Max keeps an empty file from causing a division by
                // zero. For a 2,000,000-long file, reaching position 500,000 reports 25.
                float progressPercents = 100.0f / Math.Max(1, File.Length);
                while (filePos < File.Length)
                {
                    string textBlock = base.GetTextFromStream(File, filePos, ByteBlockSize);

                    // Shorten the block for exclude trunk lines
                    if (filePos + textBlock.Length < File.Length)
                    {
                        // Trims a block that ends mid-line after its last '\n' so the partial line
                        // starts the next block.
                        int lastCRPos = textBlock.LastIndexOf('\n');
                        if (lastCRPos != textBlock.Length - 1)
                        {
                            textBlock = textBlock.Remove(lastCRPos + 1);
                        }
                    }

                    int currentCRLFPos = 0;
                    while (uicStringHelper.ReadLineToEnd(textBlock, currentCRLFPos, ref currentCRLFPos))
                    {
                        if (currentCRLFPos >= textBlock.Length)
                        {
                            break;
                        }

                        if (m_backgroundWorker.CancellationPending || !File.Exists)
                        {
                            PreloadedData.Clear();
                            return;
                        }

                        PreloadedData.Add(filePos + currentCRLFPos);
                    }

                    // fix last pos if data contains trunk
                    if (filePos + currentCRLFPos < File.Length)
                    {
                        PreloadedData.Add(filePos + currentCRLFPos);
                    }


                    // Progress reflects the position of the last complete line, not the raw block
                    // end.
                    filePos += currentCRLFPos;
                    CurrentProgress = progressPercents * filePos;
                }

                // An empty existing file ends up as [0, 0], because the loop never runs.
                PreloadedData.Add(File.Length);
            }
            catch
            {
            }
        }
    }
}
