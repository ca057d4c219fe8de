using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// Outputs of one CLDATA file, keyed by full path.
	/// </summary>
	public class domOutputFileList : domMapList<domOutputFileBase>
	{
		/// <summary>
		/// The CLDATA file the outputs were made from.
		/// </summary>
		public domCldataFile Parent { get; set; }
	}
}
