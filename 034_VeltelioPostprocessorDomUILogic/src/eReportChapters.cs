/*
 * Names the chapters of a report as a plain enum with no attributes, numbered in declaration order
 * from 0 for main to 41 for auxSupportedDrillingCycles. The prefixes general,
 * specificationCommands and Parameters group related chapters. Inserting a member shifts the value
 * of each one after it.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    public enum eReportChapters
    {
        main,
        general,
        generalInfo,
        generalInfoGeneral,
        generalInfoRevision,
        generalEnvironment,
        generalEnvironmentConfiguration,
        generalEnvironmentInitialisation,
        generalProgram,
        generalProgramGeneral,
        generalProgramFeedrates,
        generalProgramArcsAndSplines,
        generalProgramDrilling,
        generalProgramACC,
        generalProgramJoinUp,
        generalProgramMultiaxis,
        generalProgramErrorResponse,
        generalKinematics,
        generalFormat,
        generalFormatGeneral,
        generalFormatBlocks,
        generalFormatNcComments,
        generalFormatSubstitutions,
        specificationCommandsControllerSwitches,
        specificationCommandsMove,
        specificationCommandsTool,
        specificationCommandsDrilling,
        specificationCommandsProbing,
        specificationCommandsArc,
        specificationCommandsSpline,
        specificationCommandsMisc,
        specificationCommandsSplitting,
        specificationCommandsUser,
        specificationCommandsProgramStart,
        specificationCommandsToolpathStart,
        specificationCommandsToolpathEnd,
        specificationCommandsProgramEnd,
        /// <summary>
        /// ParametersStandard is 37 here, while the member of the same name in eReportSettings is
        /// 40. The two enums therefore match by name only, not by numeric value.
        /// </summary>
        ParametersStandard,
        ParametersUser,
        ParametersUDP,
        ParametersMP,
        auxSupportedDrillingCycles
    }  
}
