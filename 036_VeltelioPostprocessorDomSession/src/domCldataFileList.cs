using System.Linq;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// CLDATA files and folders of a session or of a folder, keyed by id.
	/// </summary>
	public class domCldataFileList : domMapList<domCldataFileObject>
	{
		#region Properties
		/// <summary>
		/// The owner: the session or a CLDATA folder.
		/// </summary>
		public object Parent { get; set; }

		/// <summary>
		/// Name given to a new folder when none is entered.
		/// </summary>
		public string DefaultName
		{
			get { return "Folder"; }
		}

		/// <summary>
		/// The CLDATA files of this list and of all folders below it, in index order; folders
		/// themselves are left out.
		/// </summary>
		public IEnumerable<domCldataFile> Files
		{
			get
			{
				foreach (domCldataFileObject item in Values.OrderBy(o => o.Index))
				{
					domCldataFolder folder = item as domCldataFolder;
					if (null != folder)
					{
						foreach (domCldataFile file in folder.CldataFiles.Files)
						{
							yield return file;
						}
					}
					else
					{
						yield return item as domCldataFile;
					}
				}
			}
		}
		#endregion

		#region Methods
		public bool ContainsName(string a_sName)
		{
			return Values.Any(o => o.Name == a_sName);
		}

		/// <summary>
		/// The CLDATA file with the given full path in this list or a folder below it; null when
		/// there is none.
		/// </summary>
		public domCldataFile FindFile(string a_sPath)
		{
			return Files.FirstOrDefault(o => o.Id == a_sPath);
		}
		#endregion
	}
}
