/*
 * Command state. Active is 0, so it is the default value.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public enum eCommandState
	{
		Active = 0,
		Inactive = 1,
		Disallowed = 2
	}
}
