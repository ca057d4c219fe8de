using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.OutputView;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Session;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// The NC output of the post-processor side (one view, Document null). It shows the output
    /// file it is given, and the NC file of every completed processing run.
    /// </summary>
    public class guiOutputView : guiDocumentWindow
    {
        #region Fields

        private uicNormalOutputView m_outputView;
        private domOutputFileBase m_outputFile;

        #endregion
        #region Ctor

        public guiOutputView()
            : base(null)
        {
            m_outputView = new uicNormalOutputView();
            m_outputView.Dock = DockStyle.Fill;
            m_outputView.SearchStarted += (sender, e) => OnSearchStarted(e);
            m_outputView.SearchFinished += (sender, e) => OnSearchFinished(e);
            Controls.Add(m_outputView);
            Text = Strings.sOutput;
            // Completions come from the processing thread and are handed to this one.
            CreateHandle();
        }

        #endregion
        #region Properties

        /// <summary>
        /// The shown output file; setting it loads the file.
        /// </summary>
        public domOutputFileBase OutputFile
        {
            get { return m_outputFile; }
            set
            {
                m_outputFile = value;
                if (value == null)
                {
                    m_outputView.Clear();
                    Text = Strings.sOutput;
                    return;
                }
                Text = value.Name;
                m_outputView.LoadFile(value.File.FullName);
            }
        }

        public override string SelectedText
        {
            get { return m_outputView.SelectedText; }
        }

        #endregion
        #region guiDocumentWindow

        public override void Find(string a_searchString, uicSearchSettings a_settings)
        {
            m_outputView.SearchProvider.FindText(a_searchString, a_settings);
        }

        public override void Accept(IDocumentVisitor a_visitor)
        {
            a_visitor.Visit(this);
        }

        public override void InitializeNotificationHandlers()
        {
            Handlers.Add(eContext.Processor, eAction.Completed, new HandlerMethod(ProcessingCompleted));
        }

        #endregion
        #region Notification handlers

        /// <summary>
        /// Parameter [4] is the output the run made (a debug run completes once for each file).
        /// </summary>
        private void ProcessingCompleted(INotification a_notification)
        {
            domOutputFileNormal output = ((object[])a_notification.Parameters)[4] as domOutputFileNormal;
            if (output != null)
            {
                BeginInvoke(new MethodInvoker(delegate()
                {
                    OutputFile = output;
                    if (DockPage != null)
                    {
                        DockPage.Activate();
                    }
                }));
            }
        }

        #endregion
    }
}
