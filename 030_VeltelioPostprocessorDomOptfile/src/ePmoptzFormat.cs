/*
 * Lists option file format ids, with Unknown at -1.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	public enum ePmoptzFormat
	{
		/// <summary>
		/// No member has the value 0, so default(ePmoptzFormat) is an unnamed value, not Unknown.
		/// </summary>
		Unknown = -1,
		Pmoptz1 = 1,
		Pmoptz2 = 2,
		Pmoptz2Encrypted = 3,
		/// <summary>
		/// Written as products, Pmoptz3 evaluates to 620 and Pmoptz3Encrypted to 717.
		/// </summary>
		Pmoptz3 = 100 * 6 + 20,
		Pmoptz3Encrypted = 100 * 7 + 17
	}
}
