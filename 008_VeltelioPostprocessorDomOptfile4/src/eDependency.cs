/*
 * Dependency modes. AsInFormat is -1, so a zeroed field starts as IndependentIfOutput rather than
 * AsInFormat. After that, IndependentIfUpdated is 1 and Dependent is 2.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public enum eDependency
	{
		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sAsInFormat")]
		AsInFormat = -1,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sIndependentIfOutput")]
		IndependentIfOutput = 0,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sIndependentIfUpdated")]
		IndependentIfUpdated,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sDependent")]
		Dependent
	}
}
