// Stand-in for the native engine: the CLDATA reader COM server (crCLDATAReaderClass).
// The native engine is a host these machines lack. This stand-in reads the CLDATA file it is
// given and writes one line per CLDATA record (each non-empty line, as it stands) to the NC file
// set on the builder, raising OnProgress per record and one OnCompleted at the end. It formats no
// NC code. A missing CLDATA file is reported through OnError, then OnCompleted with its code.
namespace Interop.dorvaNix
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Interop.vellaTo;

    public class crCLDATAReaderClass : crCLDATAReader
    {
        /// <summary> HRESULT of a missing file (ERROR_FILE_NOT_FOUND). </summary>
        private const int E_FILE_NOT_FOUND = unchecked((int)0x80070002);

        private readonly Dictionary<uint, object> m_properties = new Dictionary<uint, object>();

        private _ICLDATAReaderEvents_OnProgressEventHandler m_OnProgress;
        private _ICLDATAReaderEvents_OnCompletedEventHandler m_OnCompleted;
        private _ICLDATAReaderEvents_OnErrorEventHandler m_OnError;
        private _ICLDATAReaderEvents_OnMessageEventHandler m_OnMessage;
        private _ICLDATAReaderEvents_OnCompletedPartialEventHandler m_OnCompletedPartial;

        public void ReadCLDATA(string a_bstr_cldata, int a_i_output_mode, object a_punk_builder)
        {
            if (!File.Exists(a_bstr_cldata))
            {
                m_OnError?.Invoke(E_FILE_NOT_FOUND, "CLDATA file not found: " + a_bstr_cldata);
                m_OnCompleted?.Invoke(0, 0, E_FILE_NOT_FOUND, a_bstr_cldata);
                return;
            }

            string[] records = File.ReadAllLines(a_bstr_cldata).Where(s => s.Trim().Length > 0).ToArray();
            string sNCFile = ((ncbProgramBuilderClass)a_punk_builder).NCFile;
            using (StreamWriter writer = new StreamWriter(sNCFile))
            {
                for (int i = 0; i < records.Length; i++)
                {
                    writer.WriteLine(records[i]);
                    m_OnProgress?.Invoke(i + 1, records.Length);
                }
            }
            m_OnCompleted?.Invoke(records.Length, records.Length, 0, sNCFile);
        }

        public void SetProperty(uint a_u_property, object a_vt_value)
        {
            m_properties[a_u_property] = a_vt_value;
        }

        public void Terminate()
        {
        }

        public void add_OnProgress(_ICLDATAReaderEvents_OnProgressEventHandler handler) { m_OnProgress += handler; }

        public void remove_OnProgress(_ICLDATAReaderEvents_OnProgressEventHandler handler) { m_OnProgress -= handler; }

        public void add_OnCompleted(_ICLDATAReaderEvents_OnCompletedEventHandler handler) { m_OnCompleted += handler; }

        public void remove_OnCompleted(_ICLDATAReaderEvents_OnCompletedEventHandler handler) { m_OnCompleted -= handler; }

        public void add_OnError(_ICLDATAReaderEvents_OnErrorEventHandler handler) { m_OnError += handler; }

        public void remove_OnError(_ICLDATAReaderEvents_OnErrorEventHandler handler) { m_OnError -= handler; }

        public void add_OnMessage(_ICLDATAReaderEvents_OnMessageEventHandler handler) { m_OnMessage += handler; }

        public void remove_OnMessage(_ICLDATAReaderEvents_OnMessageEventHandler handler) { m_OnMessage -= handler; }

        public void add_OnCompletedPartial(_ICLDATAReaderEvents_OnCompletedPartialEventHandler handler) { m_OnCompletedPartial += handler; }

        public void remove_OnCompletedPartial(_ICLDATAReaderEvents_OnCompletedPartialEventHandler handler) { m_OnCompletedPartial -= handler; }
    }
}
