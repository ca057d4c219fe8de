using System.ComponentModel;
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
        private string[] m_pendingPaths;

        public uicComparerDataProviderBase()
        {
            m_priority = ThreadPriority.BelowNormal;
        }

        public virtual void LoadFiles(string a_path1, string a_path2)
        {
            // While a comparison is running, it is cancelled and the new pair waits; the pair is
            // loaded when the cancelled run has completed, so a run keeps the files it started with.
            if (IsBusy)
            {
                Cancel();
                m_pendingPaths = new string[] { a_path1, a_path2 };
                return;
            }

            m_fileInfo1 = new FileInfo(a_path1);
            m_fileInfo2 = new FileInfo(a_path2);
            Clear();
            Run();
        }

        public override void Cancel()
        {
            // A pair waiting for the running comparison is dropped with it.
            m_pendingPaths = null;
            base.Cancel();
        }

        protected override void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.OnRunWorkerCompleted(sender, e);
            string[] paths = m_pendingPaths;
            m_pendingPaths = null;
            if (paths != null)
                LoadFiles(paths[0], paths[1]);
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
