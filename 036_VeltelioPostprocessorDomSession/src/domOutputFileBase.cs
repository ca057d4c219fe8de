using System.IO;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// An output file made from a CLDATA file. Its id is the full path.
	/// </summary>
	public abstract class domOutputFileBase : domIdentified<domOutputFileList>, IFileInfo
	{
		#region membership
		private FileInfo m_file;
		private domOptfile m_optionFile;
		private bool m_bHasErrors;
		private bool m_bReProcessOnSourceModification;
		private int m_iSplitPart;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a_sPath">Path of the output file</param>
		/// <param name="a_optionFile">Option file the output was made with</param>
		/// <param name="a_bHasErrors">The processing that made the output reported errors</param>
		protected domOutputFileBase(string a_sPath, domOptfile a_optionFile, bool a_bHasErrors)
			: base(new FileInfo(a_sPath).FullName)
		{
			m_file = new FileInfo(a_sPath);
			m_optionFile = a_optionFile;
			m_bHasErrors = a_bHasErrors;
		}

		#region Properties
		/// <summary>
		/// File name of the output.
		/// </summary>
		public string Name
		{
			get { return m_file.Name; }
		}

		/// <summary>
		/// The output file; setting it moves the id along.
		/// </summary>
		public FileInfo File
		{
			get { return m_file; }
			set
			{
				m_file = value;
				Id = value.FullName;
			}
		}

		public abstract bool IsDebug { get; }

		public abstract eFileType FileType { get; }

		public domOptfile OptionFile
		{
			get { return m_optionFile; }
		}

		public bool HasErrors
		{
			get { return m_bHasErrors; }
		}

		public bool ReProcessOnSourceModification
		{
			get { return m_bReProcessOnSourceModification; }
			set { m_bReProcessOnSourceModification = value; }
		}

		public int SplitPart
		{
			get { return m_iSplitPart; }
			set { m_iSplitPart = value; }
		}

		/// <summary>
		/// True when the CLDATA file or the option file was written after the output (a missing
		/// output counts as oldest).
		/// </summary>
		public bool NeedReprocess
		{
			get
			{
				System.DateTime output = System.IO.File.GetLastWriteTimeUtc(Id);
				domCldataFile source = (null == Parent) ? null : Parent.Parent;
				if (null != source && System.IO.File.GetLastWriteTimeUtc(source.Id) > output)
				{
					return true;
				}
				return null != m_optionFile && null != m_optionFile.File
					&& System.IO.File.GetLastWriteTimeUtc(m_optionFile.File.FullName) > output;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Copies the output to the same path with ".bak" appended, over an older copy.
		/// </summary>
		public void Backup()
		{
			if (System.IO.File.Exists(Id))
			{
				System.IO.File.Copy(Id, Id + ".bak", true);
			}
		}
		#endregion
	}
}
