/*
 * Lists angular unit choices for COM, each with a PlainTextDefinition text and a
 * DescriptionLocalised string.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("25ED247F-46BB-4b21-A756-A0E3EEEF7E57")]
	public enum eOptfileUnitsAngular
	{
		/// <summary>
		/// Values are implicit: Degrees 0, Radians 1 and AsOutput 2, so Degrees is the default
		/// value.
		/// </summary>
		[PlainTextDefinition( "degrees" ), DescriptionLocalised( "sDegrees" )] Degrees,
		[PlainTextDefinition( "radians" ), DescriptionLocalised( "sRadians" )] Radians,
		[PlainTextDefinition( "as output" ), DescriptionLocalised( "sAsOutputAngular" )] AsOutput
	}
}
