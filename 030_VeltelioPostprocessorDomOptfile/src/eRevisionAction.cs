/*
 * Lists revision history actions for COM with explicit values from 0 to 4.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("C47F6408-E49A-49F8-ADE3-E43C04EFF03D")]
	public enum eRevisionAction
	{
		/// <summary>
		/// Unknown is 0, so an unset value reads as Unknown.
		/// </summary>
		[DescriptionLocalised("")]
		Unknown = 0,
		[DescriptionLocalised("")]
		Created = 1,
		[DescriptionLocalised("")]
		Upgraded = 2,
		[DescriptionLocalised("")]
		Downgraded = 3,
		[DescriptionLocalised("")]
		Changed = 4
	}
}
