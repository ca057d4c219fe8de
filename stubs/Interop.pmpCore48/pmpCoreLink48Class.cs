// Stand-in for the native engine: the 4.8 NC core COM server (pmpCoreLink48Class).
// The native engine is a host these machines lack. This class only keeps the option file text and
// the NC file it is given; the 4.8 translator stand-in writes to that NC file. It formats no NC
// code and raises no events of its own.
namespace Interop.pmpCore48
{
    public class pmpCoreLink48Class : IpmpCoreLink48, pmpCoreLink48, _IpmpCoreLink48Events_Event
    {
        private string m_sOptionFileText;
        private string m_sNCFile;

        private _IpmpCoreLink48Events_OnProgressEventHandler m_OnProgress;
        private _IpmpCoreLink48Events_OnCompletedEventHandler m_OnCompleted;
        private _IpmpCoreLink48Events_OnErrorEventHandler m_OnError;
        private _IpmpCoreLink48Events_OnMessageEventHandler m_OnMessage;
        private _IpmpCoreLink48Events_OnEditParamEventHandler m_OnEditParam;

        /// <summary> NC file set by SetNCFileExplicit; read by the 4.8 translator. </summary>
        public string NCFile
        {
            get { return m_sNCFile; }
        }

        public int SetOptionFileText(string a_bstr_text)
        {
            m_sOptionFileText = a_bstr_text;
            return 0;
        }

        public void SetNCFileExplicit(string a_bstr_file_name)
        {
            m_sNCFile = a_bstr_file_name;
        }

        public void TerminateProcessing(int a_i_timeout = 1000)
        {
        }

        public void Break()
        {
        }

        public void add_OnProgress(_IpmpCoreLink48Events_OnProgressEventHandler _OnProgressDelegate) { m_OnProgress += _OnProgressDelegate; }

        public void remove_OnProgress(_IpmpCoreLink48Events_OnProgressEventHandler _OnProgressDelegate) { m_OnProgress -= _OnProgressDelegate; }

        public void add_OnCompleted(_IpmpCoreLink48Events_OnCompletedEventHandler _OnCompletedDelegate) { m_OnCompleted += _OnCompletedDelegate; }

        public void remove_OnCompleted(_IpmpCoreLink48Events_OnCompletedEventHandler _OnCompletedDelegate) { m_OnCompleted -= _OnCompletedDelegate; }

        public void add_OnError(_IpmpCoreLink48Events_OnErrorEventHandler _OnErrorDelegate) { m_OnError += _OnErrorDelegate; }

        public void remove_OnError(_IpmpCoreLink48Events_OnErrorEventHandler _OnErrorDelegate) { m_OnError -= _OnErrorDelegate; }

        public void add_OnMessage(_IpmpCoreLink48Events_OnMessageEventHandler _OnMessageDelegate) { m_OnMessage += _OnMessageDelegate; }

        public void remove_OnMessage(_IpmpCoreLink48Events_OnMessageEventHandler _OnMessageDelegate) { m_OnMessage -= _OnMessageDelegate; }

        public void add_OnEditParam(_IpmpCoreLink48Events_OnEditParamEventHandler _OnEditParamDelegate) { m_OnEditParam += _OnEditParamDelegate; }

        public void remove_OnEditParam(_IpmpCoreLink48Events_OnEditParamEventHandler _OnEditParamDelegate) { m_OnEditParam -= _OnEditParamDelegate; }
    }
}
