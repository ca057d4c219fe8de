/*
 * Lists output-to-tape choices for COM with explicit values from -1 to 3, each with a text and a
 * DescriptionLocalised string.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("CD851293-06A0-4ead-9445-5CE054638865")]
	public enum eOutputToTape
	{
		/// <summary>
		/// AsInFormat is -1, so the zero default is Never, not AsInFormat.
		/// </summary>
		[PlainTextDefinition( "as in format" ), DescriptionLocalised( "sAsInFormat" )] AsInFormat = -1,
		[PlainTextDefinition( "never" ), DescriptionLocalised( "sNever" )] Never = 0,
		[PlainTextDefinition( "always" ), DescriptionLocalised( "sAlways" )] Always = 1,
		[PlainTextDefinition( "if updated" ), DescriptionLocalised( "s71133152" )] IfUpdated = 2,
		[PlainTextDefinition( "always prefix" ), DescriptionLocalised( "s71133122" )] PrefixAlways = 3
	}
}
