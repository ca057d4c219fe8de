using System.IO;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// A CLDATA file of a session with the outputs made from it. Its id is the full path and its
	/// name the file name.
	/// </summary>
	public class domCldataFile : domCldataFileObject
	{
		#region membership
		private FileInfo m_file;
		private domOutputFileList m_outputFiles = new domOutputFileList();
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a_sPath">Path of the CLDATA file</param>
		/// <param name="a_iIndex">Position among the siblings</param>
		public domCldataFile(string a_sPath, int a_iIndex)
			: base(new FileInfo(a_sPath).FullName, Path.GetFileName(a_sPath), a_iIndex)
		{
			m_file = new FileInfo(a_sPath);
			m_outputFiles.Parent = this;
		}

		#region Properties
		/// <summary>
		/// The CLDATA file; setting it moves the id and the name along.
		/// </summary>
		public override FileInfo File
		{
			get { return m_file; }
			set
			{
				m_file = value;
				Id = value.FullName;
				if (Name != value.Name)
				{
					Name = value.Name;
				}
			}
		}

		public override eFileType FileType
		{
			get { return eFileType.CLData; }
		}

		/// <summary>
		/// Outputs made from this file, keyed by full path.
		/// </summary>
		public domOutputFileList OutputFiles
		{
			get { return m_outputFiles; }
		}

		/// <summary>
		/// The session the file belongs to, found through the folders above it; null when the
		/// file is in no session.
		/// </summary>
		public domSession ParentSession
		{
			get
			{
				object parent = (null == Parent) ? null : Parent.Parent;
				while (parent is domCldataFolder)
				{
					domCldataFileList list = (parent as domCldataFolder).Parent;
					parent = (null == list) ? null : list.Parent;
				}
				return parent as domSession;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// File names hold dots and other characters the general name checker refuses; only the
		/// unchanged name is refused, as for every named object.
		/// </summary>
		public override void CheckName(string a_sName)
		{
			if (a_sName.Equals(m_Name))
				throw new domExceptionNull();
		}

		public bool ContainsOutputFile(string a_sId)
		{
			return m_outputFiles.ContainsKey(a_sId);
		}

		/// <summary>
		/// Adds an output, replacing one with the same id.
		/// </summary>
		public void AddOutputFile(domOutputFileBase a_output)
		{
			RemoveOutputFile(a_output.Id);
			m_outputFiles.Add(a_output);
		}

		public void RemoveOutputFile(string a_sId)
		{
			if (m_outputFiles.ContainsKey(a_sId))
			{
				m_outputFiles.Remove(a_sId);
			}
		}
		#endregion
	}
}
