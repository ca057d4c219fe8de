/*
 * Serves as the base for providers that read a file in byte blocks on request and run an
 * overridable line-position scan on a background worker. Run calls the base Run, then passes
 * InitialiseLinePositions as the worker's argument; the DoWork handler invokes it when the
 * argument is an EmptyDelegate. Each read opens the file in shared read mode, seeks, reads once
 * and closes it again, all under a static lock. Decoding uses Encoding.Default.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicFileStreamDataProviderBase : uicAsyncProviderBase
    {

        protected FileStream m_stream;

        /// <summary>
        /// This lock object is static, so reads are serialized across every instance, not just
        /// within one.
        /// </summary>
        protected static object s_sync = 0;

        public uicFileStreamDataProviderBase()
        {
        }

        protected virtual int ByteBlockSize
        {
            // Blocks are 1 MiB by default (1024 * 1024 bytes); subclasses may override the size.
            get { return 1024 * 1024; }
        }

        protected virtual void InitialiseLinePositions()
        {
        }

        #region IDataProvider<string,string>

        /// <summary>
        /// Runing data provider
        /// </summary>
        public override void Run()
        {
            base.Run();

            m_backgroundWorker.RunWorkerAsync(new EmptyDelegate(InitialiseLinePositions));
        }

        #region Auxiliary methods

        protected int ReadBytesFromStream(FileInfo a_file, ref byte[] a_bytes, Int64 a_start, int a_length)
        {
            int bytesCount = 0;
            if (!a_file.Exists)
            {
                return bytesCount;
            }

            // The start offset is clamped to the range 0 to Length - 1. For Length 100 and start
            // 250 it becomes 99; for an empty file Min gives -1 and Max raises it to 0.
            a_start = Math.Min(a_file.Length - 1, a_start);
            a_start = Math.Max(0, a_start);

            lock (s_sync)
            {
                // A new stream is opened for each read and also stored in m_stream; the using
                // block disposes it, so m_stream afterwards refers to a closed stream.
                using (FileStream fileStream = m_stream = new FileStream(a_file.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    fileStream.Position = a_start;
                    // Read can return fewer than a_length bytes, for example near the end of the
                    // file, and a_bytes must hold at least a_length bytes.
                    bytesCount = fileStream.Read(a_bytes, 0, a_length);
                }
            }
            return bytesCount;
        }

        #endregion

        #region Public methods

        public string GetTextFromStream(FileInfo a_file, Int64 a_start)
        {
            return GetTextFromStream(a_file, a_start, ByteBlockSize);
        }

        public string GetTextFromStream(FileInfo a_file, Int64 a_start, int a_length)
        {
            if (!File.Exists(a_file.FullName))
            {
                return string.Empty;
            }

            byte[] bytes = new byte[a_length];
            int bytesCount = ReadBytesFromStream(a_file, ref bytes, a_start, a_length);

            // Only the bytes actually read are decoded; a block boundary can split a multi-byte
            // character.
            return Encoding.Default.GetString(bytes, 0, bytesCount);
        }

        #endregion

        #region Events handlers
        
        void m_preLoadBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }
            // Only an EmptyDelegate argument is invoked; any other argument is ignored.
            if (e.Argument is EmptyDelegate)
                (e.Argument as EmptyDelegate)();
        }

        #endregion

        #endregion

    }
}
