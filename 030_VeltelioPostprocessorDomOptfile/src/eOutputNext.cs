/*
 * Gives a three-way choice of ignore, force or suppress for COM clients, each tagged with a text.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("B1F9543D-B64C-40cb-BFE3-B3180497A22B")]
	public enum eOutputNext
	{
		/// <summary>
		/// Ignore is 0 and so is the default value of the type.
		/// </summary>
		[PlainTextDefinition( "ignored" ), DescriptionLocalised( "sIgnore" )] Ignore = 0,
		[PlainTextDefinition( "forced" ),  DescriptionLocalised( "sForce" )] Force,
		[PlainTextDefinition( "suppressed" ), DescriptionLocalised( "sSuppress" )] Suppress
	}
}
