using System;
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Session;
using Veltelio.Postprocessor.Main.Processor;
using eAccessToXml=Veltelio.Postprocessor.Dom.Optfile.eAccessToXml;

namespace Veltelio.Postprocessor.Dom.Application
{
    /// <summary>
    /// Helper class to locate a post-processor and run it to
    /// produce machine commands.
    /// </summary>
    public class domProcessController
    {
        private static object s_sync = 0;

        /// <summary>
        /// How many files have been processed so far.
        /// </summary>
        private int m_iCounter;
        /// <summary>
        /// A prompting mode used when an output file would be overwritten.
        /// </summary>
        private ePromptingMode m_ePromptingModeOnOverwrite;
        /// <summary>
        /// A reference to the application prompter.
        /// </summary>
        private IApplicationPrompter m_prompter;
        /// <summary>
        /// Post-processor executer.
        /// </summary>
        private IPMPostProcessorInternal m_processor;
        /// <summary>
        /// True if processing of CLDATA was stopped be the user.
        /// </summary>
        private bool m_bTerminated;

        /// <summary>
        /// Datetime of start of processing.
        /// </summary>
        private DateTime m_dtStart;
        /// <summary>
        /// True if process completed and false while processing.
        /// </summary>
        private bool m_bComplete = true;

        /// <summary>
        /// A name of previous processed option file.
        /// </summary>
        private string m_sLastOptfileName = string.Empty;

        /// <summary>
        /// A mode of a previous postprocessing.
        /// </summary>
        private ePostProcessingMode m_eLastProcessingMode = (ePostProcessingMode)(-1);

        /// <summary>
        /// Source file name of CLDATA.
        /// </summary>
        private string m_sSourceName = string.Empty;

        /// <summary>
        /// An index of split file.
        /// </summary>
        private int m_iSplitPart;

        /// <summary>
        /// Part number for split file.
        /// </summary>
        private int m_iPartNumber;

        /// <summary>
        /// A job queue.
        /// </summary>
        private domPPJobList m_jobQueue;

        /// <summary>
        /// A notification manager.
        /// </summary>
        private domNotificationManager m_notificationManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="domProcessController"/> class.
        /// </summary>
        public domProcessController()
        {
            var processor = new prcProcessorForReadyOptfile();
            processor.Async = true;
            processor.OnCompleted += m_processor_OnCompleted;
            processor.OnProgress += m_processor_OnProgress;
            processor.OnError += m_processor_OnError;
            processor.OnMessage += m_processor_OnMessage;
            processor.OnCompletedPartial += m_processor_OnCompletedPartial;
            processor.FormatMessages = false;
            m_processor = processor;

            m_jobQueue = new domPPJobList(m_notificationManager, null);
        }

        /// <summary>
        /// Gets or sets a reference to the application prompter.
        /// </summary>
        /// <value>The reference to the application prompter.</value>
        /// <remarks>The property can't ignore NULL address. If no prompter is necessary set <see cref="domProcessController.m_prompter"/>
        /// to the prompter instance that does nothing.</remarks>
        public IApplicationPrompter Prompter
        {
            get { return m_prompter; }
            set { m_prompter = value; }
        }

