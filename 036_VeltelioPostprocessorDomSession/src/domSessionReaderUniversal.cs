/*
 * Turns a session XML document into a domSession: root attributes set the output settings, an
 * optional optfile element loads the option file and activates a satellite by name, and folder and
 * cldata elements are read recursively into the CLDATA lists with their output files. Each path
 * that does not exist is reported through OnWarning and skipped. A missing or malformed type,
 * boolean or integer attribute makes Enum.Parse or XmlConvert throw to the caller.
 */
using System;
using System.IO;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.CommonResources.Properties;

namespace Veltelio.Postprocessor.Dom.Session
{
	/// <summary>
	/// Reads a *.pmp session file written by domSession.Save. Files that are no longer there are
	/// reported through OnWarning and left out.
	/// </summary>
	public class domSessionReaderUniversal
	{
		#region membership
		/// <summary>
		/// Handed unchanged to each domOptfileReaderUniversal that Load creates.
		/// </summary>
		private readonly domNotificationManager m_notifier;
		#endregion

		/// <summary>
		/// Raised with a message for each file of the session that is missing.
		/// </summary>
		public event Action<string> OnWarning;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a_notifier">Notifier handed to the option file reader</param>
		public domSessionReaderUniversal(domNotificationManager a_notifier)
		{
			m_notifier = a_notifier;
		}

		/// <summary>
		/// Builds the session from the document; the session file is the document's own file.
		/// </summary>
		public domSession Load(XmlDocument a_document)
		{
			XmlElement root = a_document.DocumentElement;
			domSession session = domFactory<domSessionFactory>.Instance.CreateSession(root.GetAttribute("name"));
			// Enum.Parse here is case-sensitive, so the attribute must spell a member exactly,
			// such as eSessionAndFiles.
			session.Type = (eSessionType)Enum.Parse(typeof(eSessionType), root.GetAttribute("type"));
			session.OutputFolder = root.GetAttribute("outputFolder");
			session.OutputExtension = root.GetAttribute("outputExtension");
			session.OutputNameTemplate = root.GetAttribute("outputNameTemplate");
			session.UseOptfileOutputNameTemplate = XmlConvert.ToBoolean(root.GetAttribute("useOptfileOutputNameTemplate"));
			session.UseCldataFolder = XmlConvert.ToBoolean(root.GetAttribute("useCldataFolder"));
			session.UseOptfileExtension = XmlConvert.ToBoolean(root.GetAttribute("useOptfileExtension"));

			XmlElement optfile = root["optfile"];
			if (null != optfile)
			{
				string sPath = optfile.GetAttribute("path");
				if (File.Exists(sPath))
				{
					// The option file is set before the satellite lookup, because that lookup goes
					// through session.OptfileMain.
					session.Optfile = new domOptfileReaderUniversal(m_notifier).Load(sPath);
					string sSatellite = optfile.GetAttribute("active-satellite");
					// A satellite name that is not among the loaded satellites leaves the
					// activation as it was after loading.
					if (session.OptfileMain.OptfileSatellites.ContainsKey(sSatellite))
					{
						session.ActivateOptfile(session.OptfileMain.OptfileSatellites[sSatellite]);
					}
				}
				else
				{
					Warn(Strings.sOptFileNotExist + sPath);
				}
			}

			// CLDATA entries are read from the root's own children; the optfile element among them
			// is ignored by ReadList.
			ReadList(root, session.CldataFiles, session.OptfileMain);

			if (!string.IsNullOrEmpty(a_document.BaseURI))
			{
				session.File = new FileInfo(new Uri(a_document.BaseURI).LocalPath);
			}
			return session;
		}

		private void ReadList(XmlElement a_parent, domCldataFileList a_list, domOptfile a_optfile)
		{
			domSessionFactory factory = domFactory<domSessionFactory>.Instance;
			// Only direct children are read here; the recursion on folder elements rebuilds the
			// nesting in the session's lists.
			foreach (XmlNode node in a_parent.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (null == element)
				{
					continue;
				}
				if ("folder" == element.Name)
				{
					domCldataFolder folder = factory.CreateCldataFolder(element.GetAttribute("name"), XmlConvert.ToInt32(element.GetAttribute("index")));
					// A folder is added even when none of its files exist.
					a_list.Add(folder);
					ReadList(element, folder.CldataFiles, a_optfile);
				}
				else if ("cldata" == element.Name)
				{
					string sPath = element.GetAttribute("path");
					if (!File.Exists(sPath))
					{
						Warn(Strings.sCldataNotExist + sPath);
						// A missing CLDATA file is left out together with all of its outputs.
						continue;
					}
					domCldataFile file = factory.CreateCldataFile(sPath, XmlConvert.ToInt32(element.GetAttribute("index")));
					a_list.Add(file);
					// GetElementsByTagName finds output elements at any depth below the cldata
					// element, not only its children.
					foreach (XmlElement outputElement in element.GetElementsByTagName("output"))
					{
						string sOutput = outputElement.GetAttribute("path");
						if (!File.Exists(sOutput))
						{
							Warn(Strings.sOutFileNotExist + sOutput);
							continue;
						}
						bool bHasErrors = XmlConvert.ToBoolean(outputElement.GetAttribute("hasErrors"));
						// The debug attribute chooses which factory method builds the output; both
						// receive the same option file and error flag.
						domOutputFileBase output = XmlConvert.ToBoolean(outputElement.GetAttribute("debug"))
							? factory.CreateOutputFileDebug(sOutput, a_optfile, bHasErrors)
							: factory.CreateOutputFileNormal(sOutput, a_optfile, bHasErrors);
						output.ReProcessOnSourceModification = XmlConvert.ToBoolean(outputElement.GetAttribute("reprocess"));
						output.SplitPart = XmlConvert.ToInt32(outputElement.GetAttribute("splitPart"));
						file.AddOutputFile(output);
					}
				}
			}
		}

		private void Warn(string a_sMessage)
		{
			// With no subscriber, the warning is dropped.
			if (null != OnWarning)
			{
				OnWarning(a_sMessage);
			}
		}
	}
}
