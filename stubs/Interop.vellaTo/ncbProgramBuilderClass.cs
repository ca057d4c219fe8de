// Stand-in for the native engine: the NC program builder COM server (ncbProgramBuilderClass).
// The native engine is a host these machines lack. This class only keeps what it is given; the
// CLDATA reader stand-in writes to the NC file set here (and names the option file set here in
// the debug file of a debug run). It formats no NC code.
using System.Collections.Generic;

namespace Interop.vellaTo
{
    public class ncbProgramBuilderClass : ncbProgramBuilder
    {
        private readonly Dictionary<string, object> m_parameters = new Dictionary<string, object>();
        private readonly Dictionary<string, object> m_properties = new Dictionary<string, object>();
        private object m_optfile;
        private string m_sNCFile;

        /// <summary> NC file set by SetNCFileExplicit; read by the CLDATA reader. </summary>
        public string NCFile
        {
            get { return m_sNCFile; }
        }

        /// <summary> Option file set by SetOptionFile; read by the CLDATA reader. </summary>
        public object OptionFile
        {
            get { return m_optfile; }
        }

        public void SetParameter(string a_bstr_id, object a_vt_value)
        {
            m_parameters[a_bstr_id] = a_vt_value;
        }

        public void SetOptionFile(object a_optfile)
        {
            m_optfile = a_optfile;
        }

        public void SetNCFileExplicit(string a_bstr_file_name)
        {
            m_sNCFile = a_bstr_file_name;
        }

        public void SetProperty(string a_sName, object a_value)
        {
            m_properties[a_sName] = a_value;
        }
    }
}
