/*
 * Exposes the feed-rate and spindle-speed settings as grid properties under the category
 * sFeedRatesSpindleSpeed. Every value lives in Optfile.General rather than in a section of its
 * own, so this page shares that section with the general and join-up pages. Getters read the field
 * directly; setters hand Modifier, a command id and the value to
 * domModificationManagerEx.ExecuteCommand.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "sFeedRatesSpindleSpeed" of the option file (eSettings); the properties are those the option file
    /// comparer shows for it. Setters run the modification commands.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsProgramFeedRatesProxy : guiSettingsProxyBase
    {
        /// <summary>
        /// Only forwards the parent grid to the base class.
        /// </summary>
        public guiSettingsProgramFeedRatesProxy(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        /// <summary>
        /// PropertyOrder values run from 10 to 90 in steps of ten, matching declaration order; a
        /// new property placed between two others needs a value inside the gap.
        /// </summary>
        [DisplayName("sMinFeedRate")]
        [Category("sFeedRatesSpindleSpeed")]
        [PropertyOrder(10)]
        public double MinFeedRate
        {
            get { return Optfile.General.FeedrateMin; }
            // The setter does not write FeedrateMin itself; the value the getter shows afterwards
            // is whatever the FeedrateMin command stores.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FeedrateMin, value); }
        }

        [DisplayName("sMaxRapidFeedRate")]
        [Category("sFeedRatesSpindleSpeed")]
        [PropertyOrder(20)]
        public double MaxRapidFeedRate
        {
            get { return Optfile.General.FeedrateMaxRapid; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FeedrateMaxRapid, value); }
        }

        [DisplayName("sMaxCuttingFeedRate")]
        [Category("sFeedRatesSpindleSpeed")]
        [PropertyOrder(30)]
        public double MaxCuttingFeedRate
        {
            get { return Optfile.General.FeedrateMaxCutting; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FeedrateMaxCutting, value); }
        }

        [DisplayName("sSpindleSpeedMax")]
        [Category("sFeedRatesSpindleSpeed")]
        [PropertyOrder(40)]
        public double SpindleSpeedMax
        {
            // SpindleSpeedMax sits on this page but is still read from Optfile.General and set
            // through its own SpindleSpeedMax command.
            get { return Optfile.General.SpindleSpeedMax; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.SpindleSpeedMax, value); }
        }

        [DisplayName("sMinBlockCycleTime")]
        [Category("sFeedRatesSpindleSpeed")]
        [PropertyOrder(50)]
        public double MinBlockCycleTime
        {
            get { return Optfile.General.FeedrateMinBlockCycleTime; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FeedrateMinBlockCycleTime, value); }
        }

        [DisplayName("sMaxInverseTime")]
        [Category("sFeedRatesSpindleSpeed")]
        [PropertyOrder(60)]
        public double MaxInverseTime
        {
            get { return Optfile.General.FeedrateMaxInverseTime; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FeedrateMaxInverseTime, value); }
        }

        [DisplayName("sUseAdvInverseTime")]
        [Category("sFeedRatesSpindleSpeed")]
        [PropertyOrder(70)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean UseAdvInverseTime
        {
            // Stored as bool and shown as eProxyBoolean; the setter converts back with
            // ConvertToBool before running FeedrateUseAdvancedInverseTime, whose name differs from
            // the property's.
            get { return ConvertToSpecialBool(Optfile.General.FeedrateUseAdvInverseTime); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FeedrateUseAdvancedInverseTime, ConvertToBool(value)); }
        }

        [DisplayName("sUseFeedModeFromCLDATA")]
        [Category("sFeedRatesSpindleSpeed")]
        [PropertyOrder(80)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean UseFeedModeFromCLDATA
        {
            // Same bool round trip as UseAdvInverseTime, for the UseFeedModeFromCLDATA flag.
            get { return ConvertToSpecialBool(Optfile.General.UseFeedModeFromCLDATA); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.UseFeedModeFromCLDATA, ConvertToBool(value)); }
        }

        [DisplayName("sRestrictiveCoefficient")]
        [Category("sFeedRatesSpindleSpeed")]
        [PropertyOrder(90)]
        public double RestrictiveCoeff
        {
            // The property is RestrictiveCoeff while the field is FeedrateRestrictiveCoeff and the
            // command FeedrateRestrictiveCoefficient; a rename must keep these three links intact.
            get { return Optfile.General.FeedrateRestrictiveCoeff; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.FeedrateRestrictiveCoefficient, value); }
        }
    }
}
