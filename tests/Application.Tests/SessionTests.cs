/*
 * Each test works in its own temp directory, which Dispose deletes recursively. Files created with
 * Touch exist on disk, so they can be added to sessions and saved. CreateSession builds a session
 * through the shared factory: a.cut at the root, b.cut in folder "Parts", and three outputs. The
 * model tests check that the session's collections are keyed by path or folder name, reach into
 * folders, and follow removes, clears and renames. The persistence tests save the session to a
 * .pmp file, read the XML back through domSessionReaderUniversal, and compare the two sessions
 * field by field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Session;
using Xunit;

namespace Application.Tests
{
	/// <summary>
	/// The session model (CLDATA tree, outputs) and its *.pmp save and load.
	/// </summary>
	public class SessionTests : IDisposable
	{
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "session-tests-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// The factory is the shared singleton from domFactory, not a new instance per test.
		/// </summary>
		private readonly domSessionFactory m_factory = domFactory<domSessionFactory>.Instance;

		public SessionTests()
		{
			Directory.CreateDirectory(m_dir);
		}

		public void Dispose()
		{
			Directory.Delete(m_dir, true);
		}

		private string Touch(string a_name)
		{
			string path = Path.Combine(m_dir, a_name);
			// The file's own name is written as its content, only so that the file exists.
			File.WriteAllText(path, a_name);
			return path;
		}

		/// <summary>
		/// A session with a.cut at the root and b.cut in folder "Parts"; a.cut has an output and
		/// its debug companion, b.cut one output.
		/// </summary>
		private domSession CreateSession(out domCldataFolder a_folder)
		{
			domSession session = m_factory.CreateSession("Job");
			domCldataFile a = m_factory.CreateCldataFile(Touch("a.cut"), 0);
			session.CldataFiles.Add(a);
			// The 1 given here comes back as the folder's Index after a reload.
			a_folder = m_factory.CreateCldataFolder("Parts", 1);
			session.CldataFiles.Add(a_folder);
			domCldataFile b = m_factory.CreateCldataFile(Touch("b.cut"), 0);
			a_folder.CldataFiles.Add(b);

			a.AddOutputFile(m_factory.CreateOutputFileNormal(Touch("a.tap"), session.OptfileMain, false));
			// The debug output is created with true, and after a reload it is expected to report
			// HasErrors.
			a.AddOutputFile(m_factory.CreateOutputFileDebug(Touch("a.tap.dppdbg"), session.OptfileMain, true));
			b.AddOutputFile(m_factory.CreateOutputFileNormal(Touch("b.tap"), session.OptfileMain, false));
			return session;
		}

		private domSession Load(string a_path, List<string> a_warnings = null)
		{
			// Each load gets a fresh notification manager. Warnings go to OnWarning, and when no
			// list is given the null-conditional add drops them.
			domSessionReaderUniversal reader = new domSessionReaderUniversal(new domNotificationManager());
			reader.OnWarning += (message) => a_warnings?.Add(message);
			XmlDocument document = new XmlDocument();
			document.Load(a_path);
			return reader.Load(document);
		}

		#region model
		[Fact]
		public void FilesAndFindFileReachIntoFolders()
		{
			domSession session = CreateSession(out domCldataFolder folder);

			// Files flattens the tree: root files first, then a.cut's sibling b.cut from inside
			// Parts.
			Assert.Equal(new[] { "a.cut", "b.cut" }, session.CldataFiles.Files.Select(o => o.Name));
			domCldataFile b = session.CldataFiles.FindFile(Path.Combine(m_dir, "b.cut"));
			// A found file's Parent is the folder's collection, not the folder itself.
			Assert.Same(folder.CldataFiles, b.Parent);
			Assert.Same(session, b.ParentSession);
			Assert.True(session.CldataFiles.ContainsName("Parts"));
		}

		[Fact]
		public void SessionOutputFilesRemoveAndClearActOnOwningLists()
		{
			domSession session = CreateSession(out domCldataFolder folder);
			domCldataFile a = session.CldataFiles.FindFile(Path.Combine(m_dir, "a.cut"));
			string debug = Path.Combine(m_dir, "a.tap.dppdbg");

			// The session's output view spans all outputs of all cldata files, including those
			// inside folders: two on a.cut and one on b.cut.
			Assert.Equal(3, session.OutputFiles.Count);
			Assert.True(session.OutputFiles[debug].IsDebug);
			// The output's Parent is a's output list, and that list's Parent is a.
			Assert.Same(a, session.OutputFiles[debug].Parent.Parent);

			// Removing through the session view also removes the output from the owning file's
			// list.
			Assert.True(session.OutputFiles.Remove(debug));
			Assert.False(a.ContainsOutputFile(debug));
			Assert.Equal(2, session.OutputFiles.Count);

			// The folder's view holds only b.tap, so clearing it leaves a.tap alone.
			folder.OutputFiles.Clear();
			Assert.Equal(new[] { Path.Combine(m_dir, "a.tap") }, session.OutputFiles.Keys);

			session.OutputFiles.Clear();
			Assert.Empty(a.OutputFiles);
		}

		[Fact]
		public void RenamesMoveTheKeys()
		{
			domSession session = CreateSession(out domCldataFolder folder);
			string oldPath = Path.Combine(m_dir, "a.cut");
			string newPath = Path.Combine(m_dir, "c.cut");

			// Setting File re-keys the entry, so the old path no longer finds it.
			session.CldataFiles[oldPath].File = new FileInfo(newPath);
			Assert.False(session.CldataFiles.ContainsKey(oldPath));
			Assert.Equal("c.cut", session.CldataFiles[newPath].Name);

			folder.Name = "Other";
			Assert.Same(folder, session.CldataFiles["Other"]);

			domOutputFileBase output = session.OutputFiles[Path.Combine(m_dir, "b.tap")];
			output.File = new FileInfo(Path.Combine(m_dir, "d.tap"));
			Assert.True(folder.OutputFiles.ContainsKey(Path.Combine(m_dir, "d.tap")));
		}
		#endregion

		#region persistence
		[Fact]
		public void SaveThenLoadGivesTheSameSession()
		{
			domSession session = CreateSession(out domCldataFolder folder);
			session.OptfileMain.Script.Text = "function Clamp() {}";
			// The main option file is saved first, so the session can record its path.
			session.OptfileMain.Save(Path.Combine(m_dir, "mill.pmoptz"));
			session.OutputFolder = m_dir;
			session.OutputExtension = "nc";
			session.OutputNameTemplate = "%name";
			session.UseCldataFolder = false;
			session.UseOptfileExtension = false;
			session.UseOptfileOutputNameTemplate = false;
			domOutputFileBase saved = session.OutputFiles[Path.Combine(m_dir, "b.tap")];
			saved.ReProcessOnSourceModification = true;
			saved.SplitPart = 2;
			string path = Path.Combine(m_dir, "job.pmp");
			// Save is given a file path here, and the loaded session keeps that path as its File.
			session.Save(path);

			domSession loaded = Load(path);

			Assert.Equal(path, loaded.File.FullName);
			Assert.Equal(new object[] { "Job", eSessionType.eSessionOnly, m_dir, "nc", "%name", false, false, false },
				new object[] { loaded.Name, loaded.Type, loaded.OutputFolder, loaded.OutputExtension, loaded.OutputNameTemplate,
					loaded.UseCldataFolder, loaded.UseOptfileExtension, loaded.UseOptfileOutputNameTemplate });
			Assert.Equal(session.OptfileMain.File.FullName, loaded.OptfileMain.File.FullName);
			// After a load, Optfile is the same object as OptfileMain.
			Assert.Same(loaded.OptfileMain, loaded.Optfile);
			Assert.Equal("function Clamp() {}", loaded.Optfile.Script.Text.Trim());

			domCldataFolder loadedFolder = (domCldataFolder)loaded.CldataFiles["Parts"];
			Assert.Equal(1, loadedFolder.Index);
			Assert.Equal(new[] { "b.cut" }, loadedFolder.CldataFiles.Files.Select(o => o.Name));
			// The output keys match in order as well as content.
			Assert.Equal(session.OutputFiles.Keys, loaded.OutputFiles.Keys);
			domOutputFileBase output = loaded.OutputFiles[Path.Combine(m_dir, "b.tap")];
			Assert.True(output.ReProcessOnSourceModification);
			Assert.Equal(2, output.SplitPart);
			Assert.True(loaded.OutputFiles[Path.Combine(m_dir, "a.tap.dppdbg")].HasErrors);
			// Loaded outputs share the loaded main option file instance rather than holding their
			// own copies.
			Assert.Same(loaded.OptfileMain, output.OptionFile);
		}

		[Fact]
		public void SessionAndFilesSaveCopiesIntoTheFolder()
		{
			domSession session = CreateSession(out domCldataFolder folder);
			session.OptfileMain.Save(Path.Combine(m_dir, "mill.pmoptz"));
			session.Type = eSessionType.eSessionAndFiles;
			string target = Directory.CreateDirectory(Path.Combine(m_dir, "Pack")).FullName;
			// For eSessionAndFiles, Save is given a folder. It writes the session as Pack.pmp,
			// named after that folder, and copies the option file and cldata files into it.
			session.Save(target);

			domSession loaded = Load(Path.Combine(target, "Pack.pmp"));

			Assert.Equal(Path.Combine(target, "mill.pmoptz"), loaded.OptfileMain.File.FullName);
			// A cldata file's Id is its full path, so the copied files carry the target folder.
			Assert.Equal(new[] { Path.Combine(target, "a.cut"), Path.Combine(target, "b.cut") },
				loaded.CldataFiles.Files.Select(o => o.Id));
			Assert.Equal(eSessionType.eSessionAndFiles, loaded.Type);
		}

		[Fact]
		public void MissingCldataFileIsReportedAndLeftOut()
		{
			domSession session = CreateSession(out domCldataFolder folder);
			string path = Path.Combine(m_dir, "job.pmp");
			session.Save(path);
			// b.cut is removed only after saving, so the saved session still refers to it.
			File.Delete(Path.Combine(m_dir, "b.cut"));
			List<string> warnings = new List<string>();

			domSession loaded = Load(path, warnings);

			// One warning names the missing file, and the load goes on without it.
			Assert.Single(warnings);
			Assert.Contains(Path.Combine(m_dir, "b.cut"), warnings[0]);
			Assert.Equal(new[] { "a.cut" }, loaded.CldataFiles.Files.Select(o => o.Name));
		}
		#endregion
	}
}
