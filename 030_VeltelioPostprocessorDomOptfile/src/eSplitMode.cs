/*
 * Lists split modes for COM with texts.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("077FCF55-0EB8-41fe-9A4F-D9C71A1C35BC")]
	public enum eSplitMode
	{
		/// <summary>
		/// SplitNCProgram starts at 1 and Segmentation is 2, so the zero default has no name.
		/// </summary>
		[PlainTextDefinition( "split nc program" ), DescriptionLocalised( "sSplitNCProgram" )] SplitNCProgram = 1,
		[PlainTextDefinition( "segmentation" ), DescriptionLocalised( "sSegmentation" )] Segmentation
	}
}
