/*
 * Command categories. BeforeMain (-1) and AfterMain (-2) sit below zero and carry no localised
 * description, as does Special. The localised members run from ControllerSwitches at 0 through
 * User at 8.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public enum eCommandCategory
	{
		AfterMain = -2,
		BeforeMain = -1,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sControllerSwitches")]
		ControllerSwitches,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sMove")]
		Move,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sTool")]
		Tool,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sDrilling")]
		Drilling,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sProbing")]
		Probing,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sArc")]
		Arc,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sSpline")]
		Spline,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sMisc")]
		Misc,

		[Veltelio.Postprocessor.Dom.Fundamental.DescriptionLocalisedAttribute("sUserCommands")]
		User,

		/// <summary>
		/// Setting 111 leaves a gap after User (8), so values 9 to 110 stay unused and new members
		/// added after User do not collide with Special.
		/// </summary>
		Special = 111
	}
}
