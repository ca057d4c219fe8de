using System.Collections.Generic;
using Veltelio.Postprocessor.Controls.GeneralControls;
using System.IO;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    /// <summary>
    /// Represents output file data provider base.
    /// </summary>
    public class uicOutputFileDataProviderBase : uicFileStreamDataProviderBase
    {
        /// <summary>
        /// Preloaded data.
        /// </summary>
        private List<long> m_preloadedData = new List<long>();

        /// <summary>
        /// Current file info.
        /// </summary>
        private FileInfo m_fileInfo;

        /// <summary>
        /// Gets current file.
        /// </summary>
        public FileInfo File
        {
            get { return m_fileInfo; }
        }

        /// <summary>
        /// Clears current instance.
        /// </summary>
        public override void Clear()
        {
            // Base state is cleared first, then the offsets. The list is emptied in place, so
            // anyone holding PreloadedData sees it empty.
            base.Clear();

            this.PreloadedData.Clear();
        }

        /// <summary>
        /// Gets preloaded data items.
        /// </summary>
        public List<long> PreloadedData
        {
            get { return m_preloadedData; }
        }

        /// <summary>
        /// Gets text from stream from file specifiled position to end.
        /// </summary>
        /// <param name="a_start">File position.</param>
        /// <returns>Text.</returns>
        public virtual string GetTextFromStream(long a_start)
        {
            return GetTextFromStream(this.File, a_start);
        }

        /// <summary>
        /// Gets text from stream with specified count.
        /// </summary>
        /// <param name="a_start">File position.</param>
        /// <param name="a_length">Count of chars.</param>
        /// <returns>Text.</returns>
        public string GetTextFromStream(long a_start, int a_length)
        {
            return GetTextFromStream(this.File, a_start, a_length);
        }

        /// <summary>
        /// Load output file again.
        /// </summary>
        public virtual void LoadFile()
        {
            // Needs a previous LoadFile(path); without one m_fileInfo is null and this throws.
            LoadFile(m_fileInfo.FullName);
        }

        /// <summary>
        /// Load output file.
        /// </summary>
        /// <param name="a_path">Path to output file.</param>
        public virtual void LoadFile(string a_path)
        {
            // The file is set before Clear and Run, so the background run reads the new file, and
            // old offsets are gone before it starts.
            m_fileInfo = new FileInfo(a_path);

            this.Clear();

            this.Run();
        }
    }
}
