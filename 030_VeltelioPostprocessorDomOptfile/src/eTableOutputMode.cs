/*
 * Sets the scope of table output for COM: WholeProgram is 0 and the default, and ActiveToolpath is
 * 1.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("5622B739-9C87-4702-8557-6A7E3666D9B2")]
	public enum eTableOutputMode
	{
		[DescriptionLocalised("sWholeProgram")]
		WholeProgram = 0,
		[DescriptionLocalised("sActiveToolpath")]
		ActiveToolpath
	}
}
