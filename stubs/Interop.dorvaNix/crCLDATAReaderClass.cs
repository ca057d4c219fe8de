// Stand-in for the native engine: the CLDATA reader COM server (crCLDATAReaderClass).
// The native engine is a host these machines lack. This stand-in reads the CLDATA file it is
// given and writes one line per CLDATA record (each non-empty line, as it stands) to the NC file
// set on the builder, raising OnProgress per record and one OnCompleted at the end. It formats no
// NC code. A missing CLDATA file is reported through OnError, then OnCompleted with its code.
// In debug mode it also writes <NC file>.dppdbg, the SQLite file the debug output view reads,
// filled from the same run: the nesting level and bounds in 'general' (1, and zero bounds: no
// moves are recorded), the option file in 'optfiles', one response per record, coded PC (a
// permanent comment: no option-file command runs here), and one block per NC line, whose text
// item is the record text. 'graph' and 'parameter_values' stay empty.
namespace Interop.dorvaNix
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Interop.vellaTo;
    using Veltelio.Postprocessor.Dom.Optfile;

    public class crCLDATAReaderClass : crCLDATAReader
    {
        /// <summary> HRESULT of a missing file (ERROR_FILE_NOT_FOUND). </summary>
        private const int E_FILE_NOT_FOUND = unchecked((int)0x80070002);

        /// <summary> Output mode of a debug run (the processor's ProcessDebug). </summary>
        private const int MODE_DEBUG = 1;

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
            ncbProgramBuilderClass builder = (ncbProgramBuilderClass)a_punk_builder;
            string sNCFile = builder.NCFile;
            using (StreamWriter writer = new StreamWriter(sNCFile))
            {
                for (int i = 0; i < records.Length; i++)
                {
                    writer.WriteLine(records[i]);
                    m_OnProgress?.Invoke(i + 1, records.Length);
                }
            }
            if (a_i_output_mode == MODE_DEBUG)
            {
                WriteDebugFile(sNCFile + ".dppdbg", records, ((IOptfileRO)builder.OptionFile).Id);
            }
            m_OnCompleted?.Invoke(records.Length, records.Length, 0, sNCFile);
        }

        /// <summary> Writes the debug file of the records just written, one NC line each. </summary>
        private static void WriteDebugFile(string a_sFile, string[] a_records, string a_sOptfileId)
        {
            File.Delete(a_sFile);
            using (SQLiteConnection db = new SQLiteConnection("Data Source=" + a_sFile + ";"))
            {
                db.Open();
                using (SQLiteTransaction transaction = db.BeginTransaction())
                {
                    Execute(db, "CREATE TABLE general(id TEXT, value DOUBLE)");
                    Execute(db, "CREATE TABLE optfiles(name TEXT)");
                    Execute(db, "CREATE TABLE responses(optfile INT, code TEXT, advanced_function TEXT, active_flag INT, line_count INT, deleted_flag INT, first_line INT)");
                    Execute(db, "CREATE TABLE blocks(command INT, nested TEXT, type INT, idx INT, line INT, start INTEGER)");
                    Execute(db, "CREATE TABLE block_items(type INT, text_start INT, text_length INT, block INT, name_key TEXT, line INT)");
                    Execute(db, "CREATE TABLE graph(command TEXT, x DOUBLE, y DOUBLE, z DOUBLE, cx DOUBLE, cy DOUBLE, cz DOUBLE, nx DOUBLE, ny DOUBLE, nz DOUBLE)");
                    Execute(db, "CREATE TABLE parameter_values(command INT, code TEXT, value TEXT)");
                    Execute(db, "INSERT INTO general VALUES('0', 1), ('xmin', 0), ('ymin', 0), ('zmin', 0), ('xmax', 0), ('ymax', 0), ('zmax', 0)");
                    Execute(db, "INSERT INTO optfiles VALUES(@p0)", a_sOptfileId);
                    // Response, block and text item of record i share the key i + 1; line i starts
                    // after the bytes of the lines before it.
                    long iStart = 0;
                    for (int i = 0; i < a_records.Length; i++)
                    {
                        int iLength = Encoding.UTF8.GetByteCount(a_records[i]);
                        Execute(db, "INSERT INTO responses VALUES(1, 'PC', '', 1, 1, 0, @p0)", i);
                        Execute(db, "INSERT INTO blocks VALUES(@p0, '', 0, 0, @p1, @p0)", i + 1, i);
                        Execute(db, "INSERT INTO block_items VALUES(0, @p0, @p1, @p2, '', @p3)", iStart, iLength, i + 1, i);
                        iStart += iLength + Environment.NewLine.Length;
                    }
                    transaction.Commit();
                }
            }
        }

        private static void Execute(SQLiteConnection a_db, string a_sSql, params object[] a_values)
        {
            using (SQLiteCommand command = new SQLiteCommand(a_sSql, a_db))
            {
                for (int i = 0; i < a_values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, a_values[i]);
                }
                command.ExecuteNonQuery();
            }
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
