/*
 * Lists parameter types for COM, numbered 0 to 4 from Generic to User.
 */
using System;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("C1B9974B-6FF9-4eed-869F-A09300E429A0")]
	public enum eParameterType { Generic, Coordinate, Axis, Drilling, User }
}
