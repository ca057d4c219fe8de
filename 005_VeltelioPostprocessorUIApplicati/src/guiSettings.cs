/*
 * Keeps user-interface settings in a uAssemblySettings store under fixed string keys. Each getter
 * reads its key and falls back to a default when the store returns null. Each setter writes the
 * value and saves the whole store at once. Booleans and the tab size are stored as text and parsed
 * with the invariant culture. Each recent-file list is a single string with entries separated by
 * newlines. The script editor setters also raise OnScriptSettingsChanged on the single instance,
 * which exists only to carry that event; every other member is static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings of the user interface kept between runs (folders last used, session defaults,
    /// script editor options).
    /// </summary>
    public class guiSettings
    {
        #region Fields

        /// <summary>
        /// The only instance; it is used as the event source, while all settings are reached
        /// through static members.
        /// </summary>
        private static readonly guiSettings s_instance = new guiSettings();
        /// <summary>
        /// Backing store shared by every getter and setter below.
        /// </summary>
        private static uAssemblySettings s_settings = new uAssemblySettings();
        /// <summary>
        /// Longest length a recent list is allowed to reach.
        /// </summary>
        private const int c_iRecentCount = 10;

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised when a script editor option changes, so open script views follow it.
        /// </summary>
        public event EventHandler OnScriptSettingsChanged;

        #endregion Events

        #region Properties

        public static guiSettings Instance
        {
            get { return s_instance; }
        }

        /// <summary>
        /// The shared documents folder (the user's documents where the system has none, as under Mono).
        /// </summary>
        public static string DefaultDocumentsFolder
        {
            get
            {
                // GetFolderPath returns an empty string for a folder the system lacks, and the
                // fallback is chosen in that case.
                string sFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                return string.IsNullOrEmpty(sFolder) ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : sFolder;
            }
        }

        public static string LastOptfileFolder
        {
            // Until a folder has been remembered, the documents folder is offered.
            get { return GetString("LastOptfileFolder", DefaultDocumentsFolder); }
            set { Set("LastOptfileFolder", value); }
        }

        public static string LastSessionFolder
        {
            get { return GetString("LastSessionFolder", DefaultDocumentsFolder); }
            set { Set("LastSessionFolder", value); }
        }

        public static string LastReportFolder
        {
            get { return GetString("LastReportFolder", DefaultDocumentsFolder); }
            set { Set("LastReportFolder", value); }
        }

        public static string DefaultSessionOutputNameTemplate
        {
            // An empty string means no session default has been stored.
            get { return GetString("DefaultSessionOutputNameTemplate", string.Empty); }
            set { Set("DefaultSessionOutputNameTemplate", value); }
        }

        public static string DefaultSessionOutputFolder
        {
            get { return GetString("DefaultSessionOutputFolder", string.Empty); }
            set { Set("DefaultSessionOutputFolder", value); }
        }

        public static string DefaultSessionOutputExtension
        {
            get { return GetString("DefaultSessionOutputExtension", string.Empty); }
            set { Set("DefaultSessionOutputExtension", value); }
        }

        public static bool DefaultSessionUseOptfileOutputNameTemplate
        {
            // These session switches default to true when never stored.
            get { return GetBool("DefaultSessionUseOptfileOutputNameTemplate", true); }
            set { Set("DefaultSessionUseOptfileOutputNameTemplate", value); }
        }

        public static bool DefaultSessionUseCldataFolder
        {
            get { return GetBool("DefaultSessionUseCldataFolder", true); }
            set { Set("DefaultSessionUseCldataFolder", value); }
        }

        public static bool DefaultSessionUseOutputExtension
        {
            get { return GetBool("DefaultSessionUseOutputExtension", true); }
            set { Set("DefaultSessionUseOutputExtension", value); }
        }

        public static bool ScriptWordWrap
        {
            // Script setters go through SetScript so that open script views are told about the
            // change.
            get { return GetBool("ScriptWordWrap", false); }
            set { SetScript("ScriptWordWrap", value); }
        }

        public static int ScriptTabSize
        {
            // A missing value parses as 4; a stored value that is not an integer makes int.Parse
            // throw.
            get { return int.Parse(GetString("ScriptTabSize", "4"), CultureInfo.InvariantCulture); }
            set { SetScript("ScriptTabSize", value); }
        }

        public static bool ScriptKeepTabs
        {
            get { return GetBool("ScriptKeepTabs", true); }
            set { SetScript("ScriptKeepTabs", value); }
        }

        /// <summary>
        /// Option files, sessions and CLDATA files opened last, newest first.
        /// </summary>
        public static List<string> RecentOptfiles
        {
            // Each read builds a new list from the stored string, so changing the returned list
            // stores nothing; AddRecent is the way to update it.
            get { return GetList("RecentOptfiles"); }
        }

        public static List<string> RecentSessions
        {
            get { return GetList("RecentSessions"); }
        }

        public static List<string> RecentCldataFiles
        {
            get { return GetList("RecentCldataFiles"); }
        }

        /// <summary>
        /// Where the dock layouts of the editor and post-processor sides are kept between runs.
        /// </summary>
        public static string EditorLayoutFile
        {
            // Both layout files lie in SettingsFolder.
            get { return Path.Combine(SettingsFolder, "EditorLayout.xml"); }
        }

        public static string PostProcessorLayoutFile
        {
            get { return Path.Combine(SettingsFolder, "PostProcessorLayout.xml"); }
        }

        public static string WebAccountUrl
        {
            get { return GetString("WebAccountUrl", "http://www.vendor.example"); }
            set { Set("WebAccountUrl", value); }
        }

        public static string CompanyHomePageUrl
        {
            get { return GetString("CompanyHomePageUrl", "http://www.vendor.example"); }
            set { Set("CompanyHomePageUrl", value); }
        }

        /// <summary>
        /// The application data folder, then subfolders named by CompileSwitches.CompanyName and
        /// ProductName.
        /// </summary>
        private static string SettingsFolder
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    global::Utilities.CompileSwitches.CompanyName, global::Utilities.CompileSwitches.ProductName);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Puts the path first in the recent list (RecentOptfiles, RecentSessions or
        /// RecentCldataFiles), keeping at most 10 entries.
        /// </summary>
        public static void AddRecent(string a_sListName, string a_sPath)
        {
            // Example with ten stored paths where a_sPath is fifth: removing it leaves nine,
            // inserting it first gives ten, so nothing is trimmed. A new path instead gives
            // eleven, and RemoveRange(10, 1) drops the oldest.
            List<string> list = GetList(a_sListName);
            // Removes earlier copies regardless of letter case, so a path appears only once, at
            // the front.
            list.RemoveAll(item => string.Equals(item, a_sPath, StringComparison.OrdinalIgnoreCase));
            list.Insert(0, a_sPath);
            if (list.Count > c_iRecentCount)
            {
                list.RemoveRange(c_iRecentCount, list.Count - c_iRecentCount);
            }
            // The list is stored again as one newline-separated string, which GetList splits back
            // apart.
            Set(a_sListName, string.Join("\n", list));
        }

        private static List<string> GetList(string a_sKey)
        {
            // An empty or missing value gives an empty list, because empty entries are dropped.
            return new List<string>(GetString(a_sKey, string.Empty).Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        private static string GetString(string a_sKey, string a_sDefault)
        {
            // Only null selects the default; a stored empty string is returned as it is.
            return s_settings[a_sKey] ?? a_sDefault;
        }

        private static bool GetBool(string a_sKey, bool a_bDefault)
        {
            string sValue = s_settings[a_sKey];
            // Text other than true or false, in any letter case, makes Convert.ToBoolean throw a
            // FormatException.
            return sValue == null ? a_bDefault : Convert.ToBoolean(sValue, CultureInfo.InvariantCulture);
        }

        private static void Set(string a_sKey, object a_value)
        {
            // Every setter saves immediately, so each change is written on its own.
            s_settings.Config[a_sKey] = a_value;
            s_settings.Save();
        }

        private static void SetScript(string a_sKey, object a_value)
        {
            // The value is stored before listeners are notified, so handlers that read the
            // property see the new value; the event is raised even if the value did not change.
            Set(a_sKey, a_value);
            // With no subscribers the event field is null and nothing is raised.
            if (s_instance.OnScriptSettingsChanged != null)
            {
                s_instance.OnScriptSettingsChanged(s_instance, EventArgs.Empty);
            }
        }

        #endregion Methods
    }
}
