/*
 * Lists linear unit choices for COM with texts; the "as output" text is the same as in
 * eOptfileUnitsAngular.AsOutput.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("CF57BB6D-AEA7-4516-85DA-6E21174FAEFB")]
	public enum eOptfileUnitsLinear
	{
		/// <summary>
		/// Metric is 0, so default(eOptfileUnitsLinear) is Metric.
		/// </summary>
		[PlainTextDefinition( "metric" ), DescriptionLocalised( "s71133166" )] Metric,
		[PlainTextDefinition( "imperial" ), DescriptionLocalised( "s71133153" )] Imperial,
		[PlainTextDefinition( "as output" ), DescriptionLocalised( "s71169001" )] AsOutput
	}
}
