using System.IO;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// Base of the items of a CLDATA file list: CLDATA files and folders.
	/// </summary>
	public abstract class domCldataFileObject : domNamed<domCldataFileList>, IFileInfo
	{
		/// <summary>
		/// Position of the item among its siblings.
		/// </summary>
		protected int m_iIndex;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a_sId">Id in the owning list</param>
		/// <param name="a_sName">Name shown to the user</param>
		/// <param name="a_iIndex">Position among the siblings</param>
		protected domCldataFileObject(string a_sId, string a_sName, int a_iIndex)
			: base(a_sId, a_sName)
		{
			m_iIndex = a_iIndex;
		}

		#region Properties
		/// <summary>
		/// Position of the item among its siblings.
		/// </summary>
		public int Index
		{
			get { return m_iIndex; }
			set { m_iIndex = value; }
		}

		/// <summary>
		/// The file of the item; null for a folder.
		/// </summary>
		public abstract FileInfo File { get; set; }

		/// <summary>
		/// Kind of the item.
		/// </summary>
		public abstract eFileType FileType { get; }
		#endregion
	}
}
