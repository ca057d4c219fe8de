/*
 * Exposes three script editor settings as grid properties and holds no state of its own. Each
 * getter reads and each setter writes the matching guiSettings value directly, without a
 * modification command.
 */
using System.ComponentModel;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Application settings page of the script editor (guiSettings); open script views follow a
    /// change at once (guiSettings.OnScriptSettingsChanged).
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsScriptEditorProxy
    {
        [DisplayName("sTabSize")]
        [Category("sScriptEditor")]
        [PropertyOrder(10)]
        public int TabSize
        {
            get { return guiSettings.ScriptTabSize; }
            // The value is passed through unchanged; no range check is made here.
            set { guiSettings.ScriptTabSize = value; }
        }

        [DisplayName("sKeepTabs")]
        [Category("sScriptEditor")]
        [PropertyOrder(20)]
        [TypeConverter(typeof(Dom.Fundamental.domEnumConverter))]
        public eProxyBoolean KeepTabs
        {
            // The boolean is shown through domEnumConverter as eProxyBoolean. The setter stores
            // true only for eProxyBoolean.True and false for any other value.
            get { return guiSettings.ScriptKeepTabs ? eProxyBoolean.True : eProxyBoolean.False; }
            set { guiSettings.ScriptKeepTabs = value == eProxyBoolean.True; }
        }

        [DisplayName("sWordWrap")]
        [Category("sScriptEditor")]
        [PropertyOrder(30)]
        [TypeConverter(typeof(Dom.Fundamental.domEnumConverter))]
        public eProxyBoolean WordWrap
        {
            get { return guiSettings.ScriptWordWrap ? eProxyBoolean.True : eProxyBoolean.False; }
            set { guiSettings.ScriptWordWrap = value == eProxyBoolean.True; }
        }
    }
}
