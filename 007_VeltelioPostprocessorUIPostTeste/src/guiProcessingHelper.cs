/*
 * Runs test items through a processing wrapper one at a time and grades each result against
 * control files. ProcessSequence or Process fills a job queue, and ProcessSingle clears the old
 * output of the head job and starts the wrapper. The wrapper calls back into OnMessage, OnError,
 * OnProgress, OnCompleted and Connector_OnReady, which the factory registers. OnCompleted writes
 * the message file and compares or seeds the control files. It then updates the counters and the
 * customer and either starts the next queued job or marks the run complete. Processor, and for
 * separate domains ProcessorDomain, must be set before a run; UnloadProcessor releases both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Text;

using Veltelio.Postprocessor.UI.PostTesterGui;
using Veltelio.Postprocessor.Utilities;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.PostTesterGui
{
    /// <summary>
    /// MarshalByRefObject lets a wrapper in another application domain call these callbacks on this
    /// instance, and ISponsor lets it renew that wrapper's lease.
    /// </summary>
    public class guiProcessingHelper : MarshalByRefObject, IDisposable, ISponsor
    {
        #region Structures

        /// <summary>
        /// Filled with three fixed placeholder values by Initialise and exposed through
        /// ReplacedMap.
        /// </summary>
        protected Dictionary<string, string> m_replacedMap = new Dictionary<string, string>();

        #endregion
        #region Properties

        public Dictionary<string, string> ReplacedMap
        {
            get
            {
                return m_replacedMap;
            }
        }

        /// <summary>
        /// Null when the wrapper runs in the current domain; otherwise it is the domain the factory
        /// created, unloaded by UnloadProcessor.
        /// </summary>
        public AppDomain ProcessorDomain
        {
            get
            {
                return m_processorDomain;
            }
            set
            {
                m_processorDomain = value;
            }
        }

        public IProcessingWrapper Processor
        {
            get
            {
                return m_processor;
            }
            set
            {
                m_processor = value;
            }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// The customer receives readiness, progress, status counts, log lines and the
        /// end-of-sequence signal.
        /// </summary>
        public guiProcessingHelper(IProcessCustomer a_parent)
        {
            Initialise();
            this.m_parent = a_parent;
        }
        #endregion
        #region Methods

        protected void Initialise()
        {
            // Dictionary.Add throws on a duplicate key, so Initialise can run only once per
            // instance.
            m_replacedMap.Add("PM", "1.1.1111.1");
            m_replacedMap.Add("CD", "01/01/01");
            m_replacedMap.Add("CT", "00:00");
        }
        #endregion
        #region Methods. IPostprocessorProvider members

        public void Connector_OnReady()
        {
            m_parent.IsProcessorReady = true;
            m_parent.WriteLog("Connector is ready.");
        }

        /// <param name="a_iStep">
        ///	Current step
        /// </param>
        /// <param name="a_iTotal">
        ///	Total steps
        /// </param>
        /// <param name="a_iStage">
        ///	Stage of progress
        /// </param>
        /// <remarks>
        ///	Progress of processing operations
        /// </remarks>
        public void OnProgress(int a_iStep, int a_iTotal, int a_iStage)
        {
            m_parent.OnProgress(a_iStep, a_iTotal, a_iStage);
        }
        /// <param name="a_iErrorCode">
        ///	The error code 
        /// </param>
        /// <param name="a_sDescription">
        ///	The error description 
        /// </param>
        /// <remarks>
        ///	Description of the message
        /// </remarks>
        public void OnMessage(int a_iErrorCode, string a_sDescription)
        {
            // The wrapper's ping of this host is an empty message of no item.
            if (string.IsNullOrEmpty(a_sDescription))
            {
                return;
            }
            // Each line reads "code : description". The buffer is reset by ProcessSingle for each
            // job and written to the item's message file by OnError or OnCompleted.
            m_sbMsg.AppendLine(string.Format("{0} : {1}", a_iErrorCode.ToString(), a_sDescription));
        }
        /// <param name="a_iErrorCode">
        ///	The error code 
        /// </param>
        /// <param name="a_sDescription">
        ///	The error description 
        /// </param>
        /// <param name="a_iStage">
        ///	Stage of progress
        /// </param>
        /// <remarks>
        ///	Description of the error
        /// </remarks>
        public void OnError(int a_iErrorCode, string a_sDescription, int a_iStage)
        {
            // Records the error on the current item and rewrites <Id>.txt with all messages so
            // far. GetFullFileName gives an empty Output when no NC file exists yet. Advancing the
            // queue is left to OnCompleted.
            var nc = this.GetFullFileName(guiPTConfig.Inst.FolderOutputNC, m_currentItem.Id);
            m_sbMsg.AppendLine(string.Format("{0} : {1}", a_iErrorCode.ToString(), a_sDescription));

            m_currentItem.Output = nc;
            m_currentItem.ProcessedWithErrors = true;
            m_currentItem.Message = m_currentItem.Id + ".txt";

            File.WriteAllText(Path.Combine(guiPTConfig.Inst.FolderOutputMsg, m_currentItem.Message), m_sbMsg.ToString());
            this.m_currentItem.UpdateView();
        }
        /// <param name="a_iStep">
        ///	Current step
        /// </param>
        /// <param name="a_iTotal">
        ///	Total steps
        /// </param>
        /// <param name="a_iStage">
        ///	Stage of progress
        /// </param>
        /// <param name="a_iErrorCode">
        ///	The error code 
        /// </param>
        /// <remarks>
        ///	Execution of processing is complete
        /// </remarks>
        public void OnCompleted(int a_iStep, int a_iTotal, int a_iStage, int a_iErrorCode)
        {
            // The finished head job is graded first, while m_currentItem still refers to it.
            OnCompleted();

            // Termination drops all remaining jobs; otherwise only the finished head is removed.
            if (Terminated)
            {
                m_jobQueue.Clear();
                m_parent.OnProcessorWorks = false;
            }
            else
            {
                m_jobQueue.RemoveFirst();
            }

            // An empty queue sets Complete, so the next ProcessSequence starts a fresh run instead
            // of appending.
            if (m_jobQueue.First == null)
            {
                Complete = true;
                m_parent.OnProcessorWorks = false;
                m_parent.OnCompleteSequence();
                return;
            }

            ProcessNextThread();
        }
        /// <param name="a_sFileName">
        ///	The name of the completed file
        /// </param>
        public void OnCompletedPartial(string a_sFileName)
        {
            m_parent.WriteLog("Completed partial: " + a_sFileName);
        }
        #endregion
        #region Methods. IProcessingHelper members
        /// <summary>
        /// Count of elements in the queue
        /// </summary>
        public int QueueCount
        {
            // Write-only total that is passed to SetStatus as the item count.
            set
            {
                m_iCount = value;
            }
        }

        /// <param name="a_sFolder">
        ///	The name of directory 
        /// </param>
        /// <param name="a_sNameNotExtension">
        ///	The name of file 
        /// </param>
        /// <returns>
        ///	The path to file
        /// </returns>
        /// <remarks>
        ///	Searches path to the file in the specified folder
        /// </remarks>
        private string GetFullFileName(string a_sFolder, string a_sNameNotExtension)
        {
            // The "Id.*" pattern only narrows the candidates; IsCorrectFile then keeps exact
            // base-name matches. The first match in GetFiles order is returned, or an empty string
            // if there is none.
            var files = Directory.GetFiles(a_sFolder, a_sNameNotExtension + ".*");

            foreach (var file in files)
            {
                if (this.IsCorrectFile(file, a_sNameNotExtension))
                {
                    return file;
                }
            }

            return string.Empty;
        }
        /// <param name="a_sFolder">
        ///	The name of directory 
        /// </param>
        /// <param name="a_sNameNotExtension">
        ///	The name of file 
        /// </param>
        /// <remarks>
        ///	Clears output base
        /// </remarks>
        private void RemoveOutputEntry(string a_sFolder, string a_sNameNotExtension)
        {
            // Deletes every file whose name reduces to the Id after all extensions are stripped,
            // such as T1.nc and T1.a.nc.
            var files = Directory.GetFiles(a_sFolder, a_sNameNotExtension + ".*");

            foreach (var file in files)
            {
                if (this.IsCorrectFile(file, a_sNameNotExtension))
                {
                    File.Delete(file);
                }
            }
        }
        /// <param name="a_sPath">
        ///	The path to file 
        /// </param>
        /// <param name="a_sNameNotExtension">
        ///	The name of file 
        /// </param>
        /// <returns>
        ///	True if a path has the equal name
        /// </returns>
        /// <remarks>
        ///	Finds the equal names of file with a path to file
        /// </remarks>
        private bool IsCorrectFile(string a_sPath, string a_sNameNotExtension)
        {
            // The folder goes first: a file without extension (the processor writes the output
            // under the name it is given) is compared by its name too.
            a_sPath = Path.GetFileName(a_sPath);
            // Strips every extension: "T1.a.nc" becomes "T1.a" and then "T1", which matches the Id
            // "T1".
            while (Path.HasExtension(a_sPath))
            {
                a_sPath = Path.GetFileNameWithoutExtension(a_sPath);
            }

            // The == comparison is ordinal and case-sensitive, so "t1.nc" does not match Id "T1".
            return a_sNameNotExtension == a_sPath;
        }

        /// <remarks>
        ///	Handler of successful operation
        /// </remarks>
        public void OnCompleted()
        {
            m_currentItem.Message = m_currentItem.Id + ".txt";
            string sMsg = Path.Combine(guiPTConfig.Inst.FolderOutputMsg, m_currentItem.Message);

            if (File.Exists(sMsg))
            {
                File.Delete(sMsg);
            }

            // Written before the message check below, so the message output normally exists and is
            // compared against Control\Messages.
            File.WriteAllText(Path.Combine(guiPTConfig.Inst.FolderOutputMsg, m_currentItem.Message), m_sbMsg.ToString());

            var nc = GetFullFileName(guiPTConfig.Inst.FolderOutputNC, m_currentItem.Id);

            // GetFullFileName returns an empty string when nothing matches, and File.Exists("") is
            // false, so a missing NC output is graded Failed.
            if (File.Exists(nc))
            {
                var control = GetFullFileName(guiPTConfig.Inst.FolderControlNC, m_currentItem.Id);

                m_currentItem.Output = nc;
                m_currentItem.Control = control;

                m_currentItem.TestResultNC = CheckFile(m_currentItem.Output, m_currentItem.Control, guiPTConfig.Inst.FolderControlNC, true);
            }
            else
            {
                m_currentItem.TestResultNC = eTestResult.Failed;
            }

            string msg = GetFullFileName(guiPTConfig.Inst.FolderOutputMsg, m_currentItem.Id);

            if (File.Exists(msg))
            {
                var control = GetFullFileName(guiPTConfig.Inst.FolderControlMsg, m_currentItem.Id);
                m_currentItem.TestResultMsg = CheckFile(msg, control, guiPTConfig.Inst.FolderControlMsg, false);
            }
            else
            {
                m_currentItem.TestResultMsg = eTestResult.Failed;
            }


            m_currentItem.UpdateView();

            // Passed needs both results Succeded and Failed needs either one Failed. An
            // Initialized result paired with Succeded counts toward neither.
            if (m_currentItem.TestResultNC == eTestResult.Succeded && m_currentItem.TestResultMsg == eTestResult.Succeded)
            {
                m_iPassed++;
            }
            if (m_currentItem.TestResultNC == eTestResult.Failed || m_currentItem.TestResultMsg == eTestResult.Failed)
            {
                m_iFailed++;
            }

            // The counter is reported before it is incremented, so the first finished item reports
            // 0.
            m_parent.SetStatus(m_iCounter, m_iPassed, m_iFailed, m_iCount);
            m_iCounter++;

            StringBuilder sb = new StringBuilder();

            sb.AppendLine(string.Format("{2}: Test [{0}] are {1}.", m_currentItem.ToString(), m_currentItem.TestResult.ToString(), DateTime.Now.ToShortTimeString()));

            if (m_currentItem.TestResultMsg == eTestResult.Failed)
            {
                sb.AppendLine(string.Format("Expected and actual messages are different. Control File: [{0}].", m_currentItem.Message));
            }
            if (m_currentItem.TestResultMsg == eTestResult.Initialized)
            {
                sb.AppendLine(string.Format("Created new control file: [{0}].", m_currentItem.Message));
            }
            if (m_currentItem.TestResultNC == eTestResult.Failed)
            {
                sb.AppendLine(string.Format("Expected and actual output files are different. Control File: [{0}].", m_currentItem.Control));
            }
            if (m_currentItem.TestResultNC == eTestResult.Initialized)
            {
                sb.AppendLine(string.Format("Created new control file: [{0}].", m_currentItem.Control));
            }

            m_parent.WriteLog(sb.ToString());
        }

        private eTestResult CheckFile(string a_sOutputFile, string a_sControlFile, string a_sControlFolder, bool a_bIsNCOutput)
        {
            // With no control file, the output is copied in as the new control, keeping the
            // output's full extension chain. For output "T1.a.nc" the loop collects ".nc" and then
            // ".a.nc", so the control becomes <Id>.a.nc in the control folder.
            if (string.IsNullOrEmpty(a_sControlFile))
            {
                var exts = string.Empty;
                var name = a_sOutputFile;

                while (Path.HasExtension(name))
                {
                    exts = exts.Insert(0, Path.GetExtension(name));
                    name = Path.GetFileNameWithoutExtension(name);
                }

                var fileName = m_currentItem.Id + exts;

                a_sControlFile = Path.Combine(a_sControlFolder, fileName);

                // Only the NC control path is stored on the item; for messages the item already
                // holds the name in Message.
                if (a_bIsNCOutput)
                {
                    m_currentItem.Control = a_sControlFile;
                }

                File.Copy(a_sOutputFile, a_sControlFile);
                return eTestResult.Initialized;
            }
            else
            {
                var arrIgnoredList = a_bIsNCOutput ? m_currentItem.ListNCIgnoredLines : m_currentItem.ListMsgIgnoredLines;
                return CompareFiles(a_sControlFile, a_sOutputFile, arrIgnoredList);
            }
        }

        /// <param name="a_sControlFile">
        ///	Control file
        /// </param>
        /// <param name="a_sOutputFile">
        ///	Actual file
        /// </param>
        /// <param name="a_listIgnored">
        ///	The list of ignored line numbers
        /// </param>
        /// <returns>
        ///	Result of the comparison
        /// </returns>
        /// <remarks>
        ///	Comparing two text files
        /// </remarks>
        public eTestResult CompareFiles(string a_sControlFile, string a_sOutputFile, List<int> a_listIgnored)
        {
            // iLineNumber is a 0-based index, while the ignored list holds 1-based line numbers,
            // hence the +1. A non-ignored control line fails if the output has no such line or the
            // line differs.
            var iLineNumber = -1;
            var sInputLines = File.ReadAllLines(a_sOutputFile);
            using (StreamReader str = new StreamReader(a_sControlFile))
            {   
                while (!str.EndOfStream)
                {
                    ++iLineNumber;
                    var sControl = str.ReadLine();

                    if (a_listIgnored.Contains(iLineNumber + 1) == false)
                    {
                        if (sInputLines.Length - 1 < iLineNumber)
                        {
                            return eTestResult.Failed;
                        }

                        if (a_listIgnored.Contains(iLineNumber + 1) == false && 
                            string.Equals(sControl, sInputLines[iLineNumber]) == false)
                        {
                            return eTestResult.Failed;
                        }
                    }
                }

                iLineNumber++;
                for (; iLineNumber < sInputLines.Length; iLineNumber++)
                {
                    if (a_listIgnored.Contains(iLineNumber + 1) == false)
                    {
                        return eTestResult.Failed;
                    }
                }

            }

            return eTestResult.Succeded;
        }

        /// <param name="a_item">
        ///	Unit test object
        /// </param>
        /// <remarks>
        ///	Clears all the output data for the given test object
        /// </remarks>
        protected void RemoveOutput(guiTestItem a_item)
        {
            // Clears the previous run's files, so any output found after processing comes from
            // this run.
            string output = Path.Combine(guiPTConfig.Inst.FolderOutputMsg, a_item.Id + ".txt");

            DeleteFileIfExists(output);

            RemoveOutputEntry(guiPTConfig.Inst.FolderOutputNC, a_item.Id);
        }
        protected void DeleteFileIfExists(string a_sPath)
        {
            if (File.Exists(a_sPath))
            {
                File.Delete(a_sPath);
            }
        }


        /// <summary>
        /// Starts true, meaning idle. The lock object is static, so access is serialized across all
        /// instances.
        /// </summary>
        public bool Complete
        {
            get
            {
                lock (s_sync)
                {
                    return m_bComplete;
                }
            }
            private set
            {
                lock (s_sync)
                {
                    this.m_bComplete = value;
                }
            }
        }

        /// <summary>
        /// defines if thread should be terminated
        /// </summary>
        public bool Terminated
        {
            // Checked by OnCompleted, which clears the queue, and by ProcessNextThread, which then
            // starts nothing.
            get
            {
                lock (s_sync)
                {
                    return m_bTerminated;
                }
            }
            set
            {
                lock (s_sync)
                {
                    m_bTerminated = value;
                }
            }
        }

        /// <remarks>
        ///	Processes the next job of the queue unless terminated.
        /// </remarks>
        private void ProcessNextThread()
        {
            if (this.Terminated)
            {
                return;
            }

            this.ProcessSingle(m_jobQueue.First);
        }


        /// <summary>
        /// During a running sequence the jobs are appended to the current queue and a_count is
        /// ignored. Otherwise a new queue is built and its first job is started.
        /// </summary>
        public void ProcessSequence(IEnumerable<guiTestItem> a_jobs, int a_count)
        {
            if (!Complete)
            {
                m_jobQueue.AddRange(a_jobs);
                return;
            }

            m_parent.OnProcessorWorks = true;
            m_iCount = a_count;

            // Reset before the first job so OnCompleted for this run doesn't find a stale
            // termination.
            this.Terminated = false;
            Complete = false;



            m_jobQueue = new domJobList<guiTestItem>(a_jobs);
            ProcessSingle(m_jobQueue.First);
        }

        public void ProcessSingle(System.Collections.Generic.LinkedListNode<guiTestItem> a_job)
        {
            Terminated = false;
            Complete = false;

            // Output is the base path Output\NC\<Id> without an extension; the grading later finds
            // the actual file through GetFullFileName.
            string optFile = Path.Combine(guiPTConfig.Inst.FolderOptfile, a_job.Value.Optfile);
            var output = Path.Combine(guiPTConfig.Inst.FolderOutputNC, a_job.Value.Id);


            RemoveOutput(a_job.Value);

            m_sbMsg = new StringBuilder();

            a_job.Value = a_job.Value;
            a_job.Value.ProcessedWithErrors = false;
            // The callbacks act on m_currentItem, so it must be set before Process starts the
            // wrapper.
            m_currentItem = a_job.Value;

            m_processor.Process(optFile, null, Path.Combine(guiPTConfig.Inst.FolderCldata, m_currentItem.Cldata), output);
        }

        /// <summary>
        /// Runs as a one-item sequence; if a sequence is already running, the item is queued behind
        /// it.
        /// </summary>
        public void Process(guiTestItem  a_item)
        {
            List<guiTestItem> item = new List<guiTestItem>();
            item.Add(a_item);
            ProcessSequence(item, 1);
        }


        #endregion
        #region IDisposable implementation

        /// <summary>
        /// Releases any unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.UnloadProcessor();
        }

        /// <summary>
        /// The wrapper is disposed before its domain is unloaded. If Unload throws, the exception
        /// is swallowed and m_processorDomain stays set.
        /// </summary>
        public void UnloadProcessor()
        {
            if (null != m_processor)
            {
                m_processor.Dispose();
                m_processor = null;
            }

            if (null != m_processorDomain)
            {
                try
                {
                    AppDomain.Unload(m_processorDomain);
                    m_processorDomain = null;
                }
                catch { };
            }
        }

        #endregion
        #region ISponsor implementation

        /// <summary>
        /// Each time the lease asks, it is renewed for 50 hours, which keeps the wrapper in the
        /// other domain alive during long runs.
        /// </summary>
        public TimeSpan Renewal(ILease lease)
        {
            return new TimeSpan(50, 0, 0);
        }

        #endregion

        /// <summary>
        /// ProcessSequence does not reset these, so counts add up across runs until this is called.
        /// </summary>
        public void ClearCounters()
        {
            m_iCount = 0;
            m_iPassed = 0;
            m_iFailed = 0;
            m_iCounter = 0;
        }

        #region Private & protected data

        
        
        private static object s_sync = 0;
        private IProcessCustomer m_parent;
        private StringBuilder m_sbMsg;

        /// <summary>
        /// The head node is the job being processed; OnCompleted removes it when it finishes.
        /// </summary>
        domJobList<guiTestItem> m_jobQueue;
        private AppDomain m_processorDomain;


        /// <remarks>
        ///	Represents object with methods for access to processors
        /// </remarks>
        protected IProcessingWrapper m_processor;

        private int m_iPassed, m_iFailed, m_iCount;
        private bool m_bTerminated;

        /// <summary>
        /// Number of items already graded in the current counting period; it is shown to the
        /// customer before the increment.
        /// </summary>
        private int m_iCounter;
        private guiTestItem m_currentItem;
        /// <summary>
        /// true means no sequence is running, so ProcessSequence starts a new queue rather than
        /// appending.
        /// </summary>
        private bool m_bComplete = true;

        #endregion
    }
 }
