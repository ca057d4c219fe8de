/*
 * Says whether a parameter can be initialised, for COM; Yes is 0 and the default.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("3FB78439-75DF-43e9-B076-39BC8365DDAB")]
	public enum eParameterInitialisable
	{
		Yes,
		InScriptOnly,
		No
	}
}
