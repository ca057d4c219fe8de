/*
 * Lists responses to a runtime event for COM, each with a display Description and a
 * PlainTextDefinition text.
 */
using System.ComponentModel;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("C1E2B479-9B2D-4668-BE98-5615354814F5")]
	public enum eRuntimeEventValue
	{
		[Description("Ignore"), PlainTextDefinition("ignore")]
		Ignore,
		/// <summary>
		/// The member name, the description and the text all differ here ("Warning", "Warn and
		/// Continue", "warning and continue"), so none can be built from another.
		/// </summary>
		[Description("Warn and Continue"), PlainTextDefinition("warning and continue")]
		Warning,
		[Description("Stop with Error"), PlainTextDefinition("stop with error")]
		Error,
		[Description("Message"), PlainTextDefinition("message")]
		Message
	}
}
