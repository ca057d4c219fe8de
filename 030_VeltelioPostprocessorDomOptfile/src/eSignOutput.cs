/*
 * Lists when a sign is written out, for COM, with texts and DescriptionLocalised strings.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("9858FC5C-1560-41f5-AF43-C58FBE548B43")]
	public enum eSignOutput
	{
		/// <summary>
		/// IfNegative is 0 and is therefore the default.
		/// </summary>
		[PlainTextDefinition( "if negative" ), DescriptionLocalised( "s71133151" )] IfNegative = 0,
		[PlainTextDefinition( "always" ), DescriptionLocalised( "sAlways" )] Always = 1,
		[PlainTextDefinition( "never" ), DescriptionLocalised( "sNever" )] Never = 2
	}
}
