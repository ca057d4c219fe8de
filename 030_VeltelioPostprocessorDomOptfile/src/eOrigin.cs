/*
 * Lists Z reference levels for COM, each with a PlainTextDefinition text and a
 * System.ComponentModel Description rather than a localised one.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	using System;
	using System.ComponentModel;
	using Veltelio.Postprocessor.Dom.Fundamental;

	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("09DDF299-4D39-4697-9965-1A6D7221CB04")]
	public enum eOrigin
	{
		/// <summary>
		/// LastZ is 0 and the next four count up to 4, so the default value is LastZ.
		/// </summary>
		[PlainTextDefinition( "last z" ), Description( "Last Z" )] LastZ = 0,
		[PlainTextDefinition( "clear plane" ), Description( "Clear Plane" )] ClearPlane,
		[PlainTextDefinition( "hole top" ), Description( "Hole Top" )] HoleTop,
		[PlainTextDefinition( "hole bottom" ), Description( "Hole Bottom" )] HoleBottom,
		[PlainTextDefinition( "zero z" ), Description( "Zero Z" )] ZeroZ,
		/// <summary>
		/// Unavailable is listed last but set to -1, outside the 0 to 4 range of the other levels.
		/// </summary>
		[PlainTextDefinition( "unavailable" ), Description( "Unavailable" )] Unavailable = -1
	}
}
