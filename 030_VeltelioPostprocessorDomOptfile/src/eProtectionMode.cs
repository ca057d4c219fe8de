/*
 * Lists protection modes for COM: None is 0 and the default, Password is 1 and Licence is 2.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("33944750-7347-4004-9251-8AA808D8E552")]
	public enum eProtectionMode
	{
		None,
		Password,
		Licence
	}
}
