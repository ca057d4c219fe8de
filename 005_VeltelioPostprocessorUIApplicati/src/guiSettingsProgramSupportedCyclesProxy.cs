using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "sSupported" of the option file (eSettings): whether each canned cycle type is
    /// supported, one property a cycle type as the option file comparer shows them. Setters run the
    /// "supported cycle" command.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsProgramSupportedCyclesProxy : guiSettingsProxyBase
    {
        public guiSettingsProgramSupportedCyclesProxy(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        public override IEnumerable<PropertyDescriptor> GetItemProperties()
        {
            TypeConverter converter = new domEnumConverter(typeof(eProxyBoolean));
            return Enum.GetValues(typeof(eCycleType)).Cast<eCycleType>().Select(a_type => (PropertyDescriptor)new guiSettingsItemPropertyDescriptor(
                domEnumConverterBase<DescriptionAttribute>.GetString(typeof(eCycleType), a_type), "sSupported", typeof(eProxyBoolean), converter,
                () => ConvertToSpecialBool(Optfile.CannedCycles.Supported[a_type]),
                a_value => domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.SupportedCycle, a_type, ConvertToBool((eProxyBoolean)a_value))));
        }
    }
}
