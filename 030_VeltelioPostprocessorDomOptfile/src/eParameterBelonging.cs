/*
 * Lists what a parameter can belong to, for COM; values count up from Unknown = 0 to Tool = 12, so
 * Unknown is the default.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("66ED69B3-688A-41d6-9357-F7C00FF3361A")]
	public enum eParameterBelonging
	{
		Unknown,
		Program,
		ToolPath,
		Move,
		Arc,
		Spline,
		DrillingCycle,
		ProbingCycle,
		TurningCycle,
		Stock,
		WorkplaneProgram,
		WorkplaneToolpath,
		Tool
	}
}
