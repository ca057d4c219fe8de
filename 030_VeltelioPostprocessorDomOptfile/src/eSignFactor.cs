/*
 * Lists sign factor choices for COM with texts.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("67AB9E3A-9546-418e-90D3-F3314CA6FF22")]
	public enum eSignFactor
	{
		/// <summary>
		/// Unavailable is 0, so an unset value reads as Unavailable rather than Positive.
		/// </summary>
		[PlainTextDefinition( "unavailable" )] Unavailable = 0,
		[PlainTextDefinition( "positive" )] Positive = 1,
		[PlainTextDefinition( "negative" )] Negative = 2
	}
}
