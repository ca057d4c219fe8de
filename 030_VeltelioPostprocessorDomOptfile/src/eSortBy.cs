/*
 * Lists sort order choices for COM with texts.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("E335068F-DB38-4F41-BB00-13C0EF10F17B")]
	public enum eSortBy
	{
		/// <summary>
		/// None is -1, so default(eSortBy) is Ascending, not None.
		/// </summary>
		[PlainTextDefinition( "none" ), DescriptionLocalised( "sNone" )] None = -1,
		[PlainTextDefinition( "ascending" ), DescriptionLocalised( "sAscending" )] Ascending = 0,
		[PlainTextDefinition( "descending" ), DescriptionLocalised( "sDescending" )] Descending = 1
	}
}
