/*
 * Lists reconfigure modes for COM.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("A253CFE0-923B-44fd-8C8F-3AB5169B7E7F")]
	public enum eReconfigureMode
	{
		/// <summary>
		/// Simple starts at 1 and Manual is 2, so the zero default has no name.
		/// </summary>
		Simple = 1,
		Manual
	}
}
