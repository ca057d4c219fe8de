using System;
using System.ComponentModel;
using System.Threading;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Runs a provider's work on a background worker. The work is passed to RunWorkerAsync as an
    /// EmptyDelegate; Started, ProgressChanged and Completed are raised on the way, and Canceled
    /// after a run that was asked to stop.
    /// </summary>
    public class uicAsyncProviderBase : Component
    {
        protected BackgroundWorker m_backgroundWorker = new BackgroundWorker();
        /// <summary>
        /// Priority of the worker thread while the work runs.
        /// </summary>
        protected ThreadPriority m_priority = ThreadPriority.Normal;
        private float m_currentProgress;

        public event DoWorkEventHandler Started;
        public event RunWorkerCompletedEventHandler Completed;
        public event ProgressChangedEventHandler ProgressChanged;
        public event EventHandler Canceled;

        public uicAsyncProviderBase()
        {
            m_backgroundWorker.WorkerReportsProgress = true;
            m_backgroundWorker.WorkerSupportsCancellation = true;
            m_backgroundWorker.DoWork += OnDoWork;
            m_backgroundWorker.ProgressChanged += OnProgressChanged;
            m_backgroundWorker.RunWorkerCompleted += m_backgroundWorker_RunWorkerCompleted;
        }

        public bool IsBusy
        {
            get { return m_backgroundWorker.IsBusy; }
        }

        public bool CancellationPending
        {
            get { return m_backgroundWorker.CancellationPending; }
        }

        /// <summary>
        /// Progress in percent; while the work runs each change is reported through
        /// ProgressChanged.
        /// </summary>
        public float CurrentProgress
        {
            get { return m_currentProgress; }
            set
            {
                m_currentProgress = value;
                if (IsBusy)
                {
                    m_backgroundWorker.ReportProgress((int)value);
                }
            }
        }

        /// <summary>
        /// Starts nothing itself: derived providers call it and then start the worker with their
        /// work.
        /// </summary>
        public virtual void Run()
        {
        }

        public virtual void Cancel()
        {
            if (IsBusy)
            {
                m_backgroundWorker.CancelAsync();
            }
        }

        public virtual void Clear()
        {
        }

        /// <summary>
        /// False once the running work has been asked to stop.
        /// </summary>
        protected bool ContinueWork()
        {
            return !CancellationPending;
        }

        protected virtual void OnDoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.Priority = m_priority;
            try
            {
                if (Started != null)
                {
                    Started(this, e);
                }
                if (e.Argument is EmptyDelegate)
                {
                    ((EmptyDelegate)e.Argument)();
                }
            }
            finally
            {
                // The worker thread goes back to the pool, so its priority is put back.
                Thread.CurrentThread.Priority = ThreadPriority.Normal;
            }
        }

        protected virtual void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, e);
            }
        }

        protected virtual void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Completed != null)
            {
                Completed(this, e);
            }
        }

        private void m_backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OnRunWorkerCompleted(sender, e);
            // Derived providers may skip the base completion of a stopped run, so Canceled is
            // raised here.
            if (e.Cancelled || CancellationPending)
            {
                if (Canceled != null)
                {
                    Canceled(this, EventArgs.Empty);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_backgroundWorker.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
