/*
 * Names the headings of a report on option file settings: the section tree of Settings, Commands
 * and Parameters with their subsections, plus column and state labels such as CommandsActive,
 * ParameterUnits and GroupStates. Most members carry a DescriptionLocalisedAttribute key. Nine
 * command groups carry a fixed DescriptionAttribute text instead, and None carries neither. Values
 * follow declaration order from 0.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    public enum eReportSettings
    {
        /// <summary>
        /// Settings is 0, so default(eReportSettings) and an unassigned field of this type mean
        /// Settings, not None.
        /// </summary>
        [DescriptionLocalisedAttribute("sOptionFileSettings")]
        Settings,
        [DescriptionLocalisedAttribute("sInformation")]
        SettingsInfo,
        [DescriptionLocalisedAttribute("sGeneral")]
        SettingsInfoGeneral,
        [DescriptionLocalisedAttribute("sRevisionHistory")]
        SettingsInfoRevisions,
        [DescriptionLocalisedAttribute("sEnvironment")]
        SettingsEnvironment,
        [DescriptionLocalisedAttribute("sConfiguration")]
        SettingsEnvironmentConfiguration,
        [DescriptionLocalisedAttribute("sInitialisation")]
        SettingsEnvironmentInitialisation,
        [DescriptionLocalisedAttribute("sProgramGeneration")]
        SettingsProgram,
        /// <summary>
        /// SettingsInfoGeneral, SettingsProgramGeneral and SettingsFormatGeneral share the key
        /// sGeneral. A description alone therefore does not tell these members apart.
        /// </summary>
        [DescriptionLocalisedAttribute("sGeneral")]
        SettingsProgramGeneral,
        [DescriptionLocalisedAttribute("sFeedRates")]
        SettingsProgramFeedrates,
        [DescriptionLocalisedAttribute("sArcsAndSplines")]
        SettingsProgramArcsAndSplines,
        [DescriptionLocalisedAttribute("sDrilling")]
        SettingsProgramDrilling,
        [DescriptionLocalisedAttribute("sCoordinatesControl")]
        SettingsProgramACC,
        [DescriptionLocalisedAttribute("sJoinUp")]
        SettingsProgramJoinUp,
        [DescriptionLocalisedAttribute("sMultiaxisConfiguration")]
        SettingsProgramMultiaxis,
        /// <summary>
        /// generalProgramErrorResponse has the value 15 and is declared among the SettingsProgram
        /// subsections, so its position, not its prefix, places it in that group.
        /// </summary>
        [DescriptionLocalisedAttribute("sErrorResponse")]
        generalProgramErrorResponse,
        [DescriptionLocalisedAttribute("sMachineKinematics")]
        SettingsKinematics,
        [DescriptionLocalisedAttribute("sFormat")]
        SettingsFormat,
        [DescriptionLocalisedAttribute("sGeneral")]
        SettingsFormatGeneral,
        [DescriptionLocalisedAttribute("sBlocks")]
        SettingsFormatBlocks,
        [DescriptionLocalisedAttribute("sNCComments")]
        SettingsFormatNcComments,
        [DescriptionLocalisedAttribute("sSubstitutions")]
        SettingsFormatSubstitutions,
        [DescriptionLocalisedAttribute("sCommands")]
        Commands,
        [DescriptionLocalisedAttribute("sPreview")]
        CommandsPreview,
        [DescriptionLocalisedAttribute("sAdvanced")]
        CommandsAdvanced,
        [DescriptionLocalisedAttribute("sState")]
        CommandsState,
        [DescriptionLocalisedAttribute("sActive")]
        CommandsActive,
        [DescriptionLocalisedAttribute("sInactive")]
        CommandsInactive,
        [DescriptionLocalisedAttribute("sDisallowed")]
        CommandsDisallowed,
        /// <summary>
        /// From CommandsControllerSwitches to CommandsSplitting the label is a literal
        /// System.ComponentModel DescriptionAttribute string, not a key.
        /// </summary>
        [DescriptionAttribute("Controller Switches")]
        CommandsControllerSwitches,
        [DescriptionAttribute("Move")]
        CommandsMove,
        [DescriptionAttribute("Tool")]
        CommandsTool,
        [DescriptionAttribute("Drilling")]
        CommandsDrilling,
        [DescriptionAttribute("Probing")]
        CommandsProbing,
        [DescriptionAttribute("Arc")]
        CommandsArc,
        [DescriptionAttribute("Spline")]
        CommandsSpline,
        [DescriptionAttribute("Misc")]
        CommandsMisc,
        [DescriptionAttribute("Splitting")]
        CommandsSplitting,
        [DescriptionLocalisedAttribute("sUserCommands")]
        CommandsUser,
        [DescriptionLocalisedAttribute("sParameters")]
        Parameters,
        [DescriptionLocalisedAttribute("sParametersStandard")]
        ParametersStandard,
        [DescriptionLocalisedAttribute("sParametersUser")]
        ParametersUser,
        [DescriptionLocalisedAttribute("sParametersUDP")]
        ParametersUDP,
        [DescriptionLocalisedAttribute("sParametersMP")]
        ParametersMP,
        [DescriptionLocalisedAttribute("sType")]
        ParameterType,
        [DescriptionLocalisedAttribute("sUnits")]
        ParameterUnits,
        [DescriptionLocalisedAttribute("sPrefix")]
        ParameterPrefix,
        [DescriptionLocalisedAttribute("sPostfix")]
        ParameterPostfix,
        [DescriptionLocalisedAttribute("sValue")]
        GroupStates,
        /// <summary>
        /// None comes last with the value 49 and carries no description attribute. Unlike in
        /// eCheckSettings, it is not the default value.
        /// </summary>
        None
    }
}
