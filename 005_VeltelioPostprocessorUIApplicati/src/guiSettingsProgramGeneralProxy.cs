/*
 * Exposes the general page of the option file as grid properties under the category sGeneral. Most
 * values come from Optfile.General, but NCTolerance and CldataTolerance read Optfile.Multiaxis.
 * Getters read the field directly; setters run domModificationManagerEx.ExecuteCommand with
 * Modifier, a command id and the value. Bool settings pass through ConvertToSpecialBool and
 * ConvertToBool, and CldataTolerance is additionally negated in both directions.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "sGeneral" of the option file (eSettings); the properties are those the option file
    /// comparer shows for it. Setters run the modification commands.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsProgramGeneralProxy : guiSettingsProxyBase
    {
        /// <summary>
        /// Only forwards the parent grid to the base class.
        /// </summary>
        public guiSettingsProgramGeneralProxy(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        /// <summary>
        /// PropertyOrder runs from 10 to 180 in steps of ten in declaration order; a new property
        /// between two others needs a value inside the gap so the existing sequence of orders is
        /// unchanged.
        /// </summary>
        [DisplayName("sAccessToXml")]
        [Category("sGeneral")]
        [PropertyOrder(10)]
        [TypeConverter(typeof(domEnumConverter))]
        public eAccessToXml AccessToXml
        {
            get { return Optfile.General.AccessToXml; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.AccessToXml, value); }
        }

        [DisplayName("sNCTolerance")]
        [Category("sGeneral")]
        [PropertyOrder(20)]
        public double NCTolerance
        {
            // Although shown on the general page, this tolerance is Optfile.Multiaxis.Tolerance
            // and is changed through the MultiaxisTolerance command.
            get { return Optfile.Multiaxis.Tolerance; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.MultiaxisTolerance, value); }
        }

        [DisplayName("sCldataTolerance")]
        [Category("sGeneral")]
        [PropertyOrder(30)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean CldataTolerance
        {
            // The grid shows the inverse of UseSpecificTolerance, and the setter negates again
            // before the MultiaxisUseTolerance command. Example: with UseSpecificTolerance false
            // the getter converts true; picking the proxy value whose ConvertToBool is false sends
            // !false, that is true, to the command. Dropping either negation alone would store the
            // opposite of what the grid shows.
            get { return ConvertToSpecialBool(!Optfile.Multiaxis.UseSpecificTolerance); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.MultiaxisUseTolerance, !ConvertToBool(value)); }
        }

        [DisplayName("sAllowRepeatedToolChange")]
        [Category("sGeneral")]
        [PropertyOrder(40)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean AllowRepeatedToolChange
        {
            get { return ConvertToSpecialBool(Optfile.General.AllowRepeatedToolChange); }
            // Bool round trip: stored as bool, shown as eProxyBoolean, converted back by
            // ConvertToBool before the command runs.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.AllowRepeatedToolChange, ConvertToBool(value)); }
        }

        [DisplayName("sOptfileUnitsLinear")]
        [Category("sGeneral")]
        [PropertyOrder(50)]
        [TypeConverter(typeof(domEnumConverter))]
        public eOptfileUnitsLinear OptfileUnitsLinear
        {
            // Two pairs of units follow. OptfileUnitsLinear and OptfileUnitsAngular map to the
            // General.OptfileUnits fields and UnitsOptfile commands, while OutputLinear and
            // OutputAngular map to General.UnitsLinear and UnitsAngular and their matching
            // commands; mixing the pairs up would change the wrong setting.
            get { return Optfile.General.OptfileUnitsLinear; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.UnitsOptfileLinear, value); }
        }

        [DisplayName("sOptfileUnitsAngular")]
        [Category("sGeneral")]
        [PropertyOrder(60)]
        [TypeConverter(typeof(domEnumConverter))]
        public eOptfileUnitsAngular OptfileUnitsAngular
        {
            get { return Optfile.General.OptfileUnitsAngular; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.UnitsOptfileAngular, value); }
        }

        [DisplayName("sOutputLinear")]
        [Category("sGeneral")]
        [PropertyOrder(70)]
        [TypeConverter(typeof(domEnumConverter))]
        public eUnitsLinear OutputLinear
        {
            get { return Optfile.General.UnitsLinear; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.UnitsLinear, value); }
        }

        [DisplayName("sOutputAngular")]
        [Category("sGeneral")]
        [PropertyOrder(80)]
        [TypeConverter(typeof(domEnumConverter))]
        public eUnitsAngular OutputAngular
        {
            get { return Optfile.General.UnitsAngular; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.UnitsAngular, value); }
        }

        [DisplayName("sOutputFileExtension")]
        [Category("sGeneral")]
        [PropertyOrder(90)]
        public string OutputFileExtension
        {
            get { return Optfile.General.OutputFileExtension; }
            // The string goes to the OutputExtension command unchanged; this setter does no
            // trimming or checking of its own.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.OutputExtension, value); }
        }

        [DisplayName("sOutputNameTemplate")]
        [Category("sGeneral")]
        [PropertyOrder(100)]
        public string OutputNameTemplate
        {
            get { return Optfile.General.OutputNameTemplate; }
            // OutputNameTemplate is passed as given; this class does not parse the template.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.OutputNameTemplate, value); }
        }

        [DisplayName("sSplitCriterion")]
        [Category("sGeneral")]
        [PropertyOrder(110)]
        [TypeConverter(typeof(domEnumConverter))]
        public eSplitCriterion SplitCriterion
        {
            // SplitCriterion, SplitMode and SplitCriterionThreshold are three separate fields with
            // three separate commands; setting one does not set the others here.
            get { return Optfile.General.SplitCriterion; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.SplitCriterion, value); }
        }

        [DisplayName("sSplitMode")]
        [Category("sGeneral")]
        [PropertyOrder(120)]
        [TypeConverter(typeof(domEnumConverter))]
        public eSplitMode SplitMode
        {
            get { return Optfile.General.SplitMode; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.SplitMode, value); }
        }

        [DisplayName("sSplitCriterionThreshold")]
        [Category("sGeneral")]
        [PropertyOrder(130)]
        public double SplitCriterionThreshold
        {
            get { return Optfile.General.SplitCriterionThreshold; }
            // The threshold is a double passed straight to the SplitCriterionThreshold command
            // with no range check in this setter.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.SplitCriterionThreshold, value); }
        }

        [DisplayName("sProbingSupport")]
        [Category("sGeneral")]
        [PropertyOrder(140)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean ProbingSupport
        {
            get { return ConvertToSpecialBool(Optfile.General.ProbingSupport); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ProbingSupport, ConvertToBool(value)); }
        }

        [DisplayName("sTurningSupport")]
        [Category("sGeneral")]
        [PropertyOrder(150)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean TurningSupport
        {
            get { return ConvertToSpecialBool(Optfile.General.TurningSupport); }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TurningSupport, ConvertToBool(value)); }
        }

        [DisplayName("sUseModelLocation")]
        [Category("sGeneral")]
        [PropertyOrder(160)]
        [TypeConverter(typeof(domEnumConverter))]
        public eProxyBoolean UseModelLocation
        {
            get { return ConvertToSpecialBool(Optfile.General.UseModelLocation); }
            // Same bool round trip as ProbingSupport and TurningSupport above.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.UseModelLocation, ConvertToBool(value)); }
        }

        [DisplayName("sErrorFileHeader")]
        [Category("sGeneral")]
        [PropertyOrder(170)]
        public string ErrorFileHeader
        {
            get { return Optfile.General.ErrorFileHeader; }
            // ErrorFileHeader and EOFString are plain strings with no TypeConverter attribute, so
            // they are edited as typed text.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.ErrorFileHeader, value); }
        }

        [DisplayName("sEOFString")]
        [Category("sGeneral")]
        [PropertyOrder(180)]
        public string EOFString
        {
            get { return Optfile.General.EOFString; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.EOFString, value); }
        }
    }
}
