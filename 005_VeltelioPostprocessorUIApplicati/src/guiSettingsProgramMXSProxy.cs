/*
 * Exposes multiaxis and retract-and-reconfigure settings together as grid properties under the
 * single category sMultiaxisConfiguration. Orders 10 to 90 and 180 to 230 read Optfile.Multiaxis,
 * while orders 100 to 170 read Optfile.RetractReconfigure, so one page spans two sections. Getters
 * read fields directly; setters pass Modifier, a command id and the value to
 * domModificationManagerEx.ExecuteCommand. Bools go through ConvertToSpecialBool and
 * ConvertToBool, and enums are shown through domEnumConverter.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "sMultiaxisConfiguration" of the option file (eSettings); the properties are those the option file
    /// comparer shows for it. Setters run the modification commands.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsProgramMXSProxy : guiSettingsProxyBase
    {
        /// <summary>
        /// Only forwards the parent grid to the base class.
        /// </summary>
        public guiSettingsProgramMXSProxy(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        /// <summary>
        /// PropertyOrder steps by ten from 10 to 230 in declaration order; a property added between
        /// two others needs a value inside that gap to keep the sequence.
        /// </summary>
        [DisplayName("sLinearisation")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(domEnumConverter))]
        public eLinearisation Linearisation
        {
            get { return Optfile.Multiaxis.Linearisation; }
            // Linearisation is an enum sent unchanged to MultiaxisLinearisation; the arcs page has
            // its own separate internal-linearisation flag.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.MultiaxisLinearisation, value); }
        }

        [DisplayName("sLineariseJoinUpMoves")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(20)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean LineariseJoinUpMoves
        {
            get { return ConvertToSpecialBool(Optfile.Multiaxis.LineariseJoinUpMoves); }
            // The stored bool is shown as eProxyBoolean and turned back with ConvertToBool before
            // LineariseJoinUpMoves runs; the two conversions must stay matched.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.LineariseJoinUpMoves, ConvertToBool(value)); }
        }

        [DisplayName("sMaximumMachinesAngleChange")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(30)]
        public double MaximumMachinesAngleChange
        {
            get { return Optfile.Multiaxis.MaximumMachinesAngleChange; }
            // A double passed straight to its command; this setter does not check sign or range.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.MaximumMachinesAngleChange, value); }
        }

        [DisplayName("sLineariseFirstMove")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(40)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean LineariseFirstMove
        {
            get { return ConvertToSpecialBool(Optfile.Multiaxis.LineariseFirstMove); }
            // LineariseFirstMove follows the same bool round trip; nothing here ties it to
            // LineariseJoinUpMoves.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.LineariseFirstMove, ConvertToBool(value)); }
        }

        [DisplayName("sRotationResponseBehaviour")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(50)]
        [TypeConverter(typeof(domEnumConverter))]
        public eRotationResponseBehaviour RotationResponseBehaviour
        {
            get { return Optfile.Multiaxis.RotationResponseBehaviour; }
            // Enum values such as RotationResponseBehaviour and ResetAxes reach their commands
            // unchanged, with no mapping in this class.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.RotationResponseBehaviour, value); }
        }

        [DisplayName("sUseConstantSurfaceSpeed")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(60)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean UseConstantSurfaceSpeed
        {
            get { return ConvertToSpecialBool(Optfile.Multiaxis.UseConstantSurfaceSpeed); }
            // UseConstantSurfaceSpeed, AdjustmentMoveForAxialReset and UseRotaryAxesForPositioning
            // each map one stored bool to one Multiaxis command through the eProxyBoolean
            // conversion pair.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.MultiaxisUseConstantSurfaceSpeed, ConvertToBool(value)); }
        }

        [DisplayName("sAdjustmentMoveForAxialReset")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(70)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean AdjustmentMoveForAxialReset
        {
            get { return ConvertToSpecialBool(Optfile.Multiaxis.AdjustmentMoveForAxialReset); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.MultiaxisAdjustmentMoveForAxialReset, ConvertToBool(value)); }
        }

        [DisplayName("sResetAxes")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(80)]
        [TypeConverter(typeof(domEnumConverter))]
        public eResetAxes ResetAxes
        {
            get { return Optfile.Multiaxis.ResetAxes; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.MultiaxisResetAxes, value); }
        }

        [DisplayName("sUseRotaryAxesForPositioning")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(90)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean UseRotaryAxesForPositioning
        {
            get { return ConvertToSpecialBool(Optfile.Multiaxis.UseRotaryAxesForPositioning); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.MultiaxisUseRotaryAxesForPositioning, ConvertToBool(value)); }
        }

        [DisplayName("sAngularLimitAction")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(100)]
        [TypeConverter(typeof(domEnumConverter))]
        public eAngularLimitAction AngularLimitAction
        {
            // From here to PlungeDistance the values come from Optfile.RetractReconfigure, and
            // every command id starts with Retract except LineariseRetractReconfigureMoves.
            get { return Optfile.RetractReconfigure.AngularLimitAction; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.RetractAngularLimitAction, value); }
        }

        [DisplayName("sMinRotation")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(110)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean MinRotation
        {
            get { return ConvertToSpecialBool(Optfile.RetractReconfigure.MinRotation); }
            // MinRotation is a bool in RetractReconfigure shown as eProxyBoolean, like the
            // Multiaxis flags above.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.RetractMinRotation, ConvertToBool(value)); }
        }

        [DisplayName("sRotationsLimit")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(120)]
        public int RotationsLimit
        {
            // RotationsLimit is the only int on this page; the setter passes it on without a range
            // check.
            get { return Optfile.RetractReconfigure.RotationsLimit; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.RetractRotationsLimit, value); }
        }

        [DisplayName("sReconfigurationMode")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(130)]
        [TypeConverter(typeof(domEnumConverter))]
        public eReconfigureMode ReconfigureMode
        {
            get { return Optfile.RetractReconfigure.ReconfigureMode; }
            // ReconfigureMode is the property name, but the DisplayName key is
            // sReconfigurationMode, so searching for one name will not find the other.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.RetractReconfigureMode, value); }
        }

        [DisplayName("sWithdrawalDistance")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(140)]
        public double WithdrawalDistance
        {
            get { return Optfile.RetractReconfigure.WithdrawalDistance; }
            // WithdrawalDistance and WithdrawalDistanceAutomatic are set by separate commands;
            // this class does not disable one when the other changes.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.RetractWithdrawalDistance, value); }
        }

        [DisplayName("sWithdrawalDistanceAutomatic")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(150)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean WithdrawalDistanceAutomatic
        {
            get { return ConvertToSpecialBool(Optfile.RetractReconfigure.WithdrawalDistanceAutomatic); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.RetractWithdrawalDistanceAutomatic, ConvertToBool(value)); }
        }

        [DisplayName("sLineariseRetractReconfigureMoves")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(160)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean LineariseRetractReconfigureMoves
        {
            get { return ConvertToSpecialBool(Optfile.RetractReconfigure.LineariseRetractReconfigureMoves); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.LineariseRetractReconfigureMoves, ConvertToBool(value)); }
        }

        [DisplayName("sPlungeDistance")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(170)]
        public double PlungeDistance
        {
            get { return Optfile.RetractReconfigure.PlungeDistance; }
            // This is the last RetractReconfigure value; the properties after it read
            // Optfile.Multiaxis again.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.RetractPlungeDistance, value); }
        }

        [DisplayName("sCalculationMethod")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(180)]
        [TypeConverter(typeof(domEnumConverter))]
        public eWorkplaneDefinition CalculationMethod
        {
            // The property is CalculationMethod while the field is WorkplaneDefinition and the
            // command MultiaxisWorkplaneDefinition.
            get { return Optfile.Multiaxis.WorkplaneDefinition; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.MultiaxisWorkplaneDefinition, value); }
        }

        [DisplayName("sWorkplaneSource")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(190)]
        [TypeConverter(typeof(domEnumConverter))]
        public eWorkplaneSource WorkplaneSource
        {
            get { return Optfile.Multiaxis.WorkplaneSource; }
            // WorkplaneSource is read and set independently of CalculationMethod above; this class
            // applies no ordering between the two commands.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.MultiaxisWorkplaneSource, value); }
        }

        [DisplayName("sWorkplaneEulerAnglesBasedOnItv")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(200)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean WorkplaneEulerAnglesBasedOnItv
        {
            get { return ConvertToSpecialBool(Optfile.Multiaxis.WorkplaneEulerAnglesBasedOnItv); }
            // The command here is WorkplaneEulerAnglesBasedOnItv, without the Multiaxis prefix
            // that the neighbouring workplane commands carry.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.WorkplaneEulerAnglesBasedOnItv, ConvertToBool(value)); }
        }

        [DisplayName("sIgnoreToolpathWorkplaneShift")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(210)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean IgnoreToolpathWorkplaneShift
        {
            get { return ConvertToSpecialBool(Optfile.Multiaxis.IgnoreToolpathWorkplaneShift); }
            // Same bool round trip for IgnoreToolpathWorkplaneShift.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.MultiaxisIgnoreToolpathWorkplaneShift, ConvertToBool(value)); }
        }

        [DisplayName("sEulerConvention")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(220)]
        [TypeConverter(typeof(domEnumConverter))]
        public eEulerConventions EulerConvention
        {
            get { return Optfile.Multiaxis.EulerConvention; }
            // EulerConvention and EulerAngleStyle are separate enums with separate commands;
            // EulerAngleStyle uses the same eAngleStyles type as the arcs page's ArcAngleStyle but
            // a different field and command.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.MultiaxisEulerConvention, value); }
        }

        [DisplayName("sEulerAngleStyle")]
        [Category("sMultiaxisConfiguration")]
        [PropertyOrder(230)]
        [TypeConverter(typeof(domEnumConverter))]
        public eAngleStyles EulerAngleStyle
        {
            get { return Optfile.Multiaxis.EulerAngleStyle; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.MultiaxisEulerAngleStyle, value); }
        }
    }
}
