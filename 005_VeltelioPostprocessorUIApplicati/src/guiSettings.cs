using System;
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

        private static readonly guiSettings s_instance = new guiSettings();
        private static uAssemblySettings s_settings = new uAssemblySettings();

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
                string sFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                return string.IsNullOrEmpty(sFolder) ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : sFolder;
            }
        }

        public static string LastOptfileFolder
        {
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
            get { return GetBool("ScriptWordWrap", false); }
            set { SetScript("ScriptWordWrap", value); }
        }

        public static int ScriptTabSize
        {
            get { return int.Parse(GetString("ScriptTabSize", "4"), CultureInfo.InvariantCulture); }
            set { SetScript("ScriptTabSize", value); }
        }

        public static bool ScriptKeepTabs
        {
            get { return GetBool("ScriptKeepTabs", true); }
            set { SetScript("ScriptKeepTabs", value); }
        }

        #endregion Properties

        #region Methods

        private static string GetString(string a_sKey, string a_sDefault)
        {
            return s_settings[a_sKey] ?? a_sDefault;
        }

        private static bool GetBool(string a_sKey, bool a_bDefault)
        {
            string sValue = s_settings[a_sKey];
            return sValue == null ? a_bDefault : Convert.ToBoolean(sValue, CultureInfo.InvariantCulture);
        }

        private static void Set(string a_sKey, object a_value)
        {
            s_settings.Config[a_sKey] = a_value;
            s_settings.Save();
        }

        private static void SetScript(string a_sKey, object a_value)
        {
            Set(a_sKey, a_value);
            if (s_instance.OnScriptSettingsChanged != null)
            {
                s_instance.OnScriptSettingsChanged(s_instance, EventArgs.Empty);
            }
        }

        #endregion Methods
    }
}
