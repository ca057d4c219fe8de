using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Main.Connector;
using Veltelio.Postprocessor.Utilities;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.PostTesterGui;
using Xunit;

namespace PostTester.Tests
{
	/// <summary>
	/// The post tester's main window run through its own code: a project made by the code, one test row,
	/// the current in-process processor chosen in the combo box and Run All clicked.
	/// </summary>
	public class PostTesterTests : IDisposable
	{
		private static readonly string s_sConfig = Path.Combine(Path.GetTempPath(), "posttester-config-" + Guid.NewGuid().ToString("N"));
		private static readonly string s_sRegistry = Path.Combine(Path.GetTempPath(), "posttester-registry-" + Guid.NewGuid().ToString("N"));
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "posttester-project-" + Guid.NewGuid().ToString("N"));

		static PostTesterTests()
		{
			// The tester's settings (the stored project folder) go here under Mono, not to the user's.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", s_sConfig);
			// Mono's machine registry (installed versions the window lists) is this temporary folder.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", s_sRegistry);
		}

		public void Dispose()
		{
			Directory.Delete(m_dir, true);
		}

		[Fact]
		public void RunAll_FirstRunCreatesControlFiles_SecondRunComparesEqual()
		{
			var main = OpenProjectWithOneTest();
			try
			{
				ChooseProcessor(main, 1);
				Assert.True(main.IsReady);
				var grid = Find<guiTestGrid>(main).Single();
				var run = Find<Button>(main).Single(b => b.Text == "Run All");
				var item = grid.Values.Single();

				RunAll(run, grid);
				Assert.Equal(eTestResult.Initialized, item.TestResultNC);
				Assert.Equal(eTestResult.Initialized, item.TestResultMsg);
				Assert.Equal(new[] { "PARTNO TEST", "GOTO/1,2,3", "END" }, File.ReadAllLines(item.Control));
				Assert.Single(Directory.GetFiles(guiPTConfig.Inst.FolderControlMsg));
				Assert.Contains("Created new control file: [" + item.Control + "]", File.ReadAllText(guiPTConfig.Inst.PathLog));

				RunAll(run, grid);
				Assert.Equal(eTestResult.Succeded, item.TestResultNC);
				Assert.Equal(eTestResult.Succeded, item.TestResultMsg);
				Assert.False(item.ProcessedWithErrors);
			}
			finally
			{
				main.Close();
			}
		}

		/// <summary> Compare on a row starts the comparer set in the settings with the control and output files, as paths of this system </summary>
		[Fact]
		public void Compare_StartsComparerWithControlAndOutputFile()
		{
			var main = OpenProjectWithOneTest();
			try
			{
				string sComparer = Path.Combine(m_dir, "compare.sh"), sArgs = Path.Combine(m_dir, "args.txt");
				File.WriteAllText(sComparer, "#!/bin/sh\nprintf '%s\\n' \"$@\" > '" + sArgs + "'\n");
				System.Diagnostics.Process.Start("chmod", "+x " + sComparer).WaitForExit();
				guiPTConfig.Inst.Comparer = sComparer;
				ChooseProcessor(main, 1);
				RunAll(Find<Button>(main).Single(b => b.Text == "Run All"), Find<guiTestGrid>(main).Single());

				Find<ToolStrip>(main).SelectMany(t => t.Items.OfType<ToolStripButton>()).Single(b => b.Text == "Compare").PerformClick();
				DateTime until = DateTime.Now.AddSeconds(10);
				while ((!File.Exists(sArgs) || File.ReadAllLines(sArgs).Length < 2) && DateTime.Now < until)
					Thread.Sleep(10);
				Assert.Equal(new[] { Path.Combine(m_dir, "Control", "NC", "part~opt"), Path.Combine(m_dir, "Output", "NC", "part~opt") }, File.ReadAllLines(sArgs));
			}
			finally
			{
				main.Close();
			}
		}

		/// <summary> With no project stored the window opens empty (Mono has no Common Documents folder to look in) </summary>
		[Fact]
		public void Main_NoProjectStored_OpensEmpty()
		{
			Directory.CreateDirectory(m_dir);
			var main = new guiMain();
			try
			{
				main.Show();
				Assert.Empty(Find<guiTestGrid>(main).Single().Values);
			}
			finally
			{
				main.Close();
			}
		}

