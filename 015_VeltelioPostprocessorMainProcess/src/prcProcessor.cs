using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Interop.vellaTo;
using Interop.soltaDex;
using Interop.dorvaNix;
using Interop.pmpCore48;
using Interop.soltaDex48;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Main.Processor
{
    /// <summary> Runs a CLDATA file through an option file into an NC file (or a CXM file) </summary>
    /// <remarks> Stages of a run: 0 preparation, 1 CLDATA translation, 2 NC building </remarks>
    public class prcProcessor : prcProcessorBase, IPMPostProcessorInternal
    {
        /// <summary> Initializes a new instance and listens to the engine </summary>
        public prcProcessor ()
        {
            m_reader.add_OnProgress (Engine_OnProgress);
            m_reader.add_OnCompleted (Engine_OnCompleted);
            m_reader.add_OnError (Engine_OnError);
            m_reader.add_OnMessage (Engine_OnMessage);
            m_reader.add_OnCompletedPartial (Engine_OnCompletedPartial);

            m_converter.add_OnProgress (Engine_OnProgress);
            m_converter.add_OnCompleted (Engine_OnCompleted);
            m_converter.add_OnError (Engine_OnError);
            m_converter.add_OnMessage (Engine_OnMessage);

            m_core48.add_OnProgress (Engine_OnProgress);
            m_core48.add_OnCompleted (Engine_OnCompleted);
            m_core48.add_OnError (Engine_OnError);
            m_core48.add_OnMessage (Engine_OnMessage);

            m_driver48.OnProgress += Engine_OnProgress;
            m_driver48.OnCompleted += Engine_OnCompleted;
            m_driver48.OnError += Engine_OnError;
            m_driver48.OnMessage += Engine_OnMessage;
        }

        #region Events

        /// <summary> Progress: step, total, stage </summary>
        public event Action<int, int, int> OnProgress;

        /// <summary> End of a run, raised once: step, total, stage, error code (0: success) </summary>
        public event Action<int, int, int, int> OnCompleted;

        /// <summary> Error: code, text, stage </summary>
        public event Action<int, string, int> OnError;

        /// <summary> Message: code, text </summary>
        public event Action<int, string> OnMessage;

        /// <summary> A part of a split output is written: file name </summary>
        public event Action<string> OnCompletedPartial;

        #endregion

        #region Properties

        /// <summary> User name given to the NC builder (parameter UC) </summary>
        public static string User
        {
            get { return s_sUser; }
            set { s_sUser = value; }
        }

        /// <summary> Path of the option file </summary>
        public string OptionFile { get; set; }

        /// <summary> Option file object already loaded (takes the place of OptionFile) </summary>
        public domOptfile OptfileObject { get; set; }

        /// <summary> Option file object of the last run </summary>
        public domOptfile OptfileProcessing { get; private set; }

        /// <summary> CLDATA file </summary>
        public string SourceFile { get; set; }

        /// <summary> Output file, folder (ending with a separator, optionally followed by ".ext") or
        /// empty (beside the CLDATA file); after a run, the output file </summary>
        public string OutputFile { get; set; }

        /// <summary> Template of output file names </summary>
        public string OutputNameTemplate { get; set; }

        /// <summary> Access to the XML of the option file; Undefined: as the option file says </summary>
        public eAccessToXml XmlAccess { get; set; } = eAccessToXml.Undefined;

        /// <summary> What the run makes </summary>
        public ePostProcessingMode PostProcessingMode { get; set; } = ePostProcessingMode.ProcessNormal;

        /// <summary> Warning level of the NC builder (0..4) </summary>
        public int WarningLevel { get; set; } = 2;

        /// <summary> false: settings that are deprecated are not accepted </summary>
        public bool BackwardCompatibilityEnabled { get; set; } = true;

        /// <summary> true: option files of version 4.8 are refused; false: they go to the 4.8 core </summary>
        public bool FailOnV48Optfiles { get; set; } = true;

        /// <summary> true: error and message texts go through the option file's formatter </summary>
        public bool FormatMessages { get; set; } = true;

        /// <summary> Writes CLDATA record information into the output </summary>
        public bool OutputCldataRecordInfo { get; set; }

        #endregion

        /// <summary> true for a CLDATA file (.cut, .cxm) </summary>
        public static bool IsSourceFile (string a_sFile)
        {
            string sExtension = Path.GetExtension (a_sFile).ToLowerInvariant ();
            return sExtension == ".cut" || sExtension == ".cxm";
        }

        /// <summary> Sets a parameter of the NC builder </summary>
        public void SetParameter (string a_sId, object a_value)
        {
            ((IPBProgramBuilderNC)m_builder).SetParameter (a_sId, a_value);
        }

        /// <summary> Sets the date, time and user parameters of the run </summary>
        protected virtual void PreProcessing ()
        {
            DateTime now = DateTime.Now;
            SetParameter ("CD", now.ToShortDateString ());
            SetParameter ("CT", now.ToShortTimeString ());
            SetParameter ("UC", User);
        }

        /// <summary> Runs the processing; synchronously unless Async, then a failure is thrown after the events </summary>
        /// <param name="a_callback"> null, or an object that gets the events too (by method name) </param>
        public void Process (object a_callback)
        {
            m_callback = a_callback == null ? null
                : a_callback as IPMPostProcessorCallback ?? new prcIDispatchCallbackWrapper (a_callback);
            m_iStage = 0;
            m_iStep = 0;
            m_iTotal = 0;
            m_iErrorCode = 0;
            m_sError = null;

            Exception failure = null;
            Run (() =>
            {
                try
                {
                    DoProcess ();
                }
                catch (Exception e)
                {
                    failure = e;
                    int iCode = e is COMException ? ((COMException)e).ErrorCode : -1;
                    Engine_OnError (iCode, e.Message);
                }
            },
            () =>
            {
                int iStep = m_iStep, iTotal = m_iTotal, iStage = m_iStage, iErrorCode = m_iErrorCode;
                if (failure == null && iErrorCode != 0)
                {
                    failure = new COMException (m_sError, iErrorCode);
                }
                Post (() => RaiseCompleted (iStep, iTotal, iStage, iErrorCode));
            });

            if (!Async && failure != null)
            {
                throw failure;
            }
        }

        /// <summary> Stops the processing and waits for its end </summary>
        public void Terminate (int a_iTimeout)
        {
            m_reader.Terminate ();
            m_converter.Terminate ();
            m_core48.TerminateProcessing (a_iTimeout);
            m_driver48.Break ();
            Wait (a_iTimeout);
        }

        /// <summary> The work of a run </summary>
        private void DoProcess ()
        {
            PreProcessing ();

            if (PostProcessingMode == ePostProcessingMode.CreateXmlForCLDATAFile)
            {
                m_iStage = 1;
                XmlDocument document = (XmlDocument)m_converter.Convert (SourceFile,
                    XmlAccess == eAccessToXml.Simplified ? 1 : 0);
                if (document != null)
                {
                    document.Save (OutputFile);
                }
                return;
            }

            OptfileProcessing = OptfileObject ?? new domOptfileReaderUniversal ((INotifierInteractive)null).Load (OptionFile);
            OutputFile = ResolveOutputFile ();

            if (OptfileProcessing.InV48CompatibilityMode)
            {
                if (FailOnV48Optfiles)
                {
                    throw new NotSupportedException ("Option files of version 4.8 are not supported: " + OptionFile);
                }
                m_iStage = 2;
                m_core48.SetOptionFileText (File.ReadAllText (OptionFile));
                m_core48.SetNCFileExplicit (OutputFile);
                m_driver48.ReadCLDATA (SourceFile, (int)PostProcessingMode, m_core48);
                return;
            }

            eAccessToXml xmlAccess = XmlAccess;
            if (xmlAccess == eAccessToXml.Undefined)
            {
                xmlAccess = OptfileProcessing.General.AccessToXml;
            }
            else if (xmlAccess == eAccessToXml.Sax)
            {
                xmlAccess = eAccessToXml.None;
            }
            else if (xmlAccess == eAccessToXml.Dom)
            {
                xmlAccess = eAccessToXml.Full;
            }

            IPBProgramBuilderNC builder = m_builder;
            builder.SetOptionFile (new domOptfileComWrapper (OptfileProcessing));
            builder.SetNCFileExplicit (OutputFile);
            builder.SetProperty ("WarningLevel", WarningLevel);
            builder.SetProperty ("BackwardCompatibility", BackwardCompatibilityEnabled);
            builder.SetProperty ("OutputNameTemplate", OutputNameTemplate);
            builder.SetProperty ("XmlAccess", xmlAccess);
            builder.SetProperty ("Mode", (int)PostProcessingMode);
            m_reader.SetProperty ((uint)eCldataReaderProperty.OutputCldataRecordInfo, OutputCldataRecordInfo);

            m_iStage = 2;
            m_reader.ReadCLDATA (SourceFile, (int)PostProcessingMode, m_builder);
        }

        /// <summary> The output file: OutputFile, or a file named after the CLDATA file in the folder
        /// OutputFile names (beside the CLDATA file when empty), with the option file's extension unless
        /// the folder is followed by ".ext" </summary>
        private string ResolveOutputFile ()
        {
            string sFolder = Path.GetDirectoryName (SourceFile);
            string sExtension = OptfileProcessing.General.OutputFileExtension;
            if (!string.IsNullOrEmpty (OutputFile))
            {
                // The separator may be '\' (Windows form) on any system.
                int iSeparator = OutputFile.LastIndexOfAny (new[] { '\\', '/' });
                string sName = OutputFile.Substring (iSeparator + 1);
                if (Directory.Exists (OutputFile))
                {
                    sFolder = OutputFile;
                }
                else if (iSeparator >= 0 && (sName.Length == 0 || sName.StartsWith (".")))
                {
                    sFolder = OutputFile.Substring (0, iSeparator);
                    if (sName.Length > 1)
                    {
                        sExtension = sName.Substring (1);
                    }
                }
                else
                {
                    return OutputFile;
                }
            }
            string sFile = Path.GetFileNameWithoutExtension (SourceFile);
            if (!string.IsNullOrEmpty (sExtension))
            {
                sFile += "." + sExtension.TrimStart ('.');
            }
            return Path.Combine (sFolder, sFile);
        }

        #region Engine events

        private void Engine_OnProgress (int a_iStep, int a_iTotal)
        {
            int iStage = m_iStage;
            Post (() =>
            {
                OnProgress?.Invoke (a_iStep, a_iTotal, iStage);
                m_callback?.OnProgress (a_iStep, a_iTotal, iStage);
            });
        }

        /// <summary> The engine's end of work: its result is raised once with the processor's own OnCompleted </summary>
        private void Engine_OnCompleted (int a_iStep, int a_iTotal, int a_iErrorCode, string a_sFile)
        {
            m_iStep = a_iStep;
            m_iTotal = a_iTotal;
            if (a_iErrorCode != 0)
            {
                m_iErrorCode = a_iErrorCode;
            }
        }

        private void Engine_OnError (int a_iErrorCode, string a_sDescription)
        {
            string sText = Format (a_sDescription);
            int iStage = m_iStage;
            if (m_iErrorCode == 0)
            {
                m_iErrorCode = a_iErrorCode != 0 ? a_iErrorCode : -1;
                m_sError = sText;
            }
            Post (() =>
            {
                OnError?.Invoke (a_iErrorCode, sText, iStage);
                m_callback?.OnError (a_iErrorCode, sText, iStage);
            });
        }

        private void Engine_OnMessage (int a_iErrorCode, string a_sDescription)
        {
            string sText = Format (a_sDescription);
            Post (() =>
            {
                OnMessage?.Invoke (a_iErrorCode, sText);
                m_callback?.OnMessage (a_iErrorCode, sText);
            });
        }

        private void Engine_OnCompletedPartial (int a_iPartNumber, string a_sFileName)
        {
            Post (() =>
            {
                OnCompletedPartial?.Invoke (a_sFileName);
                m_callback?.OnCompletedPartial (a_iPartNumber, a_sFileName);
            });
        }

        private void RaiseCompleted (int a_iStep, int a_iTotal, int a_iStage, int a_iErrorCode)
        {
            OnCompleted?.Invoke (a_iStep, a_iTotal, a_iStage, a_iErrorCode);
            m_callback?.OnCompleted (a_iStep, a_iTotal, a_iStage, a_iErrorCode);
        }

        /// <summary> Names of option file elements in the text, when FormatMessages </summary>
        private string Format (string a_sText)
        {
            return FormatMessages && OptfileProcessing != null ? OptfileProcessing.FormatMessage (a_sText) : a_sText;
        }

        #endregion

        private static string s_sUser = Environment.UserName;

        private IPMPostProcessorCallback m_callback;
        private int m_iStage;
        private int m_iStep;
        private int m_iTotal;
        private int m_iErrorCode;
        private string m_sError;
    }
}
