using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.OutputView;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Session;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// The debug output of the post-processor side (one view, Document null): the commands of a
    /// .dppdbg file with their NC text. It shows the debug file it is given, and the debug file of
    /// every completed debug run.
    /// </summary>
    public class guiDebugOutputView : guiDocumentWindow
    {
        #region Fields

        private uicDebugOutputView m_debugView;
        private domOutputFileBase m_outputFile;

        #endregion
        #region Events

        public event ParameterizedEventHandler<object> OpenDocument;

        #endregion
        #region Ctor

        public guiDebugOutputView()
            : base(null)
        {
            m_debugView = new uicDebugOutputView(null);
            m_debugView.Dock = DockStyle.Fill;
            m_debugView.SearchStarted += (sender, e) => OnSearchStarted(e);
            m_debugView.SearchFinished += (sender, e) => OnSearchFinished(e);
            m_debugView.OpenDocument += m_debugView_OpenDocument;
            Controls.Add(m_debugView);
            Text = Strings.sDebugView;
            // Completions come from the processing thread and are handed to this one.
            CreateHandle();
        }

        #endregion
        #region Properties

        /// <summary>
        /// The shown debug file; setting it loads the file with the option file that made it.
        /// </summary>
        public domOutputFileBase OutputFile
        {
            get { return m_outputFile; }
            set
            {
                m_outputFile = value;
                if (value == null)
                {
                    m_debugView.Clear();
                    Text = Strings.sDebugView;
                    return;
                }
                Text = value.Name;
                m_debugView.OptFile = value.OptionFile;
                m_debugView.LoadFile(value.File.FullName);
            }
        }

        public override string SelectedText
        {
            get { return m_debugView.SelectedText; }
        }

        #endregion
        #region guiDocumentWindow

        public override void Find(string a_searchString, uicSearchSettings a_settings)
        {
            m_debugView.SearchProvider.FindText(a_searchString, a_settings);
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
        #region Handlers

        private void ProcessingCompleted(INotification a_notification)
        {
            domOutputFileDebug output = ((object[])a_notification.Parameters)[4] as domOutputFileDebug;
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

        private void m_debugView_OpenDocument(object sender, uicParameterizedEventArgs<object> e)
        {
            if (OpenDocument != null && e.Element != null)
            {
                OpenDocument(this, e);
            }
        }

        #endregion
    }
}
