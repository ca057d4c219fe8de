using System;

using Veltelio.Postprocessor.Main.Processor;

namespace Veltelio.Postprocessor.Main.Connector
{
    /// <summary>
    /// Well-known object of the connector ("conConnectorMethods.rem" on channel
    /// "Veltelio.Connector&lt;guid&gt;"): runs the processor beside the connector for the post
    /// tester and sends its events back to it.
    /// </summary>
    public class conConnectorMethods : MarshalByRefObject
    {
        #region Methods

        /// <summary>
        /// Creates the processor and tells the post tester that the connector is ready. The mode
        /// names the API generation of an older version; this processor has one API, so the mode
        /// is only logged.
        /// </summary>
        public void Initialize(string a_sLibraryPath, eExternalProcessorType a_eMode)
        {
            conProgram.Log(string.Format("Initialize {0} ({1})", a_sLibraryPath, a_eMode));
            if (m_processor != null)
            {
                m_processor.Dispose();
            }
            m_processor = new prcProcessorTestingAppWrapper();
            m_processor.OnCompleted += (a_iStep, a_iTotal, a_iStage, a_iErrorCode) =>
            {
                conProgram.Log(string.Format("OnCompleted {0} {1} {2} {3}", a_iStep, a_iTotal, a_iStage, a_iErrorCode));
                conProgram.PostTester.OnCompleted(a_iStep, a_iTotal, a_iStage, a_iErrorCode);
            };
            m_processor.OnError += (a_iErrorCode, a_sDescription, a_iStage) =>
            {
                conProgram.Log(string.Format("OnError {0} {1} {2}", a_iErrorCode, a_sDescription, a_iStage));
                conProgram.PostTester.OnError(a_iErrorCode, a_sDescription, a_iStage);
            };
            m_processor.OnMessage += (a_iErrorCode, a_sDescription) =>
            {
                conProgram.Log(string.Format("OnMessage {0} {1}", a_iErrorCode, a_sDescription));
                conProgram.PostTester.OnMessage(a_iErrorCode, a_sDescription);
            };
            m_processor.OnProgress += (a_iStep, a_iTotal, a_iStage) =>
            {
                conProgram.PostTester.OnProgress(a_iStep, a_iTotal, a_iStage);
            };
            m_processor.OnCompletedPartial += (a_sFileName) =>
            {
                conProgram.Log("OnCompletedPartial " + a_sFileName);
            };
            m_processor.Async = true;
            m_processor.FailOnV48Optfiles = false;

            conProgram.PostTester.IsReady(a_sLibraryPath);
        }

        /// <summary>
        /// Starts processing and returns; the result comes through the events. A failure to start
        /// is sent as error 0 of stage 0.
        /// </summary>
        public void ProcessOptfile(string a_sOptfile, string a_sSource, string a_sOutput)
        {
            conProgram.Log(string.Format("ProcessOptfile {0} {1} {2}", a_sOptfile, a_sSource, a_sOutput));
            try
            {
                m_processor.OptionFile = a_sOptfile;
                m_processor.SourceFile = a_sSource;
                m_processor.OutputFile = a_sOutput;
                m_processor.Process(null);
            }
            catch (Exception e)
            {
                conProgram.PostTester.OnError(0, e.Message, 0);
            }
        }

        /// <summary> Tells the post tester that the connector closes, then lets it exit </summary>
        public void Destroy()
        {
            conProgram.Log("Destroy");
            conProgram.PostTester.OnClose();
            if (m_processor != null)
            {
                m_processor.Dispose();
            }
            conProgram.Exit();
        }

        /// <summary> The post tester is still there </summary>
        public void Ping()
        {
            conProgram.Pinged();
        }

        /// <summary> The singleton lives as long as the channel </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #endregion
        #region Private & protected data

        private prcProcessorTestingAppWrapper m_processor;

        #endregion
    }
}
