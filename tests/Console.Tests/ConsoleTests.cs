using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using Microsoft.Win32;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Tests.Shared;
using Xunit;

namespace Console.Tests
{
	/// <summary>
	/// PPConsole run through its own Main in a temp folder. Paths are relative: an argument starting
	/// with '/' is a switch. The tests share the console and the current folder, so they stay in
	/// this one class (one collection, run one after the other).
	/// </summary>
	public class ConsoleTests : IDisposable
	{
		private static readonly string s_sRegistry = Path.Combine(Path.GetTempPath(), "console-tests-registry-" + Guid.NewGuid().ToString("N"));
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "console-tests-" + Guid.NewGuid().ToString("N"));
		private readonly string m_sOldDirectory = Environment.CurrentDirectory;

		static ConsoleTests()
		{
			// Mono's machine registry goes to this folder; set before the first registry use.
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", s_sRegistry);
		}

		public ConsoleTests()
		{
			Directory.CreateDirectory(m_dir);
			Environment.CurrentDirectory = m_dir;
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = m_sOldDirectory;
			Directory.Delete(m_dir, true);
		}

		private static readonly string s_sExe = Path.Combine(Path.GetDirectoryName(typeof(ConsoleTests).Assembly.Location), "PPConsole.exe");

		/// <summary>
		/// Runs PPConsole.exe under Mono, as a user would, and returns what it printed (stderr, then
		/// stdout; each starts with a UTF-8 BOM, dropped here). In-process capture is not possible:
		/// Main sets Console.OutputEncoding, which makes Mono reopen the console streams.
		/// </summary>
		private static string Run(params string[] a_args)
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + s_sExe + "\" " + string.Join(" ", a_args))
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			};
			using (Process process = Process.Start(info))
			{
				var outTask = process.StandardOutput.ReadToEndAsync();
				string sError = process.StandardError.ReadToEnd();
				process.WaitForExit();
				return (sError + outTask.Result).Replace("\uFEFF", "");
			}
		}

		private static void WriteOptfile(string a_sFile)
		{
			domOptfileFactory.Instance.CreateOptfile().Save(a_sFile);
		}

		[Fact]
		public void Run_WritesOutputFile_PrintsProgressAndEnd()
		{
			WriteOptfile("opt.pmoptz");
			File.WriteAllLines("part.cut", new[] { "PARTNO TEST", "GOTO/1,2,3", "END" });

			string sOutput = Run("opt.pmoptz", "part.cut", "out.nc");

			Assert.Equal(new[] { "PARTNO TEST", "GOTO/1,2,3", "END" }, File.ReadAllLines("out.nc"));
			Assert.Contains("OptfileMessage " + Path.GetFullPath("opt.pmoptz"), sOutput);
			Assert.Contains("ReadingMessage", sOutput);
			Assert.Contains("ProgressMessage 1 33.", sOutput);
			Assert.Contains("ProgressMessage 3 100.", sOutput);
			Assert.EndsWith("*****************************************" + Environment.NewLine, sOutput);
		}

		/// <summary>The warning level as a separate argument, as the help text writes it.</summary>
		[Fact]
		public void WarningLevelAsSeparateArgument_Runs()
		{
			WriteOptfile("opt.pmoptz");
			File.WriteAllLines("part.cut", new[] { "GOTO/1,2,3" });

			Run("-v", "3", "opt.pmoptz", "part.cut", "out.nc");

			Assert.Equal(new[] { "GOTO/1,2,3" }, File.ReadAllLines("out.nc"));
		}

		[Fact]
		public void DirectoryMode_RunsEveryCldataFileOfTheFolder()
		{
			WriteOptfile("opt.pmoptz");
			Directory.CreateDirectory("cl");
			Directory.CreateDirectory("out");
			File.WriteAllText(Path.Combine("cl", "a.cut"), "GOTO/1\n");
			File.WriteAllText(Path.Combine("cl", "b.CUT"), "GOTO/2\nGOTO/3\n");
			File.WriteAllText(Path.Combine("cl", "notes.txt"), "not CLDATA\n");

			Run("-d", "opt.pmoptz", "cl", "out");

			// Output files are named after the CLDATA files, with the option file's extension.
			Assert.Equal(new[] { "a.tap", "b.tap" }, Directory.GetFiles("out").Select(Path.GetFileName).OrderBy(s => s));
			Assert.Equal(new[] { "GOTO/2", "GOTO/3" }, File.ReadAllLines(Path.Combine("out", "b.tap")));
		}

		/// <summary>
		/// The current format keeps authors in the revision list only (which -u clears), so the
		/// creator that loads back is the creator version.
		/// </summary>
		[Fact]
		public void Update_WritesOptfileWithNotesAndCreatorVersion()
		{
			WriteOptfile("opt.pmoptz");

			string sOutput = Run("-u", "opt.pmoptz", "updated.pmoptz", "-appversion:2020.1");

			Assert.Contains("s71891000", sOutput);
			domOptfile optfile = new domOptfileReaderUniversal((INotifierInteractive)null).Load(Path.GetFullPath("updated.pmoptz"));
			Assert.Equal("Requires " + domApplicationVersion.FullyQualifiedVersionString + " or higher", optfile.Info.SpecialNotes);
			Assert.Empty(optfile.Info.RevisionList);
			Assert.Equal("2020.1", optfile.FileCreatorVersion);
		}

		/// <summary>An option file of version 3005 (plain XML, converted on load), updated where it is.</summary>
		[Fact]
		public void Update_OldPmoptWithoutOutput_WritesPmoptzBesideIt()
		{
			File.WriteAllText("old.pmopt", OldOptfiles.Version3005("<pmp:param id='XF' prefix='X' postfix=''/>", ""));

			string sOutput = Run("-u", "old.pmopt");

			Assert.Contains("s71891000", sOutput);
			domOptfile optfile = new domOptfileReaderUniversal((INotifierInteractive)null).Load(Path.GetFullPath("old.pmoptz"));
			Assert.Equal("Requires " + domApplicationVersion.FullyQualifiedVersionString + " or higher", optfile.Info.SpecialNotes);
		}

		[Fact]
		public void Register_WritesVersionKeys()
		{
			string sOutput = Run("-register");

			Assert.Contains("s71201000 Autodesk Manufacturing Post Processor Utility", sOutput);
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(domApplicationVersion.DefaultVersionRegistryKey))
			{
				Assert.Equal(domApplicationVersion.VersionRegistryName, key.GetValue("CurrentVersion"));
			}
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(domApplicationVersion.VersionRegistryKey))
			{
				Assert.Equal("2020.0.2", key.GetValue("Version"));
				Assert.Equal(domApplicationVersion.Codebase, key.GetValue("Codebase"));
				// PPConsole's own folder, not the runtime's.
				Assert.Equal(s_sExe, key.GetValue("ExecutablePath"));
				Assert.Equal(Path.GetDirectoryName(s_sExe) + "\\", key.GetValue("ConfigDir"));
			}
		}

		[Fact]
		public void MissingOptfile_PrintsFileNotFound()
		{
			File.WriteAllText("part.cut", "GOTO/1\n");

			string sOutput = Run("missing.pmoptz", "part.cut", "out.nc");

			Assert.Contains("FileNotFound " + Path.GetFullPath("missing.pmoptz"), sOutput);
			Assert.False(File.Exists("out.nc"));
		}

		[Fact]
		public void NoArguments_PrintHelp()
		{
			string sOutput = Run();

			Assert.Contains("Autodesk Manufacturing Post Processor Utility", sOutput);
			Assert.EndsWith("Help", sOutput);
		}
	}
}
