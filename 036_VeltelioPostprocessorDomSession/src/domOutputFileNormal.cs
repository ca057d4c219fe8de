/*
 * The non-debug output made from a CLDATA file; it differs from the debug companion only by
 * IsDebug and FileType.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// An NC program made from a CLDATA file.
	/// </summary>
	public class domOutputFileNormal : domOutputFileBase
	{
		public domOutputFileNormal(string a_sPath, domOptfile a_optionFile, bool a_bHasErrors)
			: base(a_sPath, a_optionFile, a_bHasErrors)
		{
		}

		/// <summary>
		/// The session writes this value as the output's "debug" attribute when it saves.
		/// </summary>
		public override bool IsDebug
		{
			get { return false; }
		}

		public override eFileType FileType
		{
			get { return eFileType.Output; }
		}
	}
}
