/*
 * Shows the application's own settings, held in domApplication, in a property grid for the
 * application settings dialog. Unlike the option file pages, it takes no parent grid. Its setters
 * assign domApplication directly instead of running a modification command.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Application settings page "General": the post-processor's own settings (domApplication).
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsPostprocessorGeneralProxy
    {
        /// <summary>
        /// Yes/no settings map true to True and false to False. On the way back only True gives
        /// true, so any other eProxyBoolean value stores false.
        /// </summary>
        [DisplayName("sBackupOptionFilesOnSave")]
        [Category("sGeneral")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean BackupOptionFilesOnSave
        {
            get { return domApplication.BackupOptionFilesOnSave ? eProxyBoolean.True : eProxyBoolean.False; }
            set { domApplication.BackupOptionFilesOnSave = value == eProxyBoolean.True; }
        }

        [DisplayName("sPromptOnOverwriteOutputFiles")]
        [Category("sGeneral")]
        [PropertyOrder(20)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean PromptOnOverwriteOutputFiles
        {
            get { return domApplication.PromptOnOverwriteOutputFiles ? eProxyBoolean.True : eProxyBoolean.False; }
            set { domApplication.PromptOnOverwriteOutputFiles = value == eProxyBoolean.True; }
        }

        [DisplayName("sPromptOnRemoveDeadFunctionLinks")]
        [Category("sGeneral")]
        [PropertyOrder(30)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean PromptOnRemoveDeadFunctionLinks
        {
            get { return domApplication.PromptOnRemoveDeadFunctionLinks ? eProxyBoolean.True : eProxyBoolean.False; }
            set { domApplication.PromptOnRemoveDeadFunctionLinks = value == eProxyBoolean.True; }
        }

        [DisplayName("sOutputCldataRecordInfo")]
        [Category("sGeneral")]
        [PropertyOrder(40)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean OutputCldataRecordInfo
        {
            get { return domApplication.OutputCldataRecordInfo ? eProxyBoolean.True : eProxyBoolean.False; }
            set { domApplication.OutputCldataRecordInfo = value == eProxyBoolean.True; }
        }

        /// <summary>
        /// domApplication keeps the level as an int, and both directions are plain casts. A stored
        /// number with no eWarningLevel name therefore passes through unchecked and shows as that
        /// number.
        /// </summary>
        [DisplayName("sWarningLevel")]
        [Category("sGeneral")]
        [PropertyOrder(50)]
        [TypeConverter(typeof(domEnumConverter))]
        public eWarningLevel WarningLevel
        {
            get { return (eWarningLevel)domApplication.WarningLevel; }
            set { domApplication.WarningLevel = (int)value; }
        }
    }
}
