/*
 * Lists parameter categories for COM, each but the last tagged with a DescriptionLocalised string.
 * They are numbered implicitly from Program = 0 to Special = 18.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("F235C2C8-CEC9-4eb3-8848-1966E98BB718")]
	public enum eParameterCategory
	{
		/// <summary>
		/// Because the numbering is implicit, inserting a member shifts the value of every member
		/// after it.
		/// </summary>
		[DescriptionLocalised("sProgram")]
		Program = 0,
		[DescriptionLocalised("sToolpath")]
		Toolpath,
		[DescriptionLocalised("sControllerSwitches")]
		ControllerSwitches,
		[DescriptionLocalised("sMove")]
		Move,
		[DescriptionLocalised("sTool")]
		Tool,
		[DescriptionLocalised("sWorkplane")]
		Workplane,
		[DescriptionLocalised("sWorkplaneinWorldCS")]
		WorkplaneInWorldCS,
		[DescriptionLocalised("sCannedCycles")]
		CannedCycles,
		[DescriptionLocalised("sProbing")]
		Probing,
		[DescriptionLocalised("sArc")]
		Arc,
		[DescriptionLocalised("sSpline")]
		Spline,
		[DescriptionLocalised("sWorkpiece")]
		Workpiece,
		[DescriptionLocalised("sRetractAndReconfigure")]
		RetractAndReconfigure,
		[DescriptionLocalised("sOptionFileSettings")]
		OptionFileSettings,
		[DescriptionLocalised("sOptionFileInfo")]
		OptionFileInfo,
		[DescriptionLocalised("sTraceability")]
		Traceability,
		[DescriptionLocalised("sTurning")]
		Turning,
		/// <summary>
		/// User carries the string "sUserParameters" rather than one built from its own name.
		/// </summary>
		[DescriptionLocalised("sUserParameters")]
		User,
		/// <summary>
		/// Special is the only member without a DescriptionLocalised attribute.
		/// </summary>
		Special
	}
}
