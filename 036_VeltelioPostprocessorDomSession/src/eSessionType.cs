namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// What a session save writes.
	/// </summary>
	public enum eSessionType
	{
		/// <summary>
		/// Only the session file; it refers to the option file and CLDATA files where they are.
		/// </summary>
		eSessionOnly,
		/// <summary>
		/// A folder holding the session file and copies of the option file and CLDATA files.
		/// </summary>
		eSessionAndFiles
	}
}
