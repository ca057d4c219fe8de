using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// The debug companion of an NC program (its path plus ".dppdbg").
	/// </summary>
	public class domOutputFileDebug : domOutputFileBase
	{
		public domOutputFileDebug(string a_sPath, domOptfile a_optionFile, bool a_bHasErrors)
			: base(a_sPath, a_optionFile, a_bHasErrors)
		{
		}

		public override bool IsDebug
		{
			get { return true; }
		}

		public override eFileType FileType
		{
			get { return eFileType.OutputDebug; }
		}
	}
}
