/*
 * Each test drives the postprocessor application through its modification manager by command name
 * and then checks the session, optfile or files on disk. Each test gets its own instance, so the
 * constructor builds a fresh temporary folder and application, and Dispose removes the folder.
 * Commands report failures through the exception notification, not by throwing. Run therefore
 * checks the collected reports after every command, and Touch writes the input files the commands
 * read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Session;
using Xunit;

namespace Application.Tests
{
	/// <summary>
	/// Jobs of the postprocessor application (021) run as the program runs them: by command
	/// name through the modification manager.
	/// </summary>
	public class ApplicationTests : IDisposable
	{
		/// <summary>
		/// The GUID in "N" form is 32 hex digits with no hyphens, so parallel instances never share
		/// a folder; Dispose deletes it recursively.
		/// </summary>
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "application-tests-" + Guid.NewGuid().ToString("N"));
		private readonly domApplication m_application;
		/// <summary>
		/// Reports are never cleared, so once one arrives, every later Run in the same test fails
		/// too.
		/// </summary>
		private readonly List<string> m_errors = new List<string>();

		public ApplicationTests()
		{
			Directory.CreateDirectory(m_dir);
			m_application = new domApplication();
			// A failing command is reported, not thrown: collect the reports.
			m_application.NotificationManager.Register(new domNotificationId(eContext.ModificationManager, eAction.Exception),
				a_notification => m_errors.Add(a_notification.Parameters[0].ToString()));
			// This runs through Run, so a failure while setting up the starting session fails the
			// test at construction.
			Run("session new");
		}

		public void Dispose()
		{
			Directory.Delete(m_dir, true);
		}

		/// <summary>
		/// The assertion message joins all reports with newlines, so a failing command stops the
		/// test at the call that caused it.
		/// </summary>
		private void Run(string a_command, params object[] a_parameters)
		{
			m_application.ModificationManager.ExecuteCommand(a_command, a_parameters);
			Assert.True(m_errors.Count == 0, string.Join("\n", m_errors));
		}

		/// <summary>
		/// Parent folders are created first, so nested relative paths such as "cl/a/b/deep.cut"
		/// work. The returned full path is the key the tests later look up in CldataFiles.
		/// </summary>
		private string Touch(string a_relativePath, params string[] a_lines)
		{
			string path = Path.Combine(m_dir, a_relativePath);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllLines(path, a_lines);
			return path;
		}

		[Fact]
		public void FormatWidthChangeIsUndone()
		{
			domFormat format = m_application.Session.Optfile.Formats.Values.Cast<domFormat>().First();
			int width = format.Width;

			// The string form, as the command line of the editor gives it
			m_application.ModificationManager.ExecuteCommand("format width: " + format.Name + ", " + (width + 3));
			Assert.Empty(m_errors);
			Assert.Equal(width + 3, format.Width);

			m_application.ModificationManager.Undo();
			Assert.Equal(width, format.Width);
		}

		[Fact]
		public void ParameterRemoveTakesItsBlockItemsAndTooltipAndIsUndone()
		{
			domOptfile optfile = m_application.Session.Optfile;
			domParameterBase parameter = optfile.Parameters.Values.Cast<domParameterBase>()
				.First(p => domElementFinder.Instance.Find(p, optfile).OfType<IBlockItemParameterRO>().Any());
			// The count is taken before removal and compared after undo, so undo must restore
			// every reference, not only the list entry.
			int used = domElementFinder.Instance.Find(parameter, optfile).Count;
			// The cast passes the array as one argument instead of letting it stand as the whole
			// parameter array.
			Run("debug tooltip add", (object)new[] { parameter.Id });

			Run("parameter remove", optfile.Parameters, parameter);
			Assert.False(optfile.Parameters.ContainsKey(parameter.Id));
			Assert.Empty(domElementFinder.Instance.Find(parameter, optfile).OfType<IBlockItemParameterRO>());
			Assert.False(optfile.DebugTooltipParameters.Contains(parameter.Id));

			m_application.ModificationManager.Undo();
			Assert.True(optfile.Parameters.ContainsKey(parameter.Id));
			Assert.Equal(used, domElementFinder.Instance.Find(parameter, optfile).Count);
			Assert.True(optfile.DebugTooltipParameters.Contains(parameter.Id));
		}

		[Fact]
		public void SessionSavedIsLoadedWithItsCldataTree()
		{
			string cut = Touch("a.cut", "GOTO/1,2,3");
			Run("cldata add", cut);
			Run("cldata create folder", m_application.Session.CldataFiles, "Parts");
			string session = Path.Combine(m_dir, "job.pmp");
			m_application.Session.File = new FileInfo(session);
			m_application.Session.OptfileMain.File = new FileInfo(Path.Combine(m_dir, "job.pmoptz"));
			Run("optfile save");
			Run("session save", session);

			Run("session new");
			Run("session load", session);
			Assert.True(m_application.Session.CldataFiles.ContainsKey(cut));
			Assert.True(m_application.Session.CldataFiles.ContainsKey("Parts"));
		}

		[Fact]
		public void CldataMovedOntoFolderHoldingItKeepsIt()
		{
			string cut = Touch("a.cut", "GOTO/1,2,3");
			Run("cldata add", cut);
			Run("cldata create folder", m_application.Session.CldataFiles, "Parts");
			domCldataFileList parts = ((domCldataFolder)m_application.Session.CldataFiles["Parts"]).CldataFiles;
			Run("cldata add", new[] { cut }, null, parts, 0);

			// The target folder already holds the file, and both asserts require it to stay in the
			// root list and in the folder.
			Run("cldata move to folder", new[] { (domCldataFileObject)m_application.Session.CldataFiles[cut] }, parts);

			Assert.True(m_application.Session.CldataFiles.ContainsKey(cut));
			Assert.True(parts.ContainsKey(cut));
		}

		[Fact]
		public void CldataFolderIsMirroredAsNestedFolders()
		{
			string top = Touch(Path.Combine("cl", "top.cut"), "GOTO/0,0,0");
			string deep = Touch(Path.Combine("cl", "a", "b", "deep.cut"), "GOTO/0,0,0");
			// Folder "a" holds only folder "b" afterwards, as Assert.Single shows, so the .txt
			// file is not added.
			Touch(Path.Combine("cl", "a", "notes.txt"), "not a CLDATA file");

			Run("cldata add folder", Path.Combine(m_dir, "cl"));

			domCldataFileList root = m_application.Session.CldataFiles;
			Assert.True(root.ContainsKey(top));
			domCldataFileList a = ((domCldataFolder)root["a"]).CldataFiles;
			Assert.Single(a.Values.Cast<object>());
			Assert.True(((domCldataFolder)a["b"]).CldataFiles.ContainsKey(deep));
		}

		[Fact]
		public void OptfileNewSavedIsLoaded()
		{
			Run("optfile new");
			domOptfile created = m_application.Session.Optfile;
			Assert.False(created.IsDirty);
			domFormat format = created.Formats.Values.Cast<domFormat>().First();
			Run("format width", format, format.Width + 2);
			string path = Path.Combine(m_dir, "new.pmoptz");
			created.File = new FileInfo(path);
			Run("optfile save");

			Run("optfile new");
			Run("optfile load", path);
			// The old format object now has width + 2, so with width 10 the loaded optfile must
			// show 12.
			Assert.NotSame(created, m_application.Session.Optfile);
			Assert.Equal(format.Width, m_application.Session.Optfile.Formats[format.Id].Width);
		}

		[Fact]
		public void ProcessWritesTheOutputAndCompletes()
		{
			string cut = Touch("part.cut", "GOTO/1,2,3", "GOTO/4,5,6");
			Run("cldata add", cut);
			domCldataFile cldata = (domCldataFile)m_application.Session.CldataFiles[cut];

			INotification completed = null;
			// Completion is signalled from the notification handler, and the test waits at most
			// 30000 ms (30 s) for it.
			ManualResetEvent done = new ManualResetEvent(false);
			m_application.NotificationManager.Register(new domNotificationId(eContext.Processor, eAction.Completed), a_notification =>
			{
				completed = a_notification;
				done.Set();
			});
			Run("application process", new List<domCldataFileObject> { cldata });

			Assert.True(done.WaitOne(30000));
			Assert.Equal(0, completed.Parameters[2]);
			string output = completed.Parameters[3].ToString();
			// The two GOTO lines of the input must give exactly two lines in the output file.
			Assert.Equal(2, File.ReadAllLines(output).Length);
			Assert.True(cldata.ContainsOutputFile(output));
		}

		[Fact]
		public void DeadFunctionColumnsAreRemovedAndTheLiveOnesKept()
		{
			domOptfile optfile = m_application.Session.Optfile;
			domTable table = domTableFactory.Instance.CreateTable(domGuid.Create(), "Tools", eTableType.Tool);
			// Of the four function columns, only Header and Footer are defined in the script, so
			// Gone and Lost must go and the remaining order must be kept.
			foreach (string function in new[] { "Gone", "Header", "Lost", "Footer" })
			{
				table.Columns.Add(domBlockListFactory.Instance.CreateColumn(domBlockListFactory.Instance.CreateColumnValueHolder(
					eParameterValueHolderType.Function, function, optfile.Parameters, optfile.Commands)));
			}
			optfile.Tables.Add(table);
			optfile.Script.Text = "function Header()\n{\n}\nfunction Footer()\n{\n}\n";

			Run("remove dead function links", optfile, null);

			Assert.Equal(new object[] { "Header", "Footer" }, table.Columns.Items.Select(c => ((domColumn)c).ValueHolder.Value).ToArray());
		}
	}
}
