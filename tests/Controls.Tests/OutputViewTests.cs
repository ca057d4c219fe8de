using System;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.OutputView;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Xunit;

namespace Veltelio.Postprocessor.Controls.Tests
{
	/// <summary>The output views (031): the debug view reads its commands from a .dppdbg database beside the NC file; the plain view loads a large file, finds text and goes to a line.</summary>
	public class OutputViewTests : IDisposable
	{
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "outputview-tests-" + Guid.NewGuid().ToString("N"));

		private readonly SynchronizationContext m_previousContext = SynchronizationContext.Current;
		private readonly QueueContext m_context = new QueueContext();

		public OutputViewTests()
		{
			Directory.CreateDirectory(m_dir);
		}

		public void Dispose()
		{
			SynchronizationContext.SetSynchronizationContext(m_previousContext);
			Directory.Delete(m_dir, true);
		}

		/// <summary>Runs the completions the providers' workers post on the test thread, in order, as the program's UI thread does.</summary>
		private sealed class QueueContext : SynchronizationContext
		{
			private readonly BlockingCollection<Action> m_queue = new BlockingCollection<Action>();

			public override void Post(SendOrPostCallback d, object state)
			{
				m_queue.Add(() => d(state));
			}

			public override SynchronizationContext CreateCopy()
			{
				return this;
			}

			public void RunUntil(Func<bool> a_condition)
			{
				DateTime l_end = DateTime.Now.AddSeconds(20);
				Action l_action;
				while (!a_condition())
				{
					Assert.True(DateTime.Now < l_end, "timed out");
					if (m_queue.TryTake(out l_action, 50))
					{
						l_action();
					}
				}
			}
		}

		private static void Execute(SQLiteConnection a_connection, string a_sql, params object[] a_values)
		{
			using (SQLiteCommand l_command = new SQLiteCommand(a_sql, a_connection))
			{
				for (int i = 0; i < a_values.Length; i++)
				{
					l_command.Parameters.AddWithValue("@p" + i, a_values[i]);
				}
				l_command.ExecuteNonQuery();
			}
		}

		[Fact]
		public void DebugView_ReadsTheCommandsOfTheDatabaseWithTheirText()
		{
			domOptfile l_optfile = domOptfileFactory.Instance.CreateOptfile();
			domParameterUser l_param = domParameterFactory.Instance.CreateParameterUser(domGuid.Create(), "X Coord", eValueType.Real, eNcbUnits.Linear);
			l_optfile.Parameters.Add(l_param);

			// NC text: "O1000" at 0, "G01 " at 7 and "X10." at 11, "M30" at 17.
			string l_ncPath = Path.Combine(m_dir, "out.tap");
			File.WriteAllText(l_ncPath, "O1000\r\nG01 X10.\r\nM30\r\n");
			string l_dbPath = l_ncPath + ".dppdbg";
			using (SQLiteConnection l_db = new SQLiteConnection("Data Source=" + l_dbPath + ";"))
			{
				l_db.Open();
				Execute(l_db, "CREATE TABLE general(id TEXT, value DOUBLE)");
				Execute(l_db, "INSERT INTO general VALUES('0', 1.0)");
				Execute(l_db, "CREATE TABLE optfiles(name TEXT)");
				Execute(l_db, "INSERT INTO optfiles VALUES('main')");
				// The reader takes values of the enumerated records as they come: INT columns give Int32, INTEGER ones Int64.
				Execute(l_db, "CREATE TABLE responses(optfile INT, code TEXT, advanced_function TEXT, active_flag INT, line_count INT, deleted_flag INT, first_line INT)");
				Execute(l_db, "CREATE TABLE blocks(command INT, nested TEXT, type INT, idx INT, line INT, start INTEGER)");
				Execute(l_db, "CREATE TABLE block_items(type INT, text_start INT, text_length INT, block INT, name_key TEXT, line INT)");
				// rowid 3 is a deleted command and rowid 4 an inactive one: the view shows neither.
				object[][] l_responses = { new object[] { "PS", 1, 0, 0 }, new object[] { "LM", 1, 0, 1 }, new object[] { "CO", 1, 1, 2 }, new object[] { "ON", 0, 0, 2 }, new object[] { "PE", 1, 0, 2 } };
				foreach (object[] r in l_responses)
				{
					Execute(l_db, "INSERT INTO responses VALUES(1, @p0, '', @p1, 1, @p2, @p3)", r);
				}
				Execute(l_db, "INSERT INTO blocks VALUES(1, '', 0, 0, 0, 1), (2, '', 0, 0, 1, 2), (5, '', 0, 0, 2, 5)");
				Execute(l_db, "INSERT INTO block_items VALUES(0, 0, 5, 1, '', 0), (0, 7, 4, 2, '', 1), (1, 11, 4, 2, @p0, 1), (0, 17, 3, 5, '', 2)", l_param.Id);
			}

			using (uicDebugOutputView l_view = new uicDebugOutputView(l_optfile))
			{
				l_view.Size = new System.Drawing.Size(400, 300);
				SynchronizationContext.SetSynchronizationContext(m_context);
				l_view.LoadFile(l_dbPath);
				bool l_loaded = false;
				l_view.DataProvider.Completed += (sender, args) => l_loaded = true;
				m_context.RunUntil(() => l_loaded);

				Assert.Equal(3, l_view.TotalTextLinesCount);
				Assert.Equal(new[] { "PS:O1000", "LM:G01 X10.", "PE:M30" }, l_view.Data.Commands.Select(c => c.Id + ":" + c));
				dbgParameter l_x = l_view.Data.Commands[1].Blocks[0].OfType<dbgParameter>().Single();
				Assert.Equal("X Coord", l_x.Name);
				// Line 2 belongs to the fifth response, after the deleted and the inactive one.
				Assert.Equal(4, l_view.GetCommandNumber(2));
			}
		}

