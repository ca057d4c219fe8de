using System;
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
	/// <summary>
	/// Define the different file type that can be handled by the system
	/// </summary>
	[ComVisible(true)]
	[Guid("377EF9D5-4325-499c-8D7A-0927C0A25E23")]
	public enum eFileType
	{
		/// <summary>
		/// No member sets a value, so Session is 0 and each later member counts up by one.
		/// </summary>
		[DescriptionLocalised("sSessionFile")]
		Session,
		[DescriptionLocalised("sOptionFile")]
		Optfile,
		[DescriptionLocalised("sCLDataFile")]
		CLData,
		[DescriptionLocalised("sOutputFile")]
		Output,
		/// <summary>
		/// This uses the same description key as Output, so both types show the same text.
		/// </summary>
		[DescriptionLocalised("sOutputFile")]
		OutputDebug,
		[DescriptionLocalised("sCLDataFolder")]
		CLDataFolder
	}
}
