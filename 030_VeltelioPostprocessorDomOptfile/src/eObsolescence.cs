/*
 * Lists kinds of obsolescence and exposes them to COM under a fixed GUID.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("2EA88D81-935A-4690-9E34-1728243115A4")]
	public enum eObsolescence
	{
		/// <summary>
		/// Removed is set to 0 and the rest count up to 3, so default(eObsolescence) is Removed.
		/// </summary>
		Removed = 0,
		ReplacedByGeneric,
		ReplacedByUser,
		BehaviourChanged
	}
}
