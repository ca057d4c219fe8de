/*
 * Gives an internal or external parameter source for COM; Internal is 0 and the default.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("B06AC782-DBE7-457b-A0C5-B36604714B96")]
	public enum eParameterSourceType
	{
		Internal,
		External
	}
}
