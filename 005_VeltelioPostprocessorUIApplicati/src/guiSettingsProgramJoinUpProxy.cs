/*
 * Exposes the two join-up flags of the option file under the category sJoinUp; both live in
 * Optfile.General. Each getter converts the stored bool with ConvertToSpecialBool, and each setter
 * converts back with ConvertToBool and passes the result with Modifier to
 * domModificationManagerEx.ExecuteCommand.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "sJoinUp" of the option file (eSettings); the properties are those the option file
    /// comparer shows for it. Setters run the modification commands.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsProgramJoinUpProxy : guiSettingsProxyBase
    {
        /// <summary>
        /// Only forwards the parent grid to the base class.
        /// </summary>
        public guiSettingsProgramJoinUpProxy(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        [DisplayName("sJoinUpAfterToolChange")]
        [Category("sJoinUp")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean JoinUpAfterToolChange
        {
            get { return ConvertToSpecialBool(Optfile.General.JoinUpAfterToolChange); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.JoinUpAfterToolChange, ConvertToBool(value)); }
        }

        [DisplayName("sJoinUpNoToolChange")]
        [Category("sJoinUp")]
        [PropertyOrder(20)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean JoinUpNoToolChange
        {
            get { return ConvertToSpecialBool(Optfile.General.JoinUpNoToolChange); }
            // JoinUpNoToolChange is independent of JoinUpAfterToolChange here: each setter runs
            // only its own command.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.JoinUpNoToolChange, ConvertToBool(value)); }
        }
    }
}
