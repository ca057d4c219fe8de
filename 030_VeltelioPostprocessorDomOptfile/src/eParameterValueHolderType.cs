/*
 * Lists kinds of parameter value holder for COM, each with a text and a DescriptionLocalised
 * string.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("F2F582EE-45BD-43be-8AE7-888DB2BEC1EB")]
	public enum eParameterValueHolderType
	{
		[PlainTextDefinition("null"), DescriptionLocalised("sComboItemNone")]
		Null = 0,
		[PlainTextDefinition("explicit"), DescriptionLocalised("sExplicit")]
		Explicit,
		[PlainTextDefinition("parameter"), DescriptionLocalised("sParameter")]
		Parameter,
		/// <summary>
		/// Function is set to 5, which leaves 3 and 4 without members; Expression follows it as 6.
		/// </summary>
		[PlainTextDefinition("function"), DescriptionLocalised("sFunction")]
		Function = 5,
		[PlainTextDefinition("expression"), DescriptionLocalised("sExpression")]
		Expression
	}
}
