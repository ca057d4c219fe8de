using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Application;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Watches the loaded option file and session file. When another program changes one of them,
    /// the user is asked and the file is reloaded ("optfile reload" / "session reload"). Changes
    /// the program writes itself are told apart by the write time recorded in Watch.
    /// </summary>
    public class guiFileSystemWatcher : IDisposable
    {
        #region Fields

        private Control m_owner;
        private IApplication m_application;
        private List<FileSystemWatcher> m_watchers = new List<FileSystemWatcher>();
        private Dictionary<string, DateTime> m_writeTimes = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
        private bool m_bAsking = false;

        #endregion Fields

        #region Constructors

        /// <param name="a_owner">window the questions are asked on (on its thread)</param>
        public guiFileSystemWatcher(Control a_owner, IApplication a_application)
        {
            m_owner = a_owner;
            m_application = a_application;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Watches the files the application holds now, as they are now; call after each load,
        /// save or new.
        /// </summary>
        public void Watch()
        {
            Stop();
            if (m_application.Session == null) return;
            if (m_application.Session.OptfileMain != null)
            {
                Watch(m_application.Session.OptfileMain.File, eModificationCommand.OptfileReload);
            }
            Watch(m_application.Session.File, eModificationCommand.SessionReload);
        }

        private void Watch(FileInfo a_file, eModificationCommand a_reload)
        {
            if (a_file == null || !a_file.Exists) return;

            m_writeTimes[a_file.FullName] = File.GetLastWriteTimeUtc(a_file.FullName);
            FileSystemWatcher watcher = new FileSystemWatcher(a_file.DirectoryName, a_file.Name);
            watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Size;
            watcher.Changed += (sender, args) => m_owner.BeginInvoke(new MethodInvoker(() => OnChanged(args.FullPath, a_reload)));
            watcher.EnableRaisingEvents = true;
            m_watchers.Add(watcher);
        }

        private void OnChanged(string a_sPath, eModificationCommand a_reload)
        {
            if (m_bAsking || !File.Exists(a_sPath)) return;

            DateTime writeTime = File.GetLastWriteTimeUtc(a_sPath);
            DateTime known;
            if (m_writeTimes.TryGetValue(a_sPath, out known) && known == writeTime) return;
            m_writeTimes[a_sPath] = writeTime;

            m_bAsking = true;
            try
            {
                if (guiConfirmationDialog.Show(a_sPath, Application.ProductName) == DialogResult.Yes)
                {
                    domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, a_reload);
                }
            }
            finally
            {
                m_bAsking = false;
            }
        }

        public void Stop()
        {
            foreach (FileSystemWatcher watcher in m_watchers)
            {
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
            }
            m_watchers.Clear();
            m_writeTimes.Clear();
        }

        public void Dispose()
        {
            Stop();
        }

        #endregion Methods
    }
}