		/// <summary>
		/// A registered build (this one, by a registry key as the console's -register writes it) chosen in
		/// the list runs out of process: the wrapper copies it with the connector to a temporary folder,
		/// starts the connector and talks to it over IPC remoting. A ping with no item running keeps the
		/// pings going, and Run All through the connector matches the control files made in-process.
		/// </summary>
		[Fact]
		public void RunAll_RegisteredVersionThroughConnector_MatchesControlFilesOfCurrent()
		{
			string sBin = Path.GetDirectoryName(typeof(guiMain).Assembly.Location);
			using (var key = Registry.LocalMachine.CreateSubKey(domApplicationVersion.VersionRegistryKey))
			{
				key.SetValue("ExecutablePath", typeof(guiMain).Assembly.Location);
				key.SetValue("Version", "2020.0.2");
			}
			// The connector is copied from the working folder.
			Environment.CurrentDirectory = sBin;

			var main = OpenProjectWithOneTest();
			ChooseProcessor(main, 1);
			RunAll(Find<Button>(main).Single(b => b.Text == "Run All"), Find<guiTestGrid>(main).Single());
			main.Close();

			// The next start chooses the registered build before any run.
			main = new guiMain();
			try
			{
				main.Show();
				main.AddRow("opt.pmoptz", "part.cut", string.Empty, string.Empty);
				var grid = Find<guiTestGrid>(main).Single();
				ChooseProcessor(main, 2);
				DateTime until = DateTime.Now.AddSeconds(30);
				while (!main.IsReady && DateTime.Now < until)
				{
					Application.DoEvents();
					Thread.Sleep(10);
				}
				Assert.True(main.IsReady);
				var wrapper = grid.ProcessingHelper.Processor;
				typeof(guiProcessingWrapperV60).GetMethod("m_timer_Elapsed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wrapper, new object[] { null, null });
				Assert.True(((System.Timers.Timer)typeof(conRemotingPinger).GetField("m_timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wrapper)).Enabled);

				RunAll(Find<Button>(main).Single(b => b.Text == "Run All"), grid);
				var item = grid.Values.Single();
				Assert.Equal(eTestResult.Succeded, item.TestResultNC);
				Assert.Equal(eTestResult.Succeded, item.TestResultMsg);
			}
			finally
			{
				main.Close();
			}
		}

		/// <summary> A new project at a folder that does not exist yet is stored, and the project stored before keeps its tests </summary>
		[Fact]
		public void CreateProjectFolder_NewFolder_KeepsTheStoredProjectsTests()
		{
			Directory.CreateDirectory(m_dir);
			guiPTConfig.Inst.CreateProjectFolder(m_dir);
			File.WriteAllText(guiPTConfig.Inst.DataSource, "tests");
			string sNew = Path.Combine(m_dir, "new");

			guiPTConfig.Inst.CreateProjectFolder(sNew);

			Assert.Equal(sNew, guiPTConfig.Inst.ProjectFolder);
			Assert.Equal("tests", File.ReadAllText(Path.Combine(m_dir, "data.csv")));
		}

		/// <summary>
		/// A project made by the code with one test row, opened in the main window. The window opens the
		/// stored project.
		/// </summary>
		private guiMain OpenProjectWithOneTest()
		{
			Directory.CreateDirectory(m_dir);
			guiPTConfig.Inst.CreateProjectFolder(m_dir);
			domOptfileFactory.Instance.CreateOptfile().Save(Path.Combine(guiPTConfig.Inst.FolderOptfile, "opt.pmoptz"));
			File.WriteAllLines(Path.Combine(guiPTConfig.Inst.FolderCldata, "part.cut"), new[] { "PARTNO TEST", "GOTO/1,2,3", "END" });

			var main = new guiMain();
			main.Show();
			main.AddRow("opt.pmoptz", "part.cut", string.Empty, string.Empty);
			return main;
		}

		/// <summary> Chooses a processor in the combo box as the user does </summary>
		private static void ChooseProcessor(guiMain a_main, int a_iIndex)
		{
			var combo = Find<ComboBox>(a_main).Single();
			combo.SelectedIndex = a_iIndex;
			typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(combo, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void CompareFiles_IgnoredLinesMayDiffer_OtherOrMissingLinesFail()
		{
			Directory.CreateDirectory(m_dir);
			string sControl = Path.Combine(m_dir, "control.nc"), sOutput = Path.Combine(m_dir, "output.nc");
			File.WriteAllLines(sControl, new[] { "N1 G0", "(DATE 01/01/01)", "N3 M30" });
			var helper = new guiProcessingHelper(null);

			File.WriteAllLines(sOutput, new[] { "N1 G0", "(DATE 02/02/02)", "N3 M30" });
			Assert.Equal(eTestResult.Succeded, helper.CompareFiles(sControl, sOutput, new List<int> { 2 }));
			Assert.Equal(eTestResult.Failed, helper.CompareFiles(sControl, sOutput, new List<int>()));

			File.WriteAllLines(sOutput, new[] { "N1 G0", "(DATE 01/01/01)" });
			Assert.Equal(eTestResult.Failed, helper.CompareFiles(sControl, sOutput, new List<int>()));

			File.WriteAllLines(sOutput, new[] { "N1 G0", "(DATE 01/01/01)", "N3 M30", "N4" });
			Assert.Equal(eTestResult.Failed, helper.CompareFiles(sControl, sOutput, new List<int>()));
			Assert.Equal(eTestResult.Succeded, helper.CompareFiles(sControl, sOutput, new List<int> { 4 }));
		}

		/// <summary> Clicks Run All and pumps the window's messages until the run ends </summary>
		private static void RunAll(Button a_run, guiTestGrid a_grid)
		{
			a_run.PerformClick();
			DateTime until = DateTime.Now.AddSeconds(30);
			while (!a_grid.ProcessingHelper.Complete && DateTime.Now < until)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Assert.True(a_grid.ProcessingHelper.Complete);
		}

		private static IEnumerable<T> Find<T>(Control a_parent) where T : Control
		{
			foreach (Control control in a_parent.Controls)
			{
				if (control is T)
					yield return (T)control;
				foreach (T child in Find<T>(control))
					yield return child;
			}
		}
	}
}
