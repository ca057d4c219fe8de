/*
 * Runs the PostFinder executable as a separate process over a temporary folder of option files and
 * checks its standard output, its exit code and the file it dumps. The constructor saves three
 * files: two with the parameter 'Clamp Pressure' and one with 'Spindle Load', each with one
 * revision that names its author. Dispose deletes the folder. Run quotes each argument, starts the
 * program directly or through mono, and returns the output and the exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Xunit;

namespace PostFinder.Tests
{
	/// <summary>
	/// PostFinder.exe run as a user runs it, on option files the test writes. Program.Main sets
	/// Console.OutputEncoding, which under Mono replaces a Console.SetOut writer, so the output is
	/// read from the process.
	/// </summary>
	public class PostFinderTests : IDisposable
	{
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "postfinder-tests-" + Guid.NewGuid().ToString("N"));

		public PostFinderTests()
		{
			Directory.CreateDirectory(m_dir);
			Save("a", "alice", "Clamp Pressure");
			Save("b", "bob", "Clamp Pressure");
			Save("c", "carol", "Spindle Load");
		}

		public void Dispose()
		{
			Directory.Delete(m_dir, true);
		}

		private void Save(string a_sName, string a_sAuthor, string a_sParameter)
		{
			domOptfile optfile = domOptfileFactory.Instance.CreateOptfile();
			// the author is stored with the revisions, as the application adds them
			optfile.Info.RevisionList.Add(domOptfileFactory.Instance.CreateRevision(eRevisionAction.Created, DateTime.Now, a_sAuthor, "tests", "1.0", a_sName, ""));
			domParameterUser param = domParameterFactory.Instance.CreateParameterUser(domGuid.Create(), a_sParameter, eValueType.Real, eNcbUnits.Linear);
			param.Format = optfile.Formats["0"];
			optfile.Parameters.Add(param);
			optfile.Save(Path.Combine(m_dir, a_sName + ".pmoptz"));
		}

		private static int Run(out string a_sOutput, params string[] a_args)
		{
			string sExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PostFinder.exe");
			// Each argument is wrapped in double quotes, so values with spaces, such as Clamp
			// Pressure, stay a single argument.
			string sArgs = string.Join(" ", Array.ConvertAll(a_args, s => "\"" + s + "\""));
			// The Mono.Runtime type exists only under Mono, where the exe is passed to the mono
			// launcher instead of being started directly.
			var info = Type.GetType("Mono.Runtime") != null
				? new ProcessStartInfo("mono", "\"" + sExe + "\" " + sArgs)
				: new ProcessStartInfo(sExe, sArgs);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			using (Process process = Process.Start(info))
			{
				// The output is read to the end before WaitForExit, so a full pipe cannot block
				// the child while the test waits. U+FEFF byte order marks that come from the
				// console encoding are removed.
				a_sOutput = process.StandardOutput.ReadToEnd().Replace("\uFEFF", "");
				process.WaitForExit();
				return process.ExitCode;
			}
		}

		private static int CountOf(string a_sText, string a_sPart)
		{
			// Counts non-overlapping occurrences from the length removed: 'ab ab' with 'ab' loses
			// 4 characters, and 4 / 2 = 2.
			return (a_sText.Length - a_sText.Replace(a_sPart, "").Length) / a_sPart.Length;
		}

		[Fact]
		public void SearchPrintsEachMatchAndTheSummary()
		{
			// The search term comes first and the folder second. Files a and b must be listed and
			// c must not.
			int iExit = Run(out string sOut, "Clamp Pressure", m_dir, "-e");
			Assert.Equal(0, iExit);
			Assert.Contains(Path.Combine(m_dir, "a.pmoptz"), sOut);
			Assert.Contains(Path.Combine(m_dir, "b.pmoptz"), sOut);
			Assert.DoesNotContain(Path.Combine(m_dir, "c.pmoptz"), sOut);
			Assert.Equal(2, CountOf(sOut, "\tParameter 'Clamp Pressure' name"));
			Assert.Contains("s71957000 2 3 0", sOut);
		}

		[Fact]
		public void SearchWithoutMatchGivesExitCode1AndIgnoreCaseMatches()
		{
			// Without i the lower-case term matches nothing and the exit code is 1; with -ei both
			// files match again.
			Assert.Equal(1, Run(out string sOut, "clamp pressure", m_dir, "-e"));
			Assert.Contains("s71957000 0 3 0", sOut);
			Assert.Equal(0, Run(out sOut, "clamp pressure", m_dir, "-ei"));
			Assert.Contains("s71957000 2 3 0", sOut);
		}

		[Fact]
		public void ParallelSearchGivesTheSequentialResult()
		{
			Run(out string sSequential, "Clamp Pressure", m_dir, "-e");
			Assert.Equal(0, Run(out string sParallel, "Clamp Pressure", m_dir, "-e", "-p=2"));
			// the order of the files may differ, the lines may not
			string[] sequential = sSequential.Split('\n'), parallel = sParallel.Split('\n');
			// After sorting, the two outputs compare as the same lines with the same counts,
			// whatever order the files were finished in.
			Array.Sort(sequential);
			Array.Sort(parallel);
			Assert.Equal(sequential, parallel);
		}

		[Fact]
		public void DumpInfoWritesOneRowPerFile()
		{
			string sTsv = Path.Combine(m_dir, "info.tsv");
			Run(out string sOut, "-dumpinfo=" + sTsv, "Info.CreatedBy;Info.RevisionList.Count", m_dir);
			string[] lines = File.ReadAllLines(sTsv);
			Assert.Equal("File\tInfo.CreatedBy\tInfo.RevisionList.Count", lines[0]);
			// One header row plus one row per option file, so three files give four lines. b's row
			// shows its revision author and a revision count of 1.
			Assert.Equal(4, lines.Length);
			Assert.Contains(Path.Combine(m_dir, "b.pmoptz") + "\tbob\t1", string.Join("\n", lines));
			Assert.Contains("s71957000 0 3 0", sOut);
		}

		[Fact]
		public void DumpInfoThatWritesRowsGivesExitCode0()
		{
			Assert.Equal(0, Run(out string sOut, "-dumpinfo=" + Path.Combine(m_dir, "info.tsv"), "Info.CreatedBy", m_dir));
		}

		[Fact]
		public void CorruptFileIsCountedAsAnError()
		{
			string sCorrupt = Path.Combine(m_dir, "d.pmoptz");
			File.WriteAllText(sCorrupt, "not an option file");
			// The corrupt file leaves the exit code at 0 because the two matches remain. Its path
			// is followed by a tab-indented error line, and the last figure of the summary goes
			// from 0 to 1.
			Assert.Equal(0, Run(out string sOut, "Clamp Pressure", m_dir, "-e"));
			Assert.Contains(sCorrupt + Environment.NewLine + "\terror: ", sOut);
			Assert.Contains("s71957000 2 3 1", sOut);
		}
	}
}
