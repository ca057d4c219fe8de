using System.IO;
using System.Threading;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    /// <summary>
    /// Shared base for comparing two files on a background worker at below-normal priority.
    /// </summary>
    public class uicComparerDataProviderBase : uicFileStreamDataProviderBase
    {
        private FileInfo m_fileInfo1;
        private FileInfo m_fileInfo2;

        public uicComparerDataProviderBase()
        {
            m_priority = ThreadPriority.BelowNormal;
        }

        public virtual void LoadFiles(string a_path1, string a_path2)
        {
            m_fileInfo1 = new FileInfo(a_path1);
            m_fileInfo2 = new FileInfo(a_path2);

            // While a comparison is running, the new paths are stored but no new run starts. The
            // current run keeps reading through File1 and File2, which now point to the new files.
            if (!IsBusy)
            {
                Clear();
                Run();
            }
        }

        public FileInfo File1
        {
            get { return m_fileInfo1; }
        }

        public FileInfo File2
        {
            get { return m_fileInfo2; }
        }
    }
}