		[Fact]
		public void NormalView_LoadsALargeFileFindsTextAndGoesToALine()
		{
			// 10000 lines of about 60 bytes, so the line index is built over several 256 KB blocks.
			string l_path = Path.Combine(m_dir, "large.tap");
			StringBuilder l_text = new StringBuilder();
			for (int i = 0; i < 9999; i++)
			{
				l_text.AppendFormat("N{0:00000} G01 X{0}.000 Y{0}.500 Z-1.000 F1000 (LINEAR MOVE)\r\n", i);
			}
			l_text.Append("N09999 M30\r\n");
			File.WriteAllText(l_path, l_text.ToString());

			using (uicNormalOutputView l_view = new uicNormalOutputView())
			{
				l_view.Size = new System.Drawing.Size(400, 300);
				SynchronizationContext.SetSynchronizationContext(m_context);
				l_view.LoadFile(l_path);
				bool l_loaded = false;
				l_view.DataProvider.Completed += (sender, args) => l_loaded = true;
				m_context.RunUntil(() => l_loaded);
				Assert.Equal(10000, l_view.TotalLinesCount);

				// The hit lies in the last line.
				eSearchResultType l_result = eSearchResultType.Canceled;
				bool l_finished = false;
				l_view.SearchFinished += (sender, args) => { l_result = args.Element; l_finished = true; };
				l_view.SearchProvider.FindText("m30", new uicSearchSettings(false, false, false, false));
				m_context.RunUntil(() => l_finished);
				Assert.Equal(eSearchResultType.Successful, l_result);
				Assert.Equal(new uicTextSelectionPosition(9999, 7), l_view.Selection.Start);
				Assert.Equal("M30", l_view.SelectedText);

				l_view.GoToLine(5000);
				Assert.Equal(new uicTextSelectionPosition(5000, 0), l_view.Selection.Start);
				Assert.Equal(4999, l_view.TopVisibleLinePosition);
				// The line cache has been reloaded around the new position.
				Assert.StartsWith("N05000 ", l_view.Lines.Single(l => l.Position == 5000).Text);
			}
		}

		[Fact]
		public void NormalView_FindsTextInTheLastLineWithoutWrapAround()
		{
			string l_path = Path.Combine(m_dir, "short.tap");
			File.WriteAllText(l_path, "G01 X10.\r\n");

			using (uicNormalOutputView l_view = new uicNormalOutputView())
			{
				SynchronizationContext.SetSynchronizationContext(m_context);
				l_view.LoadFile(l_path);
				m_context.RunUntil(() => !l_view.DataProvider.IsBusy);

				// the search runs up to the text length, which is the end of the file
				TextSearchResult l_result = l_view.SearchText("X10", new uicSearchSettings(false, false, false, false));
				Assert.Equal(eSearchResultType.Successful, l_result.Type);
				Assert.Equal(new uicTextSelectionPosition(0, 4), l_result.Result.Start);
			}
		}

		[Fact]
		public void ComparerView_ComparesThePairLoadedWhileAComparisonRuns()
		{
			string[] l_paths = new[] { "old1.tap", "old2.tap", "new1.tap", "new2.tap" }.Select(n => Path.Combine(m_dir, n)).ToArray();
			File.WriteAllLines(l_paths[0], new[] { "O1", "O2" });
			File.WriteAllLines(l_paths[1], new[] { "O1", "O2" });
			File.WriteAllLines(l_paths[2], new[] { "N1", "N2", "N3" });
			File.WriteAllLines(l_paths[3], new[] { "N1", "M2", "N3" });

			using (uicComparerOutputFileControl l_control = new uicComparerOutputFileControl())
			{
				uicComparerDataProviderNormal l_provider = (uicComparerDataProviderNormal)typeof(uicComparerOutputFileControl)
					.GetField("m_dataProvider", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(l_control);
				SynchronizationContext.SetSynchronizationContext(m_context);
				l_control.LoadFiles(l_paths[0], l_paths[1]);
				// the first comparison has compared its two lines but has not completed
				Assert.True(SpinWait.SpinUntil(() => l_control.DiffRuler2.LinesCount == 2, 10000));
				l_control.LoadFiles(l_paths[2], l_paths[3]);
				m_context.RunUntil(() => !l_provider.IsBusy);

				Assert.Equal(new[] { "N1", "N2", "N3" }, l_control.Lines1.Select(l => l.Text));
				Assert.Equal(new[] { "N1", "M2", "N3" }, l_control.Lines2.Select(l => l.Text));
			}
		}
	}
}
