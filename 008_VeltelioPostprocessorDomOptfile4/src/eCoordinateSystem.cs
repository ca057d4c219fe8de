/*
 * Coordinate system choice. Active is 0 and the default; Program is 1.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public enum eCoordinateSystem
	{
		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sActiveWorkplane")]
		Active = 0,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sProgram")]
		Program = 1
	}
}
