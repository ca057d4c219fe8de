/*
 * Lists pages of settings for COM, each tagged with a DescriptionLocalised string. Members fall
 * into two numeric blocks. Option file pages run from InfoGeneral = 0 up to ProgramSupportedCycles
 * = 18, and postprocessor pages run from PostprocessorGeneral = 101 up to BlockList = 113. None =
 * -1 lies outside both blocks and is not the zero default, which is InfoGeneral.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	using System;
	using Veltelio.Postprocessor.Dom.Fundamental;

	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("75C27363-7F26-426D-B433-947D9487CA0E")]
	public enum eSettings
	{
		/// <summary>
		/// No member uses the values 19 to 100, so the first block can grow without reaching 101.
		/// </summary>
		None							= -1,
		// Option file general info
		[DescriptionLocalised( "sGeneral" )] InfoGeneral = 0,
		[DescriptionLocalised( "sRevisionHistory" )] InfoRevisionHistory,

		// Program initialisation
		[DescriptionLocalised( "sInitialisation" )] Initialisation,
		[DescriptionLocalised( "sProtection" )] Protection,

		/// <summary>
		/// InfoGeneral, ProgramGeneral, FormatGeneral, PostprocessorGeneral and ShortCutsGeneral
		/// all carry "sGeneral", so that string alone does not identify a member.
		/// </summary>
		[DescriptionLocalised( "sGeneral" )] ProgramGeneral,
		[DescriptionLocalised( "sFeedRatesSpindleSpeed" )] ProgramFeedRates,
		[DescriptionLocalised( "sArcsAndSplines" )] ProgramArcsAndSplines,
		[DescriptionLocalised( "sCannedCycles" )] ProgramCannedCycles,
		[DescriptionLocalised( "sCoordinatesControl" )] ProgramCoordinatesControl,
		[DescriptionLocalised( "sMultiaxisConfiguration" )] ProgramMultiaxisConfiguration,
		[DescriptionLocalised( "sJoinUp" )] ProgramJoinUp,
		[DescriptionLocalised( "s71133412" )] ProgramErrorResponse,

		[DescriptionLocalised( "sMachineKinematics" )] MachineKinematics,
		
		// Program formats
		[DescriptionLocalised( "sGeneral" )] FormatGeneral,
		[DescriptionLocalised( "s71133368" )] FormatBlocks,
		[DescriptionLocalised( "s71133458" )] FormatNCComments,
		[DescriptionLocalised( "sSubstitutions" )] FormatSubstitutions,
		[DescriptionLocalised( "sStringVariables" )] FormatStringVariables,

		// Supported
		[DescriptionLocalised( "sSupported" )] ProgramSupportedCycles,

		// Postprocessor settings
		[DescriptionLocalised( "sGeneral" )] PostprocessorGeneral = 101,

		/// <summary>
		/// From 101 the values run implicitly: PostprocessorInterface is 102, ElementExplorers 103,
		/// and so on up to BlockList at 113.
		/// </summary>
		[DescriptionLocalised( "s71133436" )] PostprocessorInterface,
		[DescriptionLocalised( "sElementExplorers" )] ElementExplorers,

		[DescriptionLocalised( "sScriptEditor" )] ScriptEditor,
		[DescriptionLocalised( "sDebugView" )] DebugView,
		[DescriptionLocalised( "sFunctionTemplateJScript" )] FunctionTemplateJScript,
		[DescriptionLocalised( "sFunctionTemplateVBScript" )] FunctionTemplateVBScript,

		[DescriptionLocalised( "sShortcutKeys" )] ShortCuts,
		[DescriptionLocalised( "sGeneral" )] ShortCutsGeneral,
		[DescriptionLocalised( "s71133481" )] ShortCutsPostprocessor,
		[DescriptionLocalised( "sEditor" )] ShortCutsEditor,
		[DescriptionLocalised( "sBlockList" )] ShortCutsBlockList,

		/// <summary>
		/// BlockList carries the same "sBlockList" string as ShortCutsBlockList.
		/// </summary>
		[DescriptionLocalised( "sBlockList" )] BlockList
	}
}
