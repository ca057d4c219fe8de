using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// A post-processing session: the option file, the CLDATA files (in folders) with their
	/// outputs, and where and how outputs are written. Saved as a *.pmp XML file, read back by
	/// domSessionReaderUniversal.
	/// </summary>
	public class domSession : ICldataFileListHolder, IFileList, IFileInfo, IChild
	{
		#region membership
		private string m_sName;
		private FileInfo m_file;
		private eSessionType m_type = eSessionType.eSessionOnly;
		private domOptfile m_optfileMain;
		private domOptfile m_optfile;
		private domCldataFileList m_cldataFiles = new domCldataFileList();
		private domOutputFileView m_outputFiles;
		private object m_parent;
		private domNotificationManager m_notificationManager;

		private string m_sOutputExtension = string.Empty;
		private string m_sOutputFolder = string.Empty;
		private string m_sOutputNameTemplate = string.Empty;
		private bool m_bUseOptfileOutputNameTemplate = true;
		private bool m_bUseCldataFolder = true;
		private bool m_bUseOptfileExtension = true;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a_sName">Name of the session</param>
		/// <param name="a_optfile">Main option file</param>
		public domSession(string a_sName, domOptfile a_optfile)
		{
			m_sName = a_sName;
			m_cldataFiles.Parent = this;
			m_outputFiles = new domOutputFileView(m_cldataFiles);
			Optfile = a_optfile;
		}

		#region Properties
		public string Name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		/// <summary>
		/// The session file; null until the session is saved or loaded.
		/// </summary>
		public FileInfo File
		{
			get { return m_file; }
			set { m_file = value; }
		}

		public eFileType FileType
		{
			get { return eFileType.Session; }
		}

		public eSessionType Type
		{
			get { return m_type; }
			set { m_type = value; }
		}

		/// <summary>
		/// The active option file: the main one or one of its satellites. Setting it replaces the
		/// main option file and makes it the active one; its dirty flag is left as it is.
		/// </summary>
		public domOptfile Optfile
		{
			get { return m_optfile; }
			set
			{
				m_optfileMain = value;
				m_optfileMain.Parent = this;
				ActivateOptfile(value);
			}
		}

		public domOptfile OptfileMain
		{
			get { return m_optfileMain; }
		}

		public domCldataFileList CldataFiles
		{
			get { return m_cldataFiles; }
		}

		public IDictionary<string, domOutputFileBase> OutputFiles
		{
			get { return m_outputFiles; }
		}

		/// <summary>
		/// The application that holds the session.
		/// </summary>
		public object Parent
		{
			get { return m_parent; }
			set { m_parent = value; }
		}

		/// <summary>
		/// The notifier of the application; the active option file reports to it.
		/// </summary>
		public domNotificationManager NotificationManager
		{
			get { return m_notificationManager; }
			set
			{
				m_notificationManager = value;
				m_optfile.Activate(value);
			}
		}

		/// <summary>
		/// The session file, the option files, the CLDATA files and their outputs.
		/// </summary>
		public IEnumerable<IFileInfo> Files
		{
			get
			{
				if (null != m_file)
				{
					yield return this;
				}
				foreach (IFileInfo info in m_optfileMain.Files)
				{
					yield return info;
				}
				foreach (domCldataFile file in m_cldataFiles.Files)
				{
					yield return file;
					foreach (domOutputFileBase output in file.OutputFiles.Values)
					{
						yield return output;
					}
				}
			}
		}

		public string OutputExtension
		{
			get { return m_sOutputExtension; }
			set { m_sOutputExtension = value; }
		}

		public string OutputFolder
		{
			get { return m_sOutputFolder; }
			set { m_sOutputFolder = value; }
		}

		public string OutputNameTemplate
		{
			get { return m_sOutputNameTemplate; }
			set { m_sOutputNameTemplate = value; }
		}

		public bool UseOptfileOutputNameTemplate
		{
			get { return m_bUseOptfileOutputNameTemplate; }
			set { m_bUseOptfileOutputNameTemplate = value; }
		}

		public bool UseCldataFolder
		{
			get { return m_bUseCldataFolder; }
			set { m_bUseCldataFolder = value; }
		}

		public bool UseOptfileExtension
		{
			get { return m_bUseOptfileExtension; }
			set { m_bUseOptfileExtension = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Makes the main option file or one of its satellites the active one.
		/// </summary>
		public void ActivateOptfile(domOptfile a_optfile)
		{
			m_optfile = a_optfile;
			m_optfile.Activate(m_notificationManager);
		}

		/// <summary>
		/// Replaces the main option file by a new reading of it; a satellite that was active is
		/// made active again when the new file has one with the same id.
		/// </summary>
		public void ReloadOptfile(domOptfile a_optfile)
		{
			string sSatellite = (m_optfile != m_optfileMain) ? m_optfile.Id : null;
			Optfile = a_optfile;
			if (null != sSatellite && a_optfile.OptfileSatellites.ContainsKey(sSatellite))
			{
				ActivateOptfile(a_optfile.OptfileSatellites[sSatellite]);
			}
		}

		/// <summary>
		/// Saves to the session file; a session-and-files session is saved into its folder again.
		/// </summary>
		public void Save()
		{
			Save(eSessionType.eSessionAndFiles == m_type ? m_file.DirectoryName : m_file.FullName);
		}

		/// <summary>
		/// Saves the session. For a session-only save the path is the session file. For a
		/// session-and-files save the path is an existing folder: the option file and CLDATA files
		/// are copied into it and the session is written to &lt;folder&gt;/&lt;folder name&gt;.pmp,
		/// referring to the copies.
		/// </summary>
		public void Save(string a_sPath)
		{
			string sFolder = null;
			string sFile = a_sPath;
			if (eSessionType.eSessionAndFiles == m_type)
			{
				DirectoryInfo folder = new DirectoryInfo(a_sPath);
				sFolder = folder.FullName;
				sFile = Path.Combine(sFolder, folder.Name + ".pmp");
			}

			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("session");
			root.SetAttribute("name", m_sName);
			root.SetAttribute("type", m_type.ToString());
			root.SetAttribute("outputFolder", m_sOutputFolder);
			root.SetAttribute("outputExtension", m_sOutputExtension);
			root.SetAttribute("outputNameTemplate", m_sOutputNameTemplate);
			root.SetAttribute("useOptfileOutputNameTemplate", XmlConvert.ToString(m_bUseOptfileOutputNameTemplate));
			root.SetAttribute("useCldataFolder", XmlConvert.ToString(m_bUseCldataFolder));
			root.SetAttribute("useOptfileExtension", XmlConvert.ToString(m_bUseOptfileExtension));
			document.AppendChild(root);

			// An option file never saved has no file to refer to; the session then loads with a
			// new one.
			if (null != m_optfileMain.File)
			{
				XmlElement optfile = document.CreateElement("optfile");
				optfile.SetAttribute("path", CopyInto(sFolder, m_optfileMain.File.FullName));
				if (m_optfile != m_optfileMain)
				{
					optfile.SetAttribute("active-satellite", m_optfile.Id);
				}
				root.AppendChild(optfile);
			}
			WriteList(root, m_cldataFiles, sFolder);

			document.Save(sFile);
			m_file = new FileInfo(sFile);
		}

		private static void WriteList(XmlElement a_parent, domCldataFileList a_list, string a_sFolder)
		{
			XmlDocument document = a_parent.OwnerDocument;
			foreach (domCldataFileObject item in a_list.Values)
			{
				XmlElement element;
				domCldataFolder folder = item as domCldataFolder;
				if (null != folder)
				{
					element = document.CreateElement("folder");
					element.SetAttribute("name", folder.Name);
					WriteList(element, folder.CldataFiles, a_sFolder);
				}
				else
				{
					element = document.CreateElement("cldata");
					element.SetAttribute("path", CopyInto(a_sFolder, item.File.FullName));
					foreach (domOutputFileBase output in (item as domCldataFile).OutputFiles.Values)
					{
						XmlElement outputElement = document.CreateElement("output");
						outputElement.SetAttribute("path", output.File.FullName);
						outputElement.SetAttribute("debug", XmlConvert.ToString(output.IsDebug));
						outputElement.SetAttribute("hasErrors", XmlConvert.ToString(output.HasErrors));
						outputElement.SetAttribute("reprocess", XmlConvert.ToString(output.ReProcessOnSourceModification));
						outputElement.SetAttribute("splitPart", XmlConvert.ToString(output.SplitPart));
						element.AppendChild(outputElement);
					}
				}
				element.SetAttribute("index", XmlConvert.ToString(item.Index));
				a_parent.AppendChild(element);
			}
		}

		/// <summary>
		/// Copies a file into the folder of a session-and-files save and gives the copy's path;
		/// without a folder the path is given back as it is.
		/// </summary>
		private static string CopyInto(string a_sFolder, string a_sPath)
		{
			if (null == a_sFolder)
			{
				return a_sPath;
			}
			string sTarget = Path.Combine(a_sFolder, Path.GetFileName(a_sPath));
			if (!string.Equals(sTarget, a_sPath, StringComparison.OrdinalIgnoreCase))
			{
				System.IO.File.Copy(a_sPath, sTarget, true);
			}
			return sTarget;
		}
		#endregion
	}
}
