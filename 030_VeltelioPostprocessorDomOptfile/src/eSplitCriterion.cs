/*
 * Lists criteria for splitting output, for COM, each with a DescriptionLocalised string and a
 * text. Values run implicitly from None = 0 to Manual = 5.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	using System;
	using Veltelio.Postprocessor.Dom.Fundamental;

	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("78A0E76C-4B0D-4589-95E6-E403E27A78AC")]
	public enum eSplitCriterion
	{
		/// <summary>
		/// None is 0, so an unset criterion reads as None.
		/// </summary>
		[DescriptionLocalised( "s71133312" ), PlainTextDefinition("none")]
		None = 0,

		[DescriptionLocalised( "sNumberOfBlocks" ), PlainTextDefinition("block number value")]
		BlockNumberValue,

		[DescriptionLocalised( "sNCFileLength" ), PlainTextDefinition("nc file length")]
		NCFileLength,

		[DescriptionLocalised( "sToolLifeDuration" ), PlainTextDefinition("tool life duration")]
		ToolLifeDuration,

		[DescriptionLocalised( "sToolpath" ), PlainTextDefinition("toolpath")]
		Toolpath,

		[DescriptionLocalised( "sManual" ), PlainTextDefinition("manual")]
		Manual
	}
}
