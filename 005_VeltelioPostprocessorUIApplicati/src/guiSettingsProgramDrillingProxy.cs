/*
 * Exposes the canned-cycle section of the option file as three grid properties under the category
 * sCannedCycles. Getters read Optfile.CannedCycles directly, while setters pass Modifier, a
 * command id and the value to domModificationManagerEx.ExecuteCommand rather than writing the
 * section.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "sCannedCycles" of the option file (eSettings); the properties are those the option file
    /// comparer shows for it. Setters run the modification commands.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsProgramDrillingProxy : guiSettingsProxyBase
    {
        /// <summary>
        /// Forwards the parent grid to the base class and does nothing else.
        /// </summary>
        public guiSettingsProgramDrillingProxy(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        [DisplayName("sMultiAxisDrilling")]
        [Category("sCannedCycles")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean MultiaxisDrilling
        {
            // The bool MultiaxisDrilling is shown as eProxyBoolean and converted back with
            // ConvertToBool before the DrillingMultiaxisEnable command runs.
            get { return ConvertToSpecialBool(Optfile.CannedCycles.MultiaxisDrilling); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.DrillingMultiaxisEnable, ConvertToBool(value)); }
        }

        [DisplayName("sVerticalDrilling")]
        [Category("sCannedCycles")]
        [PropertyOrder(20)]
        [TypeConverter(typeof(domEnumConverter))]
        public eAxisMode VerticalDrilling
        {
            // VerticalDrilling and SetupPosition are enums passed to their commands unchanged;
            // domEnumConverter is the converter the grid uses for their values.
            get { return Optfile.CannedCycles.VerticalDrilling; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.DrillingVerticalMode, value); }
        }

        [DisplayName("sSetupPosition")]
        [Category("sCannedCycles")]
        [PropertyOrder(30)]
        [TypeConverter(typeof(domEnumConverter))]
        public eDrillingSetupPosition SetupPosition
        {
            get { return Optfile.CannedCycles.SetupPosition; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.DrillingSetupPosition, value); }
        }
    }
}
