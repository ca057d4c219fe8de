/*
 * Says whether a rotation response applies for all axes or for each axis, with texts; ForAllAxes
 * is 0 and the default.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("BB2933D6-2D9C-4C8D-963F-D37C1519743E")]
	public enum eRotationResponseBehaviour
	{
		[PlainTextDefinition( "for all axes" )] ForAllAxes = 0,
		[PlainTextDefinition( "for each axis" )] ForEachAxis
	}
}
