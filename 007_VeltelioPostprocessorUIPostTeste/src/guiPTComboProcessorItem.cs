using System;

using Veltelio.Postprocessor.Main.Connector;
using Veltelio.Postprocessor.Utilities;


namespace Veltelio.Postprocessor.UI.PostTesterGui
{
    /// <summary>
    /// Helper object keeps information about algorithmic processor combobox item
    /// </summary>
    /// <remarks>
    /// Instances of this class are for internal use and should not be created or used outside of 
    /// this assembly
    /// </remarks>
    public class guiPTComboProcessorItem
    {
        protected ePlatformName	        m_eCPUType;
        protected string                m_sInstallDir;
        protected string                m_sCaption = string.Empty;
        private eExternalProcessorType  m_eProcessorType = eExternalProcessorType.ePT_RegisteredLib;
        private int[]                   m_arrVersion;

        /// <summary>
        /// Default constructor.
        /// 
        /// Requires full path to processor files as a parameter.
        /// </summary>
        public guiPTComboProcessorItem(string a_sPath, string a_sCaption, string a_sVersion)
        {
            // The version text must be dot-separated integers, for example "6.2.0" gives {6, 2,
            // 0}. Anything else makes int.Parse throw.
            m_arrVersion = Array.ConvertAll(a_sVersion.Split('.'), str => int.Parse(str));
            m_sInstallDir = a_sPath;
            m_sCaption = a_sCaption;
        }

        /// <summary>
        /// Processor CPU type
        /// </summary>
        public ePlatformName PlatformName
        {
            get { return m_eCPUType; }
            set { m_eCPUType = value; }
        }

        /// <summary>
        /// Defines item text on start page.
        /// </summary>
        public string Caption
        {
            get { return m_sCaption; }
            set { m_sCaption = value; }
        }

        /// <summary>
        /// Contains path to processor install folder
        /// </summary>
        /// <remarks>
        /// Use it to access the .manifest file
        /// </remarks>
        public string InstallDir
        {
            get { return m_sInstallDir; }
            set { m_sInstallDir = value; }
        }

        /// <summary>
        /// Type of element
        /// </summary>
        public eExternalProcessorType ProcessorType
        {
            get { return m_eProcessorType; }
            set { m_eProcessorType = value; }
        }

        /// <summary>
        /// processor version array
        /// </summary>
        public int[] Version
        {
            get { return m_arrVersion; }
            set { m_arrVersion = value; }
        }

        public override string ToString()
        {
            // Current processors show only their caption; very old ones are marked as not
            // supported whatever their bitness.
            switch (m_eProcessorType)
            {
                case eExternalProcessorType.ePT_Current: return m_sCaption;
                case eExternalProcessorType.ePT_VeryOld: return m_sCaption + " (not supported)";
            }

            // Any platform other than amd64 is shown as 32-bit.
            return m_sCaption + (m_eCPUType == ePlatformName.amd64 ? " (64-bit)" : " (32-bit)");
        }
        
    }
}