        /// <summary>
        /// Handles the OnError event of the m_processor control.
        /// </summary>
        /// <param name="a_iErrorCode">The errorcode.</param>
        /// <param name="a_sDescription">The s description.</param>
        /// <param name="a_iStage">The stage.</param>
        private void m_processor_OnError(int a_iErrorCode, string a_sDescription, int a_iStage)
        {
            // Output files registered for the current job whose files no longer exist on disk are
            // dropped before the error is reported, so the job never lists outputs that failed to
            // appear.
            var deadFiles = m_jobQueue.First.Value.CLDatafile.OutputFiles.Keys
                .Where(o => (!System.IO.File.Exists(o))).ToArray();

            for(int i=0; i<deadFiles.Length; ++i)
            {
                m_jobQueue.First.Value.CLDatafile.OutputFiles.Remove(deadFiles[i]);
            }

            m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.Exception, a_iErrorCode, a_sDescription));
        }
        /// <summary>
        /// Gets/sets the terminated.
        /// </summary>
        /// <value>Flag of user termination.</value>
        private bool Terminated
        {
            get {
                lock (s_sync)
                {
                    return m_bTerminated;
                }
            }
            set {
                lock (s_sync)
                {
                    m_bTerminated = value;
                }
            }
        }

        /// <summary>
        /// Gets/sets success of complete status.
        /// </summary>
        /// <value>Success of run.</value>
        public bool Complete
        {
            get {
                lock (s_sync)
                {
                    return m_bComplete;
                }
            }
            private set {
                // The prompting mode is reset on every assignment, both true and false, and
                // outside the lock.
                m_ePromptingModeOnOverwrite = ePromptingMode.Prompt;
                lock (s_sync)
                {
                    m_bComplete = value;
                }
            }
        }

        /// <summary>
        /// Locates a post-processor and run it to produce machine commands
        /// for a bunch of CLDATA file.
        /// </summary>
        /// <param name="a_jobs">A job list of CLDATA files to processing.</param>
        public void ProcessSequence(IEnumerable<domPPJob> a_jobs)
        {
            // While a sequence is running, new jobs are appended to the live queue and picked up
            // by the completion handler instead of starting a second run.
            if(!Complete)
            {
                m_jobQueue.AddRange(a_jobs);
                return;
            }

            // Setting Complete also resets the overwrite prompting mode to Prompt, so a "yes/no
            // for all" answer lasts only for one sequence.
            Complete = false;

            m_processor.WarningLevel = domApplication.WarningLevel;

            m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Application, eAction.ProcessingStart));
            
            // The queue is rebuilt here, and the split-part tracking below is reset, so numbering
            // from a previous sequence never leaks into this one.
            m_jobQueue = new domPPJobList(m_notificationManager, a_jobs);
            m_iPartNumber = 0;
            m_iSplitPart = 0;
            m_sLastOptfileName = string.Empty;
            m_eLastProcessingMode = (ePostProcessingMode)(-1);
            m_sSourceName = string.Empty;
            m_notificationManager.Notify(domNotifier.CreateNotification(eContext.eApplicationWindow, eAction.SwitchCursor));
            // Processing is asynchronous: this call only starts the first job, and each later job
            // is started from the completion or skip handler.
            ProcessSingle(m_jobQueue.First);
        }
        /// <summary>
        /// Processes a first file in the queue unless processing was terminated.
        /// </summary>
        private void ProcessNextThread()
        {
            // Once the user has terminated, no further job is started; the completion handler then
            // clears the queue.
            if (Terminated)
            {
                return;
            }
            ProcessSingle(m_jobQueue.First);
        }
        /// <summary>
        /// Converts a source file to CXM file.
        /// </summary>
        /// <param name="a_jobs">The queue of CLDATA files.</param>
        private void ConvertToCxm(LinkedListNode<domPPJob> a_jobs)
        {
            // Conversion to CXM ignores the optfile and its settings and only needs the source and
            // output paths.
            m_processor.XmlAccess = eAccessToXml.Full;
            m_processor.PostProcessingMode = a_jobs.Value.Mode;
            m_processor.SourceFile = a_jobs.Value.CLDatafile.File.FullName;
            m_processor.OutputFile = CreateOutputFileName(a_jobs.Value.CLDatafile, m_processor.PostProcessingMode);
            FireInfoMessage(string.Format(Strings.s71215001, System.IO.Path.GetFileName(m_processor.SourceFile), System.IO.Path.GetFileName(m_processor.OutputFile)));
            m_processor.Process(null);
            ++m_iCounter;
        }

        /// <summary>
        /// Gets the <see cref="domOptfile"/> object that is hold in job or in application.
        /// It isn't object of postprocessing in the cause of satellites.
        /// For satellites the optfile needs MergeChildrenWithParent function.
        /// </summary>
        /// <param name="a_job">A job to get an optfile object.</param>
        /// <returns></returns>
        private domOptfile GetOptFile(domPPJob a_job)
        {
            if (a_job.OptFile != null)
            {
                return a_job.OptFile;
            }
            // Get optfile from session.
            return a_job.CLDatafile.ParentSession.Optfile;
        }
        
        /// <summary>
        /// Processes single file.
        /// </summary>
        /// <param name="a_jobs">The queue of CLDATA files.</param>
        public void ProcessSingle(LinkedListNode<domPPJob> a_jobs)
        {
            try
            {
                Terminated = false;
                // CXM conversion jobs skip the optfile, backup and overwrite-prompt steps
                // entirely.
                if (a_jobs.Value.Mode == ePostProcessingMode.CreateXmlForCLDATAFile)
                {
                    m_dtStart = DateTime.Now;
                    ConvertToCxm(a_jobs);
                    return;
                }
                domSession session = a_jobs.Value.CLDatafile.ParentSession;
                domOptfile optfile = GetOptFile(a_jobs.Value);

                if (optfile.IsDirty)
                {
                    optfile.FileCreatorVersion = domApplicationVersion.Version;
                }
                // A session-level name template is used only when the session does not defer to
                // the optfile and the optfile is not a satellite; otherwise null lets the optfile
                // decide.
                if (!session.UseOptfileOutputNameTemplate && !optfile.IsSatellite)
                {
                    m_processor.OutputNameTemplate = session.OutputNameTemplate;
                }
                else
                {
                    m_processor.OutputNameTemplate = null;
                }
                m_processor.XmlAccess = optfile.General.AccessToXml;

                if (optfile.File != null)
                {
                    m_processor.OptionFile = optfile.File.FullName;
                }
                m_processor.OptfileObject = optfile;
                m_processor.SourceFile = a_jobs.Value.CLDatafile.File.FullName;
                m_processor.OutputFile = CreateOutputFileName(a_jobs.Value.CLDatafile, a_jobs.Value.Mode);
                // Backups are taken before the overwrite prompt, so they exist even when the user
                // declines and the job is skipped.
                CreateOutputBackup(a_jobs.Value.CLDatafile, a_jobs.Value.OptFile, a_jobs.Value.Mode);
                // Asks user permission to overwrite output file if 
                // application need this permission and file isn't output file
                // for any CLDATA.
                if (domApplication.PromptOnOverwriteOutputFiles
                    && IsOutputFileOverwriteAnotherFile(m_processor.OutputFile, session))
                {
                    // Only Prompt and NoForAll need handling here; any other remembered answer
                    // falls through and overwrites without asking.
                    switch (m_ePromptingModeOnOverwrite)
                    {
                        case ePromptingMode.Prompt:
                            // The prompter updates the remembered mode through the out parameter,
                            // so a "for all" answer applies to the following jobs of this
                            // sequence. With no prompter the file is overwritten.
                            if (m_prompter != null && !m_prompter.IsOverwriteOutputFiles(m_processor.OutputFile, out m_ePromptingModeOnOverwrite))
                            {
                                SkipProcessingOfCLDATAFile();
                                return;
                            }
                            break;
                        case ePromptingMode.NoForAll:
                            SkipProcessingOfCLDATAFile();
                            return;
                    }
                }
                m_processor.SetParameter("CD", DateTime.Now);
                m_processor.OutputCldataRecordInfo = domApplication.OutputCldataRecordInfo;
                m_processor.PostProcessingMode = a_jobs.Value.Mode;

                FireInfoMessage(string.Format(Strings.s71215000, System.IO.Path.GetFileName(m_processor.SourceFile),"", m_processor.XmlAccess.ToString()));
                m_dtStart = DateTime.Now;
                m_processor.Process(null);
                ++m_iCounter;
            }
            catch(Exception e)
            {
                // On an exception the whole sequence is marked complete, and the remaining queued
                // jobs are not started.
                Complete = true;
                m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.Exception, e.Message));
            }
        }
        /// <summary>
        /// Skips Processing of first file in the queue and starts processing of next or call 
        /// <see cref="Complete"/> if there aren't files in the queue.
        /// </summary>
        private void SkipProcessingOfCLDATAFile()
        {
            // Skipping removes the job without raising a completion notification for it.
            m_jobQueue.RemoveFirst();
            if (m_jobQueue.First == null)
            {
                Complete = true;
            }
            else
            {
                ProcessNextThread();
            }
        }
        /// <summary>
        /// Determines whether the output file in <paramref name="a_path"/> is output file
        /// for any other session.
        /// </summary>
        /// <param name="a_path">The file path of next output file name.</param>
        /// <param name="a_session">Current session to exclude files from it.</param>
        /// <returns>
        ///   <c>true</c> if file new file is output file for another session; otherwise, <c>false</c>.
        /// </returns>
        private bool IsOutputFileOverwriteAnotherFile(string a_path, domSession a_session)
        {
            // Files already owned by this session are being regenerated and are not reported as
            // overwrites; a missing file is never an overwrite.
            if (System.IO.File.Exists(a_path))
            {
                if(!a_session.OutputFiles.ContainsKey(a_path))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Assigns output file to CLDATA file and generates appropriate notification.
        /// </summary>
        /// <param name="a_sOutputFile">Name of the file.</param>
        /// <param name="a_postprocessingMode">Post-processing mode.</param>
        /// <param name="a_bHasErrors">Flag of errors when postprocessing produce file.</param>
        /// <returns>An output file or null if postprocessor fails produce a file.</returns>
        private domOutputFileBase AssignOutputFile(string a_sOutputFile, ePostProcessingMode a_postprocessingMode, bool a_bHasErrors)
        {
            if (!System.IO.File.Exists(a_sOutputFile)) {
                return null;
            }
            
            domOutputFileBase outputFile = null;
            var optfile = m_processor.OptfileProcessing;
            // An output of a satellite that merges with its parent is attributed to the parent
            // optfile.
            if (optfile != null && optfile.IsSatellite && optfile.MergeOutputWithParent)
            {
                // Use name of parent optfile if there isn't 
                // parameters suppressing reading of parent options.
                optfile = (optfile.Parent as domOptfileSatelliteList).Parent;
            }

            string optfileName = string.Empty;
            if (optfile != null)
            {
                optfileName = optfile.Name;
            }
            string sourceName = m_processor.SourceFile;
            switch (a_postprocessingMode)
            {
                case ePostProcessingMode.ProcessNormal:
                    outputFile = domFactory<domSessionFactory>.Instance.CreateOutputFileNormal(a_sOutputFile, optfile, a_bHasErrors);
                    break;
                case ePostProcessingMode.ProcessDebug:
                    outputFile = domFactory<domSessionFactory>.Instance.CreateOutputFileDebug(a_sOutputFile, optfile, a_bHasErrors);
                    break;
                default:
                    return null;
            }

            // Update split part.

            // Reset split part if source or optfile name is changed.
            if (m_sLastOptfileName != optfileName || m_sSourceName != sourceName)
            {
                m_iSplitPart = 0;
            }
            else if (a_postprocessingMode == ePostProcessingMode.ProcessNormal)
            {
                ++m_iSplitPart;
            }

            m_eLastProcessingMode = a_postprocessingMode;
            m_sLastOptfileName = optfileName;
            m_sSourceName = sourceName;

            // The split part is recorded only when the optfile actually splits output.
            if (optfile!= null && optfile.General.SplitCriterion != eSplitCriterion.None)
            {
                outputFile.SplitPart = m_iSplitPart;
            }

            // The user's reprocess-on-source-change choice is carried over from the earlier output
            // with the same id.
            if (m_jobQueue.First.Value.CLDatafile.ContainsOutputFile(outputFile.Id))
            {
                outputFile.ReProcessOnSourceModification = m_jobQueue.First.Value.CLDatafile.OutputFiles[outputFile.Id].ReProcessOnSourceModification;
            }

            m_jobQueue.First.Value.CLDatafile.AddOutputFile(outputFile);
            return outputFile;
        }
        /// <summary>
        /// Handles the OnCompleted event of the semaphore control.
        /// </summary>
        /// <param name="a_iStep">The progress step.</param>
        /// <param name="a_iTotal">The progress total.</param>
        /// <param name="a_iStage">The progress stage.</param>
        /// <param name="a_iErrorCode">The result of operation.</param>
        private void m_processor_OnCompleted(int a_iStep, int a_iTotal, int a_iStage, int a_iErrorCode)
        {
            if (m_processor.PostProcessingMode == ePostProcessingMode.CreateXmlForCLDATAFile)
            {
                TimeSpan tsCxmDuration = DateTime.Now - m_dtStart;
                m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.Completed, a_iStep, a_iTotal, a_iErrorCode, m_processor.OutputFile, null, tsCxmDuration));
            }
            else
            {
                // The normal output is always assigned first, even in debug mode, because the
                // debug file name is derived from it by adding ".dppdbg".
                domOutputFileBase outputFile = AssignOutputFile(m_processor.OutputFile, ePostProcessingMode.ProcessNormal, a_iErrorCode != 0);
                TimeSpan processingDuration = DateTime.Now - m_dtStart;
                if(m_processor.PostProcessingMode == ePostProcessingMode.ProcessDebug)
                {
                    domOutputFileBase outputDebugFile = AssignOutputFile(m_processor.OutputFile + ".dppdbg", ePostProcessingMode.ProcessDebug, a_iErrorCode != 0);
                    m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.Completed, a_iStep, a_iTotal, a_iErrorCode, outputDebugFile != null ? outputDebugFile.File.FullName:string.Empty, outputDebugFile, processingDuration));
                }
                else if(outputFile != null && m_jobQueue.First.Value.CLDatafile.OutputFiles.ContainsKey(outputFile.Id+".dppdbg"))
                {
                    m_jobQueue.First.Value.CLDatafile.OutputFiles.Remove(outputFile.Id+".dppdbg");
                }
                m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.Completed, a_iStep, a_iTotal, a_iErrorCode, m_processor.OutputFile, outputFile, processingDuration));

                // Only on success are outputs still flagged for reprocessing for this optfile and
                // mode removed, so failed runs keep them for another try.
                if (a_iErrorCode == 0)
                {
                    var job = m_jobQueue.First.Value;
                    var bDebug = job.Mode == ePostProcessingMode.ProcessDebug;
                    var namesToRemove = ((domMapList<domOutputFileBase>)job.CLDatafile.OutputFiles).Values
                        .Where(o => o.IsDebug == bDebug && o.NeedReprocess && o.OptionFile == job.OptFile).Select(o => o.Id).ToArray();

                    foreach (var name in namesToRemove)
                    {
                        job.CLDatafile.RemoveOutputFile(name);
                    }
                }
            }
            
            // On termination every pending job is discarded; otherwise only the finished job
            // leaves the queue before the next one is started.
            if(Terminated)
            {
                m_jobQueue.Clear();
            }
            else
            {
                m_jobQueue.RemoveFirst();
            }

            if (m_jobQueue.First == null)
            {
                Complete = true;
            }
            else
            {
                ProcessNextThread();
            }
        }

        /// <summary>
        /// Handles the OnCompletedPartial event of the semaphore control.
        /// </summary>
        /// <param name="a_sOutputFile">The output file name.</param>
        private void m_processor_OnCompletedPartial(string a_sOutputFile)
        {
            // Part notifications are raised only for parts that were actually written to disk.
            if (!System.IO.File.Exists(a_sOutputFile))
            {
                return;
            }
                
            domOutputFileBase outputFile = AssignOutputFile(a_sOutputFile, ePostProcessingMode.ProcessNormal, false);
            m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.CompletedPartial, m_iPartNumber, outputFile));
            if (m_processor.PostProcessingMode == ePostProcessingMode.ProcessDebug)
            {
                domOutputFileBase outputDebugFile = AssignOutputFile(a_sOutputFile + ".dppdbg", ePostProcessingMode.ProcessDebug, false);
                m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.CompletedPartial, m_iPartNumber, outputDebugFile));
            }
            else
            if (outputFile != null && m_jobQueue.First.Value.CLDatafile.OutputFiles.ContainsKey(outputFile.Id + ".dppdbg"))
            {
                m_jobQueue.First.Value.CLDatafile.OutputFiles.Remove(outputFile.Id + ".dppdbg");
            }
            // The part number counts across the whole sequence and is reset only in
            // ProcessSequence.
            ++m_iPartNumber;
        }
        
        /// <summary>
        /// Notifies about progress.
        /// </summary>
        /// <param name="a_iStep">The progress step.</param>
        /// <param name="a_iTotal">The progress total.</param>
        /// <param name="a_iStage">The stage of post-processing.</param>
        private void m_processor_OnProgress(int a_iStep, int a_iTotal, int a_iStage)
        {
            m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.Progress, a_iStep, a_iTotal, m_processor.OutputFile));
        }

        /// <summary>
        /// Terminates current processing and sets <see cref="Terminated"/> flag =<see langword="true"/>.
        /// </summary>
        public void Terminate()
        {
            Terminated = true;
            // The processor is given 1000 milliseconds to stop.
            m_processor.Terminate(1000);
        }

        /// <summary>
        /// Gets or sets the notification manager.
        /// </summary>
        /// <value>
        /// The notification manager.
        /// </value>
        public domNotificationManager NotificationManager
        {
            get { return m_notificationManager; }
            set {  m_notificationManager = value; }
        }
        /// <summary>
        /// Creates an output file name.
        /// </summary>
        /// <param name="a_cldata"></param>
        /// <param name="a_ppMode"></param>
        /// <returns></returns>
        public string CreateOutputFileName(domCldataFile a_cldata, ePostProcessingMode a_ppMode)
        {

            // Create path to cxm file.
            if (a_ppMode == Main.Processor.ePostProcessingMode.CreateXmlForCLDATAFile)
            {
                // ChangeExtension already returns the full path, so Combine keeps it as it is; the
                // CXM file lies beside the source.
                return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(a_cldata.File.FullName),
                                                    System.IO.Path.ChangeExtension(a_cldata.File.FullName, ".cxm"));
            }
                // Create path for normal output file.
            else
            {
                domSession session = a_cldata.ParentSession;
                string s = session.OutputFolder;
                if (string.IsNullOrEmpty(session.OutputFolder))
                {
                    s = a_cldata.File.DirectoryName;
                }
                // UseCldataFolder takes precedence over any configured output folder.
                if (session.UseCldataFolder)
                {
                    s = a_cldata.File.DirectoryName;
                }
                if (!s.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    s += System.IO.Path.DirectorySeparatorChar;
                }
                if (!session.UseOptfileExtension && !string.IsNullOrEmpty(session.OutputExtension))
                {
                    // Without a file name this yields a folder path plus an extension only, e.g.
                    // "C:\out\.nc".
                    s = s + "." + session.OutputExtension;
                }
                return s;
            }
        }

        private void CreateOutputBackup(domCldataFile a_cldata, domOptfile a_optfile, ePostProcessingMode a_ppMode)
        {
            foreach (var output in a_cldata.OutputFiles.Values)
            {
                // Debug outputs are backed up only for a debug run, because a normal run does not
                // rewrite them.
                if (output.OptionFile == a_optfile)
                {
                    if (output.IsDebug)
                    {
                        if (a_ppMode == ePostProcessingMode.ProcessDebug)
                        {
                            output.Backup();
                        }
                    }
                    else
                    {
                        output.Backup();
                    }
                }
            }
        }

        /// <summary>
        /// Handles the OnMessage event of the processor.
        /// </summary>
        /// <param name="a_errorCode">The message code.</param>
        /// <param name="a_description">The info message.</param>
        private void m_processor_OnMessage(int a_errorCode, string a_description)
        {
            var optfile = m_jobQueue.Count > 0 ? m_jobQueue.First.Value.OptFile : null;
            if (m_jobQueue.Count > 0
                && optfile != null)
            {
                // Runtime event keys are four digits, so e.g. code 12 is looked up as "0012";
                // events set to Message are shown as plain info messages.
                var strErrorCode = a_errorCode.ToString().PadLeft(4, '0');
                if (optfile.RunTimeEvents.ContainsKey(strErrorCode)
                    && optfile.RunTimeEvents[strErrorCode].Value == eRuntimeEventValue.Message)
                {
                    FireInfoMessage(a_description);
                    return;
                }
            }
            m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.Warning, a_errorCode, a_description));
        }

        private void FireInfoMessage(string a_description)
        {
            m_notificationManager.Notify(domNotifier.CreateNotification(eContext.Processor, eAction.Message, a_description));
        }

        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="a_sId">The parameter identifier.</param>
        /// <param name="a_value">The parameter value.</param>
        public void SetParameter(string a_sId, object a_value)
        {
            m_processor.SetParameter(a_sId, a_value);
        }

        /// <summary>
        /// Waits the specified timeout.
        /// </summary>
        /// <param name="a_iTimeout">The timeout.</param>
        /// <returns>Is complete or no.</returns>
        public bool Wait(int a_iTimeout = 10000)
        {
            DateTime startProcessing = DateTime.Now;
            // The timeout is split into slices by queue size, e.g. 10000 ms with 4 jobs waits 2000
            // ms per slice; the total time is checked only after a slice times out.
            int step = a_iTimeout/(m_jobQueue.Count + 1);
            while(!Complete)
            {
                if(!m_processor.Wait(step))
                {
                    if ((DateTime.Now - startProcessing).TotalMilliseconds > a_iTimeout)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
