/*
 * Lists ids of option file properties for COM, numbered implicitly from UnitsLinear = 0 to
 * ParametricFeedRate = 22.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("8AA85858-5D8F-49ed-AE64-1689E2DA21E6")]
	public enum ePropertyId
	{
		/// <summary>
		/// Because the numbering is implicit, inserting a member before ParametricFeedRate
		/// renumbers every member after it; appending keeps the existing numbers.
		/// </summary>
		UnitsLinear = 0,
		Author,
		Controller,
		ControllerModel,
		MachineTool,
		MachineToolModel,
		Notes,
		QuadrantSplit,
		FeedrateMaxCutting,
		SpindleSpeedMax,
		FeedrateMin,
		OutputFileExtension,
		MtdType,
		RotaryAxisCount,
		RotaryAxesNames,
		RotaryAxisOrtNames,
		JoinUpBeforeToolChange,
		JoinUpAfterToolChange,
		JoinUpNoToolChange,
		ResetAxes,
		TurningSupport,
		LastModifiedIn,
		ParametricFeedRate
	}
}
