/*
 * Decimal layouts. XXXDOOO is 0, so a default value shows as ###.000.
 */
using System.ComponentModel;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
	public enum eDecimalZero
	{
		[Description("###.000")]
		XXXDOOO = 0,

		[Description("###.0")]
		XXXDO,

		[Description("###.")]
		XXXD,

		[Description("###")]
		XXX
	}
}
