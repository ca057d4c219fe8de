/*
 * Levels of XML access. Undefined is -1, so a zeroed field defaults to Automatic rather than
 * Undefined.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public enum eAccessToXml
	{
		Undefined = -1,

		[DescriptionLocalised("s71133126")]
		Automatic,

		[DescriptionLocalised("s71133312")]
		None,

		[DescriptionLocalised("sPartial")]
		Simplified,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("aAllData")]
		Full
	}
}
