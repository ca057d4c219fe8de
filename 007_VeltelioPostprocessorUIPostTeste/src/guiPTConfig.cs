/*
 * Singleton that keeps the tester's project layout and tool paths. The project root, viewer and
 * comparer are stored through uAssemblySettings and saved at once, and each setter ignores paths
 * that don't exist. Every folder and file property is built from ProjectFolder with Path.Combine,
 * so they all move when the root changes. CreateProjectFolder builds the full tree under a new
 * root. IsProjectValid checks a candidate root without switching to it.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Main.Connector;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.UI.PostTesterGui
{
    /// <summary>
    /// Keeps project folders and tool settings of the tester.
    /// </summary>
    public class guiPTConfig
    {
        /// <summary>
        /// Read by the wrapper factory when it initializes a wrapper, so a change only reaches
        /// wrappers initialized after it.
        /// </summary>
        protected volatile bool m_bPreviewMode;

        public static guiPTConfig Inst
        {
            get
            {
                return s_inst;
            }
        }

        /// <summary>
        /// Holds the "ProjectPath", "Viewer" and "Comparer" values; each accepted setter calls Save
        /// right away.
        /// </summary>
        private uAssemblySettings m_settings = new uAssemblySettings();

        /// <summary>
        /// Viewer used when no stored viewer path points to an existing file.
        /// </summary>
        readonly protected string m_viewer = Environment.SystemDirectory + "\\notepad.exe";
        /// <summary>
        /// Fixed comparer path; Comparer uses it only if no stored comparer exists and this file is
        /// present.
        /// </summary>
        protected string m_comparer = @"C:\Program Files\Araxis\Araxis Merge\Merge.exe";
        static readonly guiPTConfig s_inst = new guiPTConfig();

        /// <summary>
        /// The setter drops a folder that doesn't exist without any error, so the stored root
        /// always named an existing folder at the time it was set.
        /// </summary>
        public string ProjectFolder
        {
            get
            {
                return m_settings["ProjectPath"];
            }
            set
            {
                if (Directory.Exists(value))
                {
                    m_settings["ProjectPath"] = value;
                    m_settings.Save();
                }
            }
        }
        public void CreateProjectFolder(string a_path)
        {
            // ProjectFolder is only stored if a_path already exists, so the root folder is
            // created first.
            Directory.CreateDirectory(a_path);
            this.ProjectFolder = a_path;

            // The subfolder properties below now resolve under a_path because ProjectFolder was
            // assigned above.
            Directory.CreateDirectory(Path.Combine(a_path, "Control"));
            Directory.CreateDirectory(Path.Combine(a_path, "Output"));
            Directory.CreateDirectory(this.FolderInput);
            Directory.CreateDirectory(this.FolderCldata);
            Directory.CreateDirectory(this.FolderControlMsg);
            Directory.CreateDirectory(this.FolderControlNC);
            Directory.CreateDirectory(this.FolderOptfile);
            Directory.CreateDirectory(this.FolderOutputMsg);
            Directory.CreateDirectory(this.FolderOutputNC);

            // File.Create returns an open stream, and disposing it closes the new empty data.csv
            // so it isn't left locked; IsProjectValid requires this file.
            File.Create(this.DataSource).Dispose();
        }

        /// <summary>
        /// Takes an explicit root, so a folder can be checked before it becomes ProjectFolder. Only
        /// Input\Cldata, Input\Optfile and data.csv are required; the Control and Output folders
        /// can be rebuilt by CreateMissingFolders.
        /// </summary>
        public bool IsProjectValid(string a_path)
        {
            return Directory.Exists(this.GetFolderCldata(a_path))
                && Directory.Exists(this.GetFolderOptfile(a_path))
                && File.Exists(this.GetDataSource(a_path));
        }

        /// <summary>
        /// Restores only the four Control and Output subfolders, which IsProjectValid does not
        /// check.
        /// </summary>
        public void CreateMissingFolders()
        {
            this.CreateFolderIfAbsent(this.FolderControlMsg);
            this.CreateFolderIfAbsent(this.FolderControlNC);
            this.CreateFolderIfAbsent(this.FolderOutputNC);
            this.CreateFolderIfAbsent(this.FolderOutputMsg);
        }
        public void CreateFolderIfAbsent(string a_sPath)
        {
            if (Directory.Exists(a_sPath) == false)
            {
                Directory.CreateDirectory(a_sPath);
            }
        }

        public string DataSource
        {
            get
            {
                return this.GetDataSource(this.ProjectFolder);
            }
        }
        /// <summary>
        /// The root is a parameter so IsProjectValid can check a root other than ProjectFolder.
        /// </summary>
        protected string GetDataSource(string a_sRootPath)
        {
            return Path.Combine(a_sRootPath, "data.csv");
        }

        protected string PathNote
        {
            get
            {
                return Path.Combine(ProjectFolder, "note.txt");
            }
        }
        /// <summary>
        /// Reading gives an empty string when note.txt is absent; writing creates or overwrites it.
        /// </summary>
        public string Note
        {
            get
            {
                if (File.Exists(this.PathNote))
                {
                    return File.ReadAllText(this.PathNote);
                }

                return string.Empty;
            }
            set
            {
                File.WriteAllText(this.PathNote, value);
            }
        }

        public string PathLog
        {
            get
            {
                return Path.Combine(ProjectFolder, "log.txt");
            }
        }

        public string FolderInput
        {
            get
            {
                return Path.Combine(ProjectFolder, "Input");
            }
        }
        public string FolderOutputNC
        {
            get
            {
                // The segment is joined with backslashes, so root R gives R\Output\NC.
                return Path.Combine(ProjectFolder, @"Output\NC");
            }
        }
        public string FolderControlNC
        {
            get
            {
                return Path.Combine(ProjectFolder, @"Control\NC");
            }
        }
        public string FolderCldata
        {
            get
            {
                return this.GetFolderCldata(this.ProjectFolder);
            }
        }
        public string GetFolderCldata(string a_sRootFolder)
        {
            return Path.Combine(a_sRootFolder, @"Input\Cldata");
        }
        public string FolderOptfile
        {
            get
            {
                return this.GetFolderOptfile(this.ProjectFolder);
            }
        }
        public string GetFolderOptfile(string a_sRootPath)
        {
            return Path.Combine(a_sRootPath, @"Input\Optfile");
        }
        public string FolderOutputMsg
        {
            get
            {
                return Path.Combine(ProjectFolder, @"Output\Messages");
            }
        }
        public string FolderControlMsg
        {
            get
            {
                return Path.Combine(ProjectFolder, @"Control\Messages");
            }
        }
        
        /// <summary>
        /// Returns the stored viewer only while that file still exists, else the default; the
        /// setter ignores paths to files that don't exist.
        /// </summary>
        public string Viewer
        {
            get
            {
                if(File.Exists(m_settings["Viewer"]))
                {
                    return m_settings["Viewer"];
                }
                return m_viewer;
            }
            set
            {
                if (File.Exists(value))
                {
                    m_settings["Viewer"] = value;
                    m_settings.Save();
                }
            }
        }
        /// <summary>
        /// Falls back in order: stored comparer, then the fixed default path, then Viewer. So when
        /// neither comparer file exists, the viewer is used.
        /// </summary>
        public string Comparer
        {
            get
            {
                if (File.Exists(m_settings["Comparer"]))
                {
                    return m_settings["Comparer"];
                }
                if (File.Exists(m_comparer))
                {
                    return m_comparer;
                }
                return this.Viewer;
            }
            set
            {
                if (File.Exists(value))
                {
                    m_settings["Comparer"] = value;
                    m_settings.Save();
                }
            }
        }

        public bool IsPreviewMode
        {
            get
            {
                return m_bPreviewMode;
            }
            set
            {
                m_bPreviewMode = value;
            }
        }
    }
}
