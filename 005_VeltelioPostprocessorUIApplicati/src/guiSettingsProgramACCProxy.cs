/*
 * Shows the option file's ACC section in a property grid, ordered in PropertyOrder steps of ten.
 * Getters read Optfile.ACC. Setters send each change to domModificationManagerEx.ExecuteCommand
 * with the base's Modifier and the matching Acc command, converting yes/no values with
 * ConvertToBool.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "sCoordinatesControl" of the option file (eSettings); the properties are those the option file
    /// comparer shows for it. Setters run the modification commands.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsProgramACCProxy : guiSettingsProxyBase
    {
        /// <summary>
        /// Passes the owning grid to guiSettingsProxyBase, which supplies Optfile and Modifier.
        /// </summary>
        public guiSettingsProgramACCProxy(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        [DisplayName("sEnabled")]
        [Category("sCoordinatesControl")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean Enabled
        {
            get { return ConvertToSpecialBool(Optfile.ACC.Enabled); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.AccEnable, ConvertToBool(value)); }
        }

        /// <summary>
        /// The grid edits the profile's type, not the profile itself. The getter reads the type of
        /// the active profile, and the setter looks that type up in domAcc.Profiles and passes the
        /// profile object it finds to the command.
        /// </summary>
        [DisplayName("sActiveProfile")]
        [Category("sCoordinatesControl")]
        [PropertyOrder(20)]
        [TypeConverter(typeof(domEnumConverter))]
        public eAccProfileType ActiveProfile
        {
            get { return Optfile.ACC.ActiveProfile.Type; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.AccActiveProfile, domAcc.Profiles[value]); }
        }

        /// <summary>
        /// The attach point enum goes to its command unchanged.
        /// </summary>
        [DisplayName("sMachineAttachPoint")]
        [Category("sCoordinatesControl")]
        [PropertyOrder(30)]
        [TypeConverter(typeof(domEnumConverter))]
        public eMachineAttachPoint MachineAttachPoint
        {
            get { return Optfile.ACC.MachineAttachPoint; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.AccMachineAttachPoint, value); }
        }

        /// <summary>
        /// This switch and the next follow the Enabled pattern, each with its own command.
        /// </summary>
        [DisplayName("sMapo3AxisToolTip")]
        [Category("sCoordinatesControl")]
        [PropertyOrder(40)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean Mapo3AxisToolTip
        {
            get { return ConvertToSpecialBool(Optfile.ACC.Mapo3AxisToolTip); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.AccMapo3AxisToolTip, ConvertToBool(value)); }
        }

        [DisplayName("sSmartAxisModeDetection")]
        [Category("sCoordinatesControl")]
        [PropertyOrder(50)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean SmartAxisModeDetection
        {
            get { return ConvertToSpecialBool(Optfile.ACC.SmartAxisModeDetection); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.AccSmartAxisModeDetection, ConvertToBool(value)); }
        }
    }
}
