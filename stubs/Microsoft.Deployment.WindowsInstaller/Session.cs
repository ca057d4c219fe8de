// Stand-in for Microsoft.Deployment.WindowsInstaller (WiX DTF), the wrapper over Windows Installer (msi.dll),
// a host these machines lack: the running installation as a custom action sees it. Here the installer's part
// (its properties and its log) is held in memory by whoever creates the session.

using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Deployment.WindowsInstaller
{
    /// <summary>
    /// Installer session: properties by name, the installation log and target folders.
    /// </summary>
    public class Session
    {
        readonly Dictionary<string, string> m_properties = new Dictionary<string, string>();
        readonly List<string> m_log = new List<string>();

        /// <summary>
        /// Gets or sets an installer property; a property never set is empty, as in the installer.
        /// </summary>
        public string this[string a_sProperty]
        {
            get
            {
                string sValue;
                return m_properties.TryGetValue(a_sProperty, out sValue) ? sValue : string.Empty;
            }
            set { m_properties[a_sProperty] = value ?? string.Empty; }
        }

        /// <summary>
        /// Lines written to the installation log, in order.
        /// </summary>
        public List<string> LogLines
        {
            get { return m_log; }
        }

        /// <summary>
        /// Writes a line to the installation log.
        /// </summary>
        public void Log(string a_sMessage)
        {
            m_log.Add(a_sMessage);
            Console.WriteLine(a_sMessage);
        }

        /// <summary>
        /// Writes a formatted line to the installation log.
        /// </summary>
        public void Log(string a_sFormat, params object[] a_args)
        {
            Log(string.Format(a_sFormat, a_args));
        }

        /// <summary>
        /// Sets the full path of a target folder; the folder's property then holds it with a trailing separator,
        /// as the installer keeps folder properties.
        /// </summary>
        public void SetTargetPath(string a_sDirectory, string a_sPath)
        {
            string sSeparator = Path.DirectorySeparatorChar.ToString();
            this[a_sDirectory] = a_sPath.EndsWith(sSeparator) ? a_sPath : a_sPath + sSeparator;
        }
    }
}
