/*
 * Searches .pmopt files named on the command line for a text and prints each match, or, with the
 * dumpinfo key, writes one tab-separated row of computed values per file. Main reads the
 * arguments, sets the shared static state, then sends each path from GetAllFileNames through
 * FindInFile and hands the result to ProcessFindResults. With a positive p key, files are handled
 * as tasks in batches of that size. Each batch is awaited before the next one starts. Counters and
 * console output are shared by all tasks and guarded by Interlocked and s_lock.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading;
using System.Threading.Tasks;

using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Utilities;


namespace Veltelio.Postprocessor.Main.PostFinder
{
	class Program
	{
		/// <summary>
		/// Match, read-file and error counts for the final summary, changed with Interlocked
		/// because tasks may run at the same time.
		/// </summary>
		private static int s_iFound = 0;
		private static int s_iFiles = 0;
		private static int s_iErrors = 0;
		private static domFinderSettings s_settings;
		private static string s_sText;
		private static List<string> s_processedFiles;
		private static bool s_bDumpInfo = false;
		private static System.Collections.Generic.IEnumerable<ExpressionField> s_fields;
		/// <summary>
		/// Guards s_processedFiles and keeps one file's output lines together.
		/// </summary>
		private static readonly object s_lock = new object();
		private static readonly domOptfileReaderUniversal s_reader = new domOptfileReaderUniversal(null);
		private static StreamWriter s_out;

		private static void PrintStartBanner()
		{
			var fi = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetCallingAssembly().Location);
			Console.WriteLine(fi.ProductName + Environment.NewLine + fi.LegalCopyright);
		}

		private static void Main(string[] a_args)
		{
			Console.OutputEncoding = System.Text.Encoding.Default;

			s_processedFiles = new List<string>();

			PrintStartBanner();

			var parser = uCommandLineParser.Inst;
			parser.KeyValueSeparator = "=";
			parser.Parse(a_args);

			// Arguments[0] is the search text, so at least one path must follow it.
			if (parser.Arguments.Count < 2 || parser.Keys.ContainsKey("h"))
			{
				Console.WriteLine(Properties.Resources.Help);
				return;
			}

			// Batch size for parallel work; a missing key or 0 means files are processed one after
			// another.
			int iMax = parser.Keys.ContainsKey("p") ? int.Parse(parser.Keys["p"]) : 0;

			s_sText = parser.Arguments[0];

			{
				s_bDumpInfo = parser.Keys.ContainsKey("dumpinfo");
				if (s_bDumpInfo)
				{
					s_out = new StreamWriter(parser.Keys["dumpinfo"]);

					// Each ';'-separated piece becomes a column: its text is the header, and its
					// compiled dynamic-LINQ lambda runs on the loaded domOptfile. For example,
					// "a;b" gives headers File, a, b.
					s_fields = s_sText.Split(';')
						.Select(s => new ExpressionField
						{
							Header = s,
							Expression = DynamicExpressionParser.ParseLambda<domOptfile, object>(ParsingConfig.Default, false, s).Compile()
						});

					s_out.WriteLine("File" + "\t" + string.Join("\t", s_fields.Select(e => e.Header)));
				}
			}

			var results = GetAllFileNames(parser);

			// Built before any file is processed because FindInFile reads it; GetAllFileNames is
			// lazy, so no path has been enumerated yet.
			s_settings = new domFinderSettings(
					!parser.Keys.ContainsKey("i"),
					parser.Keys.ContainsKey("w"),
					parser.Keys.ContainsKey("o"),
					parser.Keys.ContainsKey("e"),
					false
				);

			if (iMax > 0)
			{
				// GetTaskBunches starts a batch's tasks only when the loop asks for it, so at most
				// iMax files are in flight.
				foreach (var b in GetTaskBunches(results, iMax))
					Task.WaitAll(b);
			}
			else
			{
				foreach (var sOptfile in results)
					ProcessFindResults(FindInFile(sOptfile));
			}
			if (s_out != null)
				s_out.Close();
			Console.WriteLine();
			Console.WriteLine(Veltelio.Postprocessor.CommonResources.Properties.Strings.s71957000, s_iFound, s_iFiles, s_iErrors);
			// Exit code 0 means at least one match (with dumpinfo, at least one row written), 1 means
			// files were read but nothing matched, 2 means no file was read without error.
			if (s_iFound > 0 || (s_bDumpInfo && s_iFiles > 0))
				Environment.ExitCode = 0;
			else if (s_iFiles > 0)
				Environment.ExitCode = 1;
			else
				Environment.ExitCode = 2;
		}

		static IEnumerable<string> GetAllFileNames(uCommandLineParser a_parser)
		{
			// The first MoveNext skips the search text.
			var itr = a_parser.Arguments.GetEnumerator();
			itr.MoveNext();
			while (itr.MoveNext())
			{
				string path = itr.Current;
				string mask; SearchOption so = SearchOption.TopDirectoryOnly;
				if (Directory.Exists(path))
				{
					mask = "*";
					if (a_parser.Keys.ContainsKey("s"))
						so = SearchOption.AllDirectories;
				}
				else
				{
					path = System.IO.Path.GetDirectoryName(itr.Current);
					if (string.IsNullOrEmpty(path))
						path = Directory.GetCurrentDirectory();
					else
						path = System.IO.Path.GetFullPath(path);
					mask = System.IO.Path.GetFileName(itr.Current);
				}

				// The case-insensitive prefix test also passes extensions such as ".PMOPT".
				foreach (string result in
					Directory.EnumerateFiles(path, mask, so).Where(s => System.IO.Path.GetExtension(s).ToLowerInvariant().StartsWith(".pmopt")))
					yield return result;
			}
		}

		private struct ExpressionField
		{
			public string Header;
			public Func<domOptfile, object> Expression;
		}

		static IEnumerable<Task[]> GetTaskBunches(IEnumerable<string> a_files, int a_iMax)
		{
			var bunch = new List<Task>();
			foreach (var s in a_files)
			{
				// The continuation is what goes into the batch, so WaitAll also waits for the
				// printing.
				bunch.Add(Task<FindResult>.Factory.StartNew(o => FindInFile(o.ToString()), s).ContinueWith(t => ProcessFindResults(t.Result)));
				if (bunch.Count == a_iMax)
				{
					yield return bunch.ToArray<Task>();
					bunch.Clear();
				}
			}
			if (bunch.Count > 0)
				yield return bunch.ToArray<Task>();
		}

		/// <summary>
		/// FindInFile fills exactly one of Result, Exception or Fields.
		/// </summary>
		private class FindResult
		{
			public string Optfile;
			public domFindResultList Result;
			public Exception Exception;
			public IEnumerable<string> Fields;
		}

		/// <summary>
		/// Load, search and evaluation errors come back in the result instead of being thrown, so a
		/// continuation can read t.Result.
		/// </summary>
		private static FindResult FindInFile(string a_sOpt)
		{
			try
			{
				var opt = s_reader.Load(a_sOpt);
				if (s_bDumpInfo)
				{
					return new FindResult
					{
						Optfile = a_sOpt,
						Fields = s_fields.Select(x => x.Expression(opt).ToString()).ToList()
					};
				}

				var finder = new domTextFinder();
				var results = finder.Find(s_sText, s_settings, opt);
				
				// A file with no matches is counted as read; only files with matches are printed.
				return new FindResult { Optfile = a_sOpt, Result = results};
			}
			catch (Exception e)
			{
				return new FindResult { Optfile = a_sOpt, Exception = e };
			}
		}

		private static void ProcessFindResults(FindResult a_findResult)
		{
			if (a_findResult == null)
				return;
			lock (s_lock)
			{
				// A file reached through two arguments is handled only once, by whichever result
				// gets here first.
				if (s_processedFiles.Contains(a_findResult.Optfile))
					return;
				s_processedFiles.Add(a_findResult.Optfile);
			}
			// Failed files go into s_iErrors and not into s_iFiles.
			if (a_findResult.Exception != null)
			{
				Interlocked.Increment(ref s_iErrors);
				lock (s_lock)
				{
					Console.WriteLine();
					Console.WriteLine(a_findResult.Optfile);
					Console.WriteLine("\terror: " + a_findResult.Exception.Message);
				}
			}
			else
			{
				Interlocked.Increment(ref s_iFiles);
				lock (s_lock)
				{
					if (a_findResult.Fields != null)
					{
						if (s_out != null)
							s_out.WriteLine(a_findResult.Optfile + "\t" + string.Join("\t", a_findResult.Fields));
					}
					else if (a_findResult.Result.Count > 0)
					{
						Console.WriteLine();
						Console.WriteLine(a_findResult.Optfile);
						foreach (domFindTextInfo res in a_findResult.Result)
						{
							// s_iFound counts individual matches, so a file with three hits adds
							// three.
							Interlocked.Increment(ref s_iFound);
							Console.WriteLine("\t" + res.Description);
						}
					}
				}
			}
		}
	}
}
