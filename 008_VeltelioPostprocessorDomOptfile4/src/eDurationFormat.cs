/*
 * Duration display formats numbered 0 to 3, each with Description text; Numeric is the default.
 */
using System.ComponentModel;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public enum eDurationFormat
	{
		[Description("Numeric")]
		Numeric = 0,

		[Description("hours/min/sec")]
		HoursMinSec = 1,

		[Description("min/sec")]
		MinSec = 2,

		[Description("sec")]
		Sec = 3
	}
}
