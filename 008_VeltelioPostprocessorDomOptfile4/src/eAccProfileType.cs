/*
 * Profile types numbered 0 to 3, with Axis3 as the default.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public enum eAccProfileType
	{
		Axis3 = 0,
		MultiAxisNoRtcp,
		MultiAxisRtcp,
		MultiAxisRtcp3plus2
	}
}
