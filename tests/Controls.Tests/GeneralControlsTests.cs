/*
 * Tests the comparison text controller, the text search provider and the search toolbar without
 * showing any form. ComparerControl joins two comparer panes. The controller's Update fills both
 * panes' lines and diff markers: synchronously when AsyncMode is false, or on a worker that posts
 * its completion to the current SynchronizationContext when it is true. HeldContext holds those
 * posts until the test runs them. The search test clears the context while a search starts and
 * waits on SearchFinished. The toolbar test drives key and button input directly and counts the
 * StartSearch and CancelSearch events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Xunit;

namespace Veltelio.Postprocessor.Controls.Tests
{
	/// <summary>General controls (012): the text comparison marks lines and characters, text search finds and wraps, the search toolbar raises its events.</summary>
	public class GeneralControlsTests
	{
		/// <summary>Two comparer panes joined as the comparer GUI joins them.</summary>
		private class ComparerControl : uicComparisonTextControl<uicComparerTextBox>, IComparerTextControl<uicComparerTextBox>
		{
			public ComparerControl()
			{
				// Each pane gets its own side-specific style factory; the character test reads
				// styled ranges through Control1's factory.
				Control1.StyleFactory = new uicComparerStyledRangesFactoryLeft(Control1);
				Control2.StyleFactory = new uicComparerStyledRangesFactoryRight(Control2);
			}

			uicComparerTextBoxSplitContainer IComparerTextControl<uicComparerTextBox>.TextBoxSplitter
			{
				// The as cast gives null if the vertical split container is not a comparer split
				// container.
				get { return SplitContainerVertical as uicComparerTextBoxSplitContainer; }
			}

			uicComparerTextBox IComparerTextControl<uicComparerTextBox>.Control1
			{
				get { return Control1; }
			}

			uicComparerTextBox IComparerTextControl<uicComparerTextBox>.Control2
			{
				get { return Control2; }
			}
		}

		[Fact]
		public void ComparisonTextController_MarksDifferingLinesAndCharacters()
		{
			using (ComparerControl l_control = new ComparerControl())
			{
				uicComparisonTextController<uicComparerTextBox> l_controller = new uicComparisonTextController<uicComparerTextBox>(l_control);
				// With AsyncMode off, Update returns only after the comparison has finished, so
				// Completed has already fired when the assertions run.
				l_controller.AsyncMode = false;
				bool l_completed = false;
				l_controller.Completed += (sender, args) => l_completed = true;

				l_controller.Update("G0 X1\nG1 X2 Y3\nM30", "G0 X1\nG1 X5 Y3\nM30\nM2", 0, 0);

				Assert.True(l_completed);
				// The changed line 1 pairs with line 1; the added line 3 on the right has an empty marker on the left.
				Assert.Equal(new[] { "1..1", "3..-1" }, l_control.Control1.DiffItemList.Select(b => b.FirstLine + ".." + b.LastLine));
				Assert.Equal(new[] { "1..1", "3..3" }, l_control.Control2.DiffItemList.Select(b => b.FirstLine + ".." + b.LastLine));
				// Paired markers on the two panes point at each other through OppositeDiff.
				Assert.Same(l_control.Control2.DiffItemList[0], l_control.Control1.DiffItemList[0].OppositeDiff);

				// Within the changed line only the differing character is marked.
				List<uicStyledTextRange> l_ranges = l_control.Control1.StyleFactory.TextLineToStyledTextRanges(l_control.Control1.Lines[1]).ToList();
				// "G1 X2 Y3" splits around the single differing character: "2" gets the replaced
				// style and the text around it keeps the normal style.
				Assert.Equal(new[] { "G1 X", "2", " Y3" }, l_ranges.Select(r => r.Text));
				Assert.Equal(uicComparerTextVisualStyles.DefaultTextStyleReplaced.BackColor, l_ranges[1].Style.BackColor);
				Assert.Equal(uicComparerTextVisualStyles.DefaultTextStyleNormal.BackColor, l_ranges[0].Style.BackColor);
			}
		}

		[Fact]
		public void ComparisonTextController_KeepsEachLinesCharacterOffset()
		{
			using (ComparerControl l_control = new ComparerControl())
			{
				uicComparisonTextController<uicComparerTextBox> l_controller = new uicComparisonTextController<uicComparerTextBox>(l_control);
				l_controller.AsyncMode = false;

				l_controller.Update("G0 X1\nG1 X2 Y3\nM30", "G0 X1\nG1 X5 Y3\nM30\nM2", 0, 0);

				// Each start is the previous start plus the line length plus one for '\n': "G0 X1"
				// is 5 characters, giving 6; "G1 X2 Y3" is 8, giving 15; on the right, "M30" is 3,
				// giving 19.
				Assert.Equal(new long[] { 0, 6, 15 }, l_control.Control1.Lines.Select(l => l.StartLinePosition));
				Assert.Equal(new long[] { 0, 6, 15, 19 }, l_control.Control2.Lines.Select(l => l.StartLinePosition));
			}
		}

		/// <summary>A UI thread that keeps what the worker posts to it until the test runs it.</summary>
		private class HeldContext : SynchronizationContext
		{
			/// <summary>
			/// Post is called from the worker thread, so the list is locked while an action is
			/// added; the actions run only when the test invokes them.
			/// </summary>
			public readonly List<Action> Posted = new List<Action>();
			public readonly ManualResetEvent Finished = new ManualResetEvent(false);
			public override void Post(SendOrPostCallback a_callback, object a_state) { lock (Posted) Posted.Add(() => a_callback(a_state)); }
			/// <summary>
			/// The test waits on Finished as the sign that the worker has finished its part.
			/// </summary>
			public override void OperationCompleted() { Finished.Set(); }
		}

		[Fact]
		public void ComparisonTextController_LeavesPanesToTheUiThreadUntilCompletion()
		{
			using (ComparerControl l_control = new ComparerControl())
			{
				uicComparisonTextController<uicComparerTextBox> l_controller = new uicComparisonTextController<uicComparerTextBox>(l_control);
				l_controller.AsyncMode = false;
				// A first synchronous run leaves known content in the panes, lines A and B with
				// one marker 1..1, so a premature update would be visible.
				l_controller.Update("A\nB", "A\nC", 0, 0);
				l_controller.AsyncMode = true;
				HeldContext l_ui = new HeldContext();
				SynchronizationContext l_context = SynchronizationContext.Current;
				// The held context is current only while Update starts, so the worker's posts go
				// to it. Restoring the old context right afterwards keeps it from leaking into
				// later code on this thread.
				SynchronizationContext.SetSynchronizationContext(l_ui);
				l_controller.Update("G0 X1\nG1 X2", "G0 X1\nG1 X5\nM30", 0, 0);
				SynchronizationContext.SetSynchronizationContext(l_context);

				// The worker is done, its completion not yet run: the panes still show the previous comparison.
				Assert.True(l_ui.Finished.WaitOne(10000));
				Assert.Equal(new[] { "A", "B" }, l_control.Control1.Lines.Select(l => l.Text));
				Assert.Equal(new[] { "1..1" }, l_control.Control2.DiffItemList.Select(b => b.FirstLine + ".." + b.LastLine));
				// Running the held posts on the test thread plays the UI thread's part. Only then
				// do the panes switch to the new lines, with marker 1..2 covering the changed "G1
				// X5" and the added "M30".
				l_ui.Posted.ForEach(a => a());
				Assert.Equal(new[] { "G0 X1", "G1 X5", "M30" }, l_control.Control2.Lines.Select(l => l.Text));
				Assert.Equal(new[] { "1..2" }, l_control.Control2.DiffItemList.Select(b => b.FirstLine + ".." + b.LastLine));
			}
		}

		[Fact]
		public void TextSearch_FindsNextWrapsAndReportsNotFound()
		{
			using (uicTextControlBase l_control = new uicTextControlBase())
			using (AutoResetEvent l_finished = new AutoResetEvent(false))
			{
				// "beta" occupies columns 6 to 10 of both lines.
				const string l_text = "alpha beta\ngamma beta";
				l_control.Size = new System.Drawing.Size(300, 200);
				l_control.Lines = uicStringHelper.StringToLinesList(l_text);
				l_control.Text = l_text;
				// Starts as Canceled so that a missing SearchFinished event cannot pass as a
				// success.
				eSearchResultType l_result = eSearchResultType.Canceled;
				l_control.SearchFinished += (sender, args) => { l_result = args.Element; l_finished.Set(); };

				// The search runs on the provider's worker; with no context to post to it completes on a pool thread.
				Func<bool, string> l_find = a_wrapAround =>
				{
					SynchronizationContext l_context = SynchronizationContext.Current;
					SynchronizationContext.SetSynchronizationContext(null);
					l_control.SearchProvider.FindText("BETA", new uicSearchSettings(false, false, a_wrapAround, false));
					SynchronizationContext.SetSynchronizationContext(l_context);
					Assert.True(l_finished.WaitOne(10000));
					// The result type and the selection are folded into one string, so each call
					// can be checked with a single assertion.
					return l_result + " " + l_control.Selection.Start + "-" + l_control.Selection.End;
				};

				string l_first = l_find(false);
				Assert.Equal("Successful " + new uicTextSelectionPosition(0, 6) + "-" + new uicTextSelectionPosition(0, 10), l_first);
				Assert.Equal("Successful " + new uicTextSelectionPosition(1, 6) + "-" + new uicTextSelectionPosition(1, 10), l_find(false));
				// At the end of the text: not found without wrap-around, the first match again with it.
				Assert.StartsWith("Failed ", l_find(false));
				Assert.Equal(l_first, l_find(true));
			}
		}

		[Fact]
		public void SearchToolBar_RaisesSearchOnEnterAndFollowsToggles()
		{
			using (uicSearchToolBar l_toolBar = new uicSearchToolBar())
			{
				int l_started = 0, l_canceled = 0;
				l_toolBar.StartSearch += (sender, args) => l_started++;
				l_toolBar.CancelSearch += (sender, args) => l_canceled++;
				l_toolBar.Text = "G01";

				// Enter in the search text box.
				ToolStripTextBox l_textBox = l_toolBar.Items.OfType<ToolStripTextBox>().Single();
				// OnKeyDown is protected, so it is invoked by reflection on the text box's hosted
				// control to simulate Enter.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(l_textBox.Control, new object[] { new KeyEventArgs(Keys.Enter) });
				Assert.Equal(1, l_started);

				((ToolStripButton)l_toolBar.Items["SearchToolMatchCase"]).PerformClick();
				((ToolStripButton)l_toolBar.Items["SearchToolWrapAround"]).PerformClick();
				// After one click on each toggle, MatchCase is true and WrapAround false; whole
				// word stays off and the search text is unchanged.
				uicSearchSettings l_settings = l_toolBar.SearchSettings;
				Assert.True(l_settings.MatchCase);
				Assert.False(l_settings.MatchWholeWord);
				Assert.False(l_settings.WrapAround);
				Assert.Equal("G01", l_toolBar.Text);

				// While a search runs the Find button cancels it.
				ToolStripItem l_find = l_toolBar.Items["SearchToolFind"];
				// With SearchInProgress true, the Find button raises CancelSearch; with it false,
				// StartSearch. That gives one cancel and two starts in total, counting the earlier
				// Enter.
				l_toolBar.SearchInProgress = true;
				l_find.PerformClick();
				l_toolBar.SearchInProgress = false;
				l_find.PerformClick();
				Assert.Equal(1, l_canceled);
				Assert.Equal(2, l_started);
			}
		}
	}
}
