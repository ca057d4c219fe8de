/*
 * Names the sections of an option file and tags each with a PlainTextDefinition text. Settings
 * heads a block of subsections numbered implicitly from 0 to 15. The top-level sections after it
 * carry explicit values from 16 to 22.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public enum eOptfileSections
	{
		// Settings
		[PlainTextDefinition( "Settings" )] Settings = 0,
		/// <summary>
		/// Counting up from Settings = 0 gives SettingsInfoGeneral 1 through
		/// SettingsFormatSubstitutions 15, so a member added to this block would take 16 and clash
		/// with Formats.
		/// </summary>
		[PlainTextDefinition( "Info" )] SettingsInfoGeneral,
		[PlainTextDefinition( "General" )] SettingsProgramGeneral,
		[PlainTextDefinition( "FeedRates" )] SettingsProgramFeedrates,
		[PlainTextDefinition( "ArcsAndSplines" )] SettingsProgramArcsSplines,
		[PlainTextDefinition( "Drilling" )] SettingsProgramDrilling,
		[PlainTextDefinition( "Cycle" )] SettingsProgramCycle,
		[PlainTextDefinition( "CoordinatesControl" )] SettingsProgramACC,
		[PlainTextDefinition( "MultiAxis" )] SettingsProgramMultiaxis,
		[PlainTextDefinition( "JoinUp" )] SettingsProgramJoinUp,
		[PlainTextDefinition( "ErrorResponse" )] SettingsProgramErrorResponse,
		[PlainTextDefinition( "Kinematics" )] SettingsKinematics,
		/// <summary>
		/// SettingsFormatGeneral has the same text "Formats" as the top-level Formats member, so
		/// the text alone does not tell them apart.
		/// </summary>
		[PlainTextDefinition( "Formats" )] SettingsFormatGeneral,
		[PlainTextDefinition( "Blocks" )] SettingsFormatBlocks,
		[PlainTextDefinition( "NCComments" )] SettingsFormatNCComments,
		[PlainTextDefinition( "CharacterSubstitutions" )] SettingsFormatSubstitutions,

		// Formats
		[PlainTextDefinition( "Formats" )] Formats = 16,

		// Parameters
		[PlainTextDefinition( "Parameters" )] Parameters = 17,

		// Structures
		[PlainTextDefinition( "Structures" )] Structures = 18,

		// Tables
		[PlainTextDefinition( "Tables" )] Tables = 19,

		// Texts
		[PlainTextDefinition( "Texts" )] Texts = 20,

		// Script
		[PlainTextDefinition( "Script" )] Script = 21,

		// Commands
		[PlainTextDefinition( "Commands" )] Commands = 22
	}
}
