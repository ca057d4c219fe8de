// Stand-in for the native engine: the 4.8 CLDATA translator COM server (trdCLDataTranslator48Class).
// The native engine is a host these machines lack. ReadCLDATA reads the CLDATA file it is given and
// writes one line per CLDATA record (each non-empty line, as it stands) to the NC file set on the
// core, raising OnProgress per record and one OnCompleted at the end; ReadCLDATA2XML returns an XML
// document with one "record" element per record. It formats no NC code. A missing CLDATA file is
// reported through OnError, then OnCompleted with its code.
namespace Interop.soltaDex48
{
    using System.IO;
    using System.Linq;
    using System.Xml;
    using Interop.pmpCore48;

    public class trdCLDataTranslator48Class : ItrdCLDataTranslator48, trdCLDataTranslator48, _ItrdCLDataTranslator48Events_Event
    {
        /// <summary> HRESULT of a missing file (ERROR_FILE_NOT_FOUND). </summary>
        private const int E_FILE_NOT_FOUND = unchecked((int)0x80070002);

        public event _ItrdCLDataTranslator48Events_OnProgressEventHandler OnProgress;

        public event _ItrdCLDataTranslator48Events_OnCompletedEventHandler OnCompleted;

        public event _ItrdCLDataTranslator48Events_OnErrorEventHandler OnError;

        /// <summary> The stand-in has no messages to raise. </summary>
        public event _ItrdCLDataTranslator48Events_OnMessageEventHandler OnMessage
        {
            add { }
            remove { }
        }

        public void ReadCLDATA(string a_bstr_cldata, int a_i_output_mode, object a_punk_core)
        {
            string[] records = ReadRecords(a_bstr_cldata);
            if (records == null)
                return;

            string sNCFile = ((pmpCoreLink48Class)a_punk_core).NCFile;
            using (StreamWriter writer = new StreamWriter(sNCFile))
            {
                for (int i = 0; i < records.Length; i++)
                {
                    writer.WriteLine(records[i]);
                    OnProgress?.Invoke(i + 1, records.Length);
                }
            }
            OnCompleted?.Invoke(records.Length, records.Length, 0, sNCFile);
        }

        public object ReadCLDATA2XML(string a_bstr_cldata)
        {
            string[] records = ReadRecords(a_bstr_cldata);
            if (records == null)
                return null;

            XmlDocument document = new XmlDocument();
            XmlElement root = (XmlElement)document.AppendChild(document.CreateElement("cldata"));
            for (int i = 0; i < records.Length; i++)
            {
                root.AppendChild(document.CreateElement("record")).InnerText = records[i];
                OnProgress?.Invoke(i + 1, records.Length);
            }
            OnCompleted?.Invoke(records.Length, records.Length, 0, a_bstr_cldata);
            return document;
        }

        public string GetModulePath()
        {
            return Path.GetDirectoryName(typeof(trdCLDataTranslator48Class).Assembly.Location);
        }

        public void Terminate()
        {
        }

        public void Break()
        {
        }

        /// <summary> The non-empty lines of the CLDATA file; null after reporting a missing file. </summary>
        private string[] ReadRecords(string a_bstr_cldata)
        {
            if (!File.Exists(a_bstr_cldata))
            {
                OnError?.Invoke(E_FILE_NOT_FOUND, "CLDATA file not found: " + a_bstr_cldata);
                OnCompleted?.Invoke(0, 0, E_FILE_NOT_FOUND, a_bstr_cldata);
                return null;
            }
            return File.ReadAllLines(a_bstr_cldata).Where(s => s.Trim().Length > 0).ToArray();
        }
    }
}
