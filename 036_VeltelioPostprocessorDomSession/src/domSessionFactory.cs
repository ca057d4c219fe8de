using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// Creates sessions and their CLDATA files, folders and outputs.
	/// </summary>
	public class domSessionFactory : domFactory<domSessionFactory>
	{
		public domSessionFactory()
		{
		}

		/// <summary>
		/// A session with a new option file as its main one.
		/// </summary>
		public domSession CreateSession(string a_sName)
		{
			return new domSession(a_sName, domFactory<domOptfileFactory>.Instance.CreateOptfile());
		}

		public domCldataFile CreateCldataFile(string a_sPath, int a_iIndex)
		{
			return new domCldataFile(a_sPath, a_iIndex);
		}

		public domCldataFolder CreateCldataFolder(string a_sName, int a_iIndex)
		{
			return new domCldataFolder(a_sName, a_iIndex);
		}

		public domOutputFileBase CreateOutputFileNormal(string a_sPath, domOptfile a_optionFile, bool a_bHasErrors)
		{
			return new domOutputFileNormal(a_sPath, a_optionFile, a_bHasErrors);
		}

		public domOutputFileBase CreateOutputFileDebug(string a_sPath, domOptfile a_optionFile, bool a_bHasErrors)
		{
			return new domOutputFileDebug(a_sPath, a_optionFile, a_bHasErrors);
		}
	}
}
