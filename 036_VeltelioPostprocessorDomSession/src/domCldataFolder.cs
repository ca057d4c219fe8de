using System.IO;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// A folder of CLDATA files inside a session. Its id is its name, so a list finds the folder
	/// by name.
	/// </summary>
	public class domCldataFolder : domCldataFileObject, ICldataFileListHolder
	{
		#region membership
		private domCldataFileList m_cldataFiles = new domCldataFileList();
		private domOutputFileView m_outputFiles;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a_sName">Name of the folder</param>
		/// <param name="a_iIndex">Position among the siblings</param>
		public domCldataFolder(string a_sName, int a_iIndex)
			: base(a_sName, a_sName, a_iIndex)
		{
			m_cldataFiles.Parent = this;
			m_outputFiles = new domOutputFileView(m_cldataFiles);
		}

		#region Properties
		/// <summary>
		/// Name of the folder; renaming moves the id along.
		/// </summary>
		new public string Name
		{
			get { return base.Name; }
			set
			{
				string sName = PrepareId(value);
				CheckName(sName);
				Id = sName;
				base.Name = sName;
			}
		}

		/// <summary>
		/// A folder has no file.
		/// </summary>
		public override FileInfo File
		{
			get { return null; }
			set { }
		}

		public override eFileType FileType
		{
			get { return eFileType.CLDataFolder; }
		}

		public domCldataFileList CldataFiles
		{
			get { return m_cldataFiles; }
		}

		public IDictionary<string, domOutputFileBase> OutputFiles
		{
			get { return m_outputFiles; }
		}
		#endregion
	}
}
