/*
 * Builds the tester's main window and project workflow. The constructor places a test grid in the
 * layout, fills the processor combo box, and loads a starting project. LoadProject fills the grid
 * from a semicolon-separated data-source file, and the Save menu writes the grid back in the same
 * four-field format. NeedSave tracks unsaved edits and shows them in the window title. Choosing a
 * processor unloads the current one through the grid's processing helper, then asks
 * guiPostTesterFactory to build a wrapper for the chosen type. IsReady enables or disables the Run
 * and Stop buttons.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Main.Connector;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	public partial class guiMain : Form
	{
		internal const string TITLE_SAVED = "Tester";
		internal const string TITLE_DIRTY = "Tester*";

		/// <summary>
		/// Fills the percent-sized middle row of tlpMain and owns the ProcessingHelper that runs,
		/// stops and unloads processors.
		/// </summary>
		private guiTestGrid m_testGrid;
		protected bool m_needSave;

		public guiMain()
		{
			InitializeComponent();

			// Run and Stop stay disabled at startup, because no processor is loaded until the user
			// picks one.
			IsReady = false;

			m_testGrid = new guiTestGrid(this);
			m_testGrid.Dock = DockStyle.Fill;
			tlpMain.Controls.Add(m_testGrid, 0, 1);

			//now fill processor combobox
			m_comboProcessor.DropDownStyle = ComboBoxStyle.DropDownList;

			{
				//first use NONE combobox below
				var v_noneItem = guiPostTesterFactory.Inst.CreateCurrentProcessorCombobox(string.Empty, "None", "0", eExternalProcessorType.NONE);
				m_comboProcessor.Items.Add(v_noneItem);
			}

			{
				//add current processor
				var v_item = guiPostTesterFactory.Inst.CreateCurrentProcessorCombobox(
											Environment.CurrentDirectory,
											domApplicationVersion.FullyQualifiedVersionString + " (current)",
											domApplicationVersion.ShortVersion,
											eExternalProcessorType.CURRENT
											);
				m_comboProcessor.Items.Add(v_item);
			}

			//and some other processors
			var v_processors = new uRegistryHelper().GetVersionsInfo();
			foreach (var v_processorItem in v_processors)
			{
				var v_sItem = String.Format("Post Processor {0} ({1})", v_processorItem.Version, v_processorItem.Path);
				var v_guiItem = guiPostTesterFactory.Inst.CreateProcessorCombobox(v_processorItem.Path, v_sItem, v_processorItem.Version, v_processorItem.Platform);
				m_comboProcessor.Items.Add(v_guiItem);
			}

			// Index 0 is always the None item. Setting the selection in code does not raise
			// SelectionChangeCommitted, so no processor is loaded here.
			m_comboProcessor.SelectedItem = m_comboProcessor.Items[0];

			// Set before any project loads, so the title shows the clean state even if no project
			// is found.
			NeedSave = false;

			m_progressMain.Style = ProgressBarStyle.Continuous;
			m_progressMain.ForeColor = System.Drawing.Color.LightGreen;

			string v_prjPath;

			// Tries three places in order and stops at the first that loads: the folder saved in
			// the config, the test project at a fixed path relative to the working directory, and
			// the demo project under Common Documents.
			if (!TryToLoadProject(guiPTConfig.Inst.ProjectFolder))
			{
				v_prjPath = Path.Combine(Environment.CurrentDirectory, @"..\..\test\UnitTests\Data\Input\PostTester\TestProject");
				if (!TryToLoadProject(v_prjPath))
				{
					LoadDemoTestProject();
				}
			}
		}

		/// <summary>
		/// Returns false without touching the grid when the folder is missing or fails the config's
		/// validity check.
		/// </summary>
		public bool TryToLoadProject(string a_sPath)
		{
			if (Directory.Exists(a_sPath) && guiPTConfig.Inst.IsProjectValid(a_sPath))
			{
				LoadProject(a_sPath);
				return true;
			}
			return false;
		}

		public void LoadDemoTestProject()
		{
			string v_sCommonDocuments = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
			// Without a Common Documents folder (Mono gives "") there is no demo project to look for.
			if (!Directory.Exists(v_sCommonDocuments))
			{
				return;
			}
			string[] dirs = Directory.GetDirectories(v_sCommonDocuments);
			// Try to find post installation folder
			string v_domInstallFolder = string.Empty;
			// A folder whose name contains the code base is tried at once, and the first one that
			// loads ends the search. A folder containing the short version is only remembered, and
			// the last such folder found is the fallback.
			foreach (var v_dom in dirs)
			{
				if (v_dom.Contains(domApplicationVersion.ShortVersion))
				{
					v_domInstallFolder = v_dom;
				}
				if (v_dom.Contains(domApplicationVersion.Codebase))
				{
					string v_sPrjFolder = Path.Combine(v_dom, "PostTesterProject");
					if (TryToLoadProject(v_sPrjFolder))
					{
						return;
					}
				}
			}

			if (!string.IsNullOrEmpty(v_domInstallFolder))
			{
				TryToLoadProject(Path.Combine(v_domInstallFolder, "PostTesterProject"));
			}
		}

		public bool IsReady
		{
			// The Run button's Enabled state is the single source of truth. The setter hides the
			// loading picture only when it becomes true.
			get { return m_btnRun.Enabled; }
			set
			{
				m_btnRun.Enabled = value;
				m_btnStop.Enabled = value;
				if (value)
				{
					m_loadingPicture.Visible = false;
				}
			}
		}

		public PictureBox LoadingPicture
		{
			get { return m_loadingPicture; }
		}

		public void LoadProject(string a_path)
		{
			// The grid is cleared before validation, so opening an invalid folder leaves an empty
			// grid while ProjectFolder and the title keep their old values.
			m_testGrid.Clear();
			if (!guiPTConfig.Inst.IsProjectValid(a_path))
			{
				return;
			}

			guiPTConfig.Inst.ProjectFolder = a_path;
			guiPTConfig.Inst.CreateMissingFolders();

			// Empties the project's log file on every load.
			File.WriteAllText(guiPTConfig.Inst.PathLog, string.Empty);

			var v_testOpt = new System.Collections.Specialized.StringCollection();
			v_testOpt.Add(".pmopt");
			v_testOpt.Add(".pmoptz");

			var v_testCldata = new System.Collections.Specialized.StringCollection();
			v_testCldata.Add(".cut");
			v_testCldata.Add(".cxm");

			m_testGrid.RtbNote.Text = guiPTConfig.Inst.Note;

			using (var v_sr = new StreamReader(Path.Combine(guiPTConfig.Inst.FolderInput, guiPTConfig.Inst.DataSource)))
			{
				//skip header
				v_sr.ReadLine();

				while (!v_sr.EndOfStream)
				{
					var v_line = v_sr.ReadLine();
					var v_arr = v_line.Split(new char[] { ';' });
					// Only rows with exactly 2 or 4 fields are added. Rows with fewer than 2
					// fields are skipped here, and rows with 3 or more than 4 fields fall through
					// both checks below.
					if (v_arr.Length < 2)
					{
						continue;
					}
					var v_optfileExists = File.Exists(Path.Combine(guiPTConfig.Inst.FolderOptfile, v_arr[0]));
					var v_cldataExists = File.Exists(Path.Combine(guiPTConfig.Inst.FolderCldata, v_arr[1]));
					// The non-short-circuit & makes both File.Exists checks run. A row is added
					// only when both named files exist in their folders.
					if (v_optfileExists & v_cldataExists)
					{
						// Read without 'ignored line' fields
						if (v_arr.Length == 2)
						{
							AddRow(v_arr[0], v_arr[1], string.Empty, string.Empty);
						}

						// Read with 'ignored line' fields
						if (v_arr.Length == 4)
						{
							AddRow(v_arr[0], v_arr[1], v_arr[2], v_arr[3]);
						}
					}
				}
			}

			m_testGrid.WriteLog(string.Format("{0}: Project [{1}] has been loaded.{2}",
				DateTime.Now.ToShortTimeString(), guiPTConfig.Inst.ProjectFolder, Environment.NewLine));

			// AddRow marks the project dirty for each row, so it is reset here to leave a freshly
			// loaded project clean.
			NeedSave = false;
		}

		public void NewProject(string a_path)
		{
			m_testGrid.Clear();
			guiPTConfig.Inst.CreateProjectFolder(a_path);
			NeedSave = false;
			m_testGrid.WriteLog(string.Format("{0}: New project created [{1}].{2}",
				DateTime.Now.ToShortTimeString(), guiPTConfig.Inst.ProjectFolder, Environment.NewLine));
		}

		public void AddRow(string a_optfile, string a_cldata, string a_sNCIgnoredLines, string a_sMsgIgnoredLines)
		{
			m_testGrid.Add(a_optfile, a_cldata, a_sNCIgnoredLines, a_sMsgIgnoredLines);
			// Any added row makes the project dirty, which puts the dirty title into the window
			// caption.
			NeedSave = true;
		}

		public bool NeedSave
		{
			get
			{
				return m_needSave;
			}
			set
			{
				m_needSave = value;
				// Also rewrites the caption with the current project folder, so setting this after
				// ProjectFolder changes keeps the title in step.
				var v_sTitle = domApplicationVersion.BuildTitle(value ? TITLE_DIRTY : TITLE_SAVED);
				Text = string.Format("{0}   [{1}]", v_sTitle, guiPTConfig.Inst.ProjectFolder);
			}
		}

		public ProgressBar ProgressMain
		{
			get
			{
				return m_progressMain;
			}
		}

		public void OnException(string a_sMsg, string a_sStackTrace)
		{
			m_testGrid.WriteLog(a_sMsg);
			m_testGrid.WriteLog(a_sStackTrace);
		}

		#region Event handlers

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (var v_sw = new StreamWriter(Path.Combine(guiPTConfig.Inst.FolderInput, guiPTConfig.Inst.DataSource), false))
			{
				// Writes the same four-field layout that LoadProject reads back. The ignored-line
				// lists are comma-joined, so they never add extra semicolon fields.
				v_sw.WriteLine("Optfile;Cldata;NCIgnoredLines;MSGIgnoredLines");
				foreach (var v_item in m_testGrid.Values)
				{
					v_sw.WriteLine(string.Format("{0};{1};{2};{3}", v_item.Optfile, v_item.Cldata, v_item.GetNCIgnoredLines(), v_item.GetMsgIgnoredLines()));
				}
			}
			guiPTConfig.Inst.Note = m_testGrid.RtbNote.Text;
			NeedSave = false;

			m_testGrid.WriteLog(string.Format("{0}: Project [{1}] has been saved.{2}",
				DateTime.Now.ToShortTimeString(), guiPTConfig.Inst.ProjectFolder, Environment.NewLine));
		}

		private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var form = new guiPTSettings();
			form.ShowDialog(this);
		}

		private void m_tsmOpen_Click(object sender, EventArgs e)
		{
			m_folderDialog.Description = "Open Project Folder";
			if (Directory.Exists(guiPTConfig.Inst.ProjectFolder))
			{
				m_folderDialog.SelectedPath = guiPTConfig.Inst.ProjectFolder;
			}
			if (m_folderDialog.ShowDialog(this) == DialogResult.OK)
			{
				LoadProject(m_folderDialog.SelectedPath);
			}
		}

		private void m_tsmNew_Click(object sender, EventArgs e)
		{
			CreateNewProject();
		}



		public bool CreateNewProject()
		{
			m_folderDialog.Description = "New Test Project";
			if (m_folderDialog.ShowDialog(this) == DialogResult.OK)
			{
				NewProject(m_folderDialog.SelectedPath);
				return true;
			}
			return false;
		}

		private void m_btnRun_Click(object sender, EventArgs e)
		{
			m_testGrid.RunAll();
		}

		private void m_btnStop_Click(object sender, EventArgs e)
		{
			// Only sets a flag on the helper. The run loop has to check it to stop.
			m_testGrid.ProcessingHelper.Terminated = true;
		}

		private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			// Save is offered only while there are unsaved changes.
			saveToolStripMenuItem.Enabled = NeedSave;
		}

		private void m_comboProcessor_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Run and Stop are disabled and the loader is shown before the old processor is
			// unloaded. This handler enables them again only for the CURRENT processor. For the
			// installed and external types it only builds the wrapper.
			IsReady = false;
			m_loadingPicture.Visible = true;
			m_loadingPicture.Refresh();
			//kill all processors
			m_testGrid.ProcessingHelper.UnloadProcessor();

			// Blocks the UI thread for one second after unloading.
			System.Threading.Thread.Sleep(1000);


			var v_item = m_comboProcessor.SelectedItem as guiPTComboProcessorItem;
			switch (v_item.ProcessorType)
			{
				case eExternalProcessorType.NONE:
					{
						m_loadingPicture.Visible = false;
						return;
					}

				case eExternalProcessorType.INSTALLED_V58:
				case eExternalProcessorType.INSTALLED_V60R:
					{
						MessageBox.Show("This version doesn't supported");
						// Going back to None in code does not raise this event again.
						m_comboProcessor.SelectedIndex = 0;
						m_loadingPicture.Visible = false;
					}
					break;

				case eExternalProcessorType.INSTALLED_V60:
					{
						guiPostTesterFactory.Inst.CreateWrapperV60(m_testGrid.ProcessingHelper, v_item.InstallDir, v_item.PlatformName);
					}
					break;

				case eExternalProcessorType.INSTALLED_V62:
					{
						guiPostTesterFactory.Inst.CreateWrapperV62(m_testGrid.ProcessingHelper, v_item.InstallDir, v_item.PlatformName);
					}
					break;

				case eExternalProcessorType.EXTERNAL_V64:
				case eExternalProcessorType.INSTALLED_V64:
					{
						guiPostTesterFactory.Inst.CreateWrapperV64(m_testGrid.ProcessingHelper, v_item.InstallDir, v_item.PlatformName, v_item.ProcessorType);
					}
					break;

				case eExternalProcessorType.CURRENT:
					{
						guiPostTesterFactory.Inst.CreateWrapperCurrent(m_testGrid.ProcessingHelper);
						IsReady = true;
					}
					break;
			}
		}

		#endregion Event handlers

		protected override void OnClosing(CancelEventArgs e)
		{
			// Releases the processing helper before the form closes.
			m_testGrid.ProcessingHelper.Dispose();
			base.OnClosing(e);
		}

		private void Main_ResizeEnd(object sender, EventArgs e)
		{
			// Centres the 32-pixel loader on the form. For example, Width 1100 and Height 600 give
			// (534, 284).
			m_loadingPicture.Location = new System.Drawing.Point(Width / 2 - 16, Height / 2 - 16);
		}
	}
}
