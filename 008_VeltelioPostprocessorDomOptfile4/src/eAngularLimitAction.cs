/*
 * Actions at an angular limit. StopProgram is 0 and the default, then Reconfigure is 1 and
 * RetractReconfigure is 2.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public enum eAngularLimitAction
	{
		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("s71133186")]//Stop
		StopProgram = 0,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("s71133181")]//Reconfigure
		Reconfigure,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("s71133182")]//Retract and Reconfigure
		RetractReconfigure
	}
}
