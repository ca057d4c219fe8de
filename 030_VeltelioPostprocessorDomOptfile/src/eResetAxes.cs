/*
 * Lists when axes are reset, for COM with texts. Never is 0 and the default, BeforePure3Axis is 1
 * and BeforeAnyToolpath is 2.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("9B9F5745-CE1B-4E56-BC6B-14063626E894")]
	public enum eResetAxes
	{
		[PlainTextDefinition("never"), DescriptionLocalised("sNever")]
		Never = 0,
		[PlainTextDefinition("before 3 axis"), DescriptionLocalised("sBeforePure3Axis")]
		BeforePure3Axis,
		[PlainTextDefinition("before any toolpath"), DescriptionLocalised("sBeforeAnyToolpath")]
		BeforeAnyToolpath
	}
}
