// Stand-in for the native engine: the CLDATA-to-XML translator COM server (trdCLDataTranslatorClass).
// The native engine is a host these machines lack. Convert reads the CLDATA file it is given and
// returns an XML document with one "record" element per CLDATA record (each non-empty line, as it
// stands), raising OnProgress per record and one OnCompleted at the end. A missing CLDATA file is
// reported through OnError, then OnCompleted with its code, and null is returned.
using System.IO;
using System.Linq;
using System.Xml;

namespace Interop.soltaDex
{
    public class trdCLDataTranslatorClass : trdCLDataTranslator
    {
        /// <summary> HRESULT of a missing file (ERROR_FILE_NOT_FOUND). </summary>
        private const int E_FILE_NOT_FOUND = unchecked((int)0x80070002);

        private _ItrdCLDataTranslatorEvents_OnProgressEventHandler m_OnProgress;
        private _ItrdCLDataTranslatorEvents_OnCompletedEventHandler m_OnCompleted;
        private _ItrdCLDataTranslatorEvents_OnErrorEventHandler m_OnError;
        private _ItrdCLDataTranslatorEvents_OnMessageEventHandler m_OnMessage;

        public object Convert(string a_bstr_cldata, int a_b_simplified)
        {
            if (!File.Exists(a_bstr_cldata))
            {
                m_OnError?.Invoke(E_FILE_NOT_FOUND, "CLDATA file not found: " + a_bstr_cldata);
                m_OnCompleted?.Invoke(0, 0, E_FILE_NOT_FOUND, a_bstr_cldata);
                return null;
            }

            string[] records = File.ReadAllLines(a_bstr_cldata).Where(s => s.Trim().Length > 0).ToArray();
            XmlDocument document = new XmlDocument();
            XmlElement root = (XmlElement)document.AppendChild(document.CreateElement("cldata"));
            for (int i = 0; i < records.Length; i++)
            {
                root.AppendChild(document.CreateElement("record")).InnerText = records[i];
                m_OnProgress?.Invoke(i + 1, records.Length);
            }
            m_OnCompleted?.Invoke(records.Length, records.Length, 0, a_bstr_cldata);
            return document;
        }

        public void Terminate()
        {
        }

        public void add_OnProgress(_ItrdCLDataTranslatorEvents_OnProgressEventHandler handler) { m_OnProgress += handler; }

        public void remove_OnProgress(_ItrdCLDataTranslatorEvents_OnProgressEventHandler handler) { m_OnProgress -= handler; }

        public void add_OnCompleted(_ItrdCLDataTranslatorEvents_OnCompletedEventHandler handler) { m_OnCompleted += handler; }

        public void remove_OnCompleted(_ItrdCLDataTranslatorEvents_OnCompletedEventHandler handler) { m_OnCompleted -= handler; }

        public void add_OnError(_ItrdCLDataTranslatorEvents_OnErrorEventHandler handler) { m_OnError += handler; }

        public void remove_OnError(_ItrdCLDataTranslatorEvents_OnErrorEventHandler handler) { m_OnError -= handler; }

        public void add_OnMessage(_ItrdCLDataTranslatorEvents_OnMessageEventHandler handler) { m_OnMessage += handler; }

        public void remove_OnMessage(_ItrdCLDataTranslatorEvents_OnMessageEventHandler handler) { m_OnMessage -= handler; }
    }
}
