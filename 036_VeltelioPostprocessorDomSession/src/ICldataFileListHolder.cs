using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// An owner of a CLDATA file list: the session or a CLDATA folder.
	/// </summary>
	public interface ICldataFileListHolder
	{
		/// <summary>
		/// The CLDATA files and folders directly under the holder.
		/// </summary>
		domCldataFileList CldataFiles { get; }

		/// <summary>
		/// The outputs of all CLDATA files under the holder, keyed by full path; removing and
		/// clearing act on the lists of the owning CLDATA files.
		/// </summary>
		IDictionary<string, domOutputFileBase> OutputFiles { get; }
	}
}
