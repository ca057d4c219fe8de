/*
 * Each test builds a view holding one error at two locations, a warning with no location and a
 * message at one location. Reflection then reaches the view's private grid, tool strip buttons,
 * text box and menu items. Through them the tests check the rows each entry adds, the per-kind
 * counters on the buttons, hiding by filter button and wrap-around find. They also check copying
 * of selected rows and the OpenDocument event raised from a location cell. The button texts are a
 * resource key followed by the count of that kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.MessageView;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Xunit;

namespace Veltelio.Postprocessor.Controls.Tests
{
	/// <summary>The message list (025): entries add rows, filter buttons hide them, find selects, copy fills the clipboard, location links open documents.</summary>
	public class MessageViewTests
	{
		// the view's column order
		private const int c_NUMBER = 1, c_DESCRIPTION = 2, c_POSITION = 3;

		/// <summary>
		/// This reads a private instance field by name. If the field is renamed, GetField returns
		/// null and the test fails with a NullReferenceException instead of an assertion.
		/// </summary>
		private static T Field<T>(uicMessageView a_view, string a_name)
		{
			return (T) typeof(uicMessageView).GetField(a_name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(a_view);
		}

		private static uicMessageView CreateView()
		{
			uicMessageView l_view = new uicMessageView();
			// Each dictionary key is shown as a location row. Its value is what OpenDocument
			// passes on when that location is clicked: "b.opt" yields 2.
			l_view.AppendError("E1 first error", new Dictionary<string, object> { { "a.opt", 1 }, { "b.opt", 2 } }, "help.html");
			// With null locations the warning still takes one row.
			l_view.AppendWarning("NCB0042: a warning", null, string.Empty);
			l_view.AppendMessage("M1 a message", new Dictionary<string, object> { { "c.opt", 3 } });
			return l_view;
		}

		[Fact]
		public void AppendAddsOneRowPerLocationAndCountsEachKind()
		{
			using(uicMessageView l_view = CreateView())
			{
				Grid l_grid = Field<Grid>(l_view, "m_grid");
				// header, error on two location rows, warning, message
				Assert.Equal(5, l_grid.RowsCount);
				Assert.Equal("E1 first error", l_grid[1, c_DESCRIPTION].Value);
				// The error's description cell spans its two location rows, 1 and 2.
				Assert.Equal(2, l_grid[1, c_DESCRIPTION].RowSpan);
				Assert.Equal("b.opt", l_grid[2, c_POSITION].Value);
				// The number column counts entries, not rows: the warning on row 3 is entry 2.
				Assert.Equal("2", l_grid[3, c_NUMBER].Value);
				Assert.Equal("M1 a message", l_grid[4, c_DESCRIPTION].Value);
				// Both counters read 1, because the two error rows still count as one error.
				Assert.Equal("s71146000 1", Field<ToolStripButton>(l_view, "m_btnErrors").Text);
				Assert.Equal("s71146001 1", Field<ToolStripButton>(l_view, "m_btnWarnings").Text);

				l_view.Clear();
				// Clear leaves only the header row and resets each counter to 0.
				Assert.Equal(1, l_grid.RowsCount);
				Assert.Equal("s71146000 0", Field<ToolStripButton>(l_view, "m_btnErrors").Text);
			}
		}

		[Fact]
		public void FilterButtonHidesAndShowsTheRowsOfItsKind()
		{
			using(uicMessageView l_view = CreateView())
			{
				Grid l_grid = Field<Grid>(l_view, "m_grid");
				ToolStripButton l_errors = Field<ToolStripButton>(l_view, "m_btnErrors");
				// Clicking the error button hides both error rows, 1 and 2. The warning on row 3
				// stays visible.
				l_errors.PerformClick();
				Assert.False(l_grid.Rows[1].Visible);
				Assert.False(l_grid.Rows[2].Visible);
				Assert.True(l_grid.Rows[3].Visible);
				// An error added while errors are filtered out arrives hidden.
				l_view.AppendError("E2", null, null);
				// E2 has no locations, so it takes the single row 5 after the message on row 4.
				Assert.False(l_grid.Rows[5].Visible);
				// A second click on the same button shows every error row again, including the one
				// added while hidden.
				l_errors.PerformClick();
				Assert.True(l_grid.Rows[1].Visible && l_grid.Rows[2].Visible && l_grid.Rows[5].Visible);
			}
		}

		[Fact]
		public void FindSelectsTheNextCellHoldingTheTextAndWraps()
		{
			using(uicMessageView l_view = CreateView())
			{
				Grid l_grid = Field<Grid>(l_view, "m_grid");
				// "opt" occurs only in the location cells a.opt, b.opt and c.opt. Find therefore
				// visits rows 1, 2 and 4, skips the warning on row 3, and then wraps back to row
				// 1.
				Field<ToolStripTextBox>(l_view, "m_textBox").Text = "opt";
				ToolStripButton l_find = Field<ToolStripButton>(l_view, "m_btnFind");
				l_find.PerformClick();
				Assert.Equal(new Position(1, c_POSITION), l_grid.Selection.ActivePosition);
				l_find.PerformClick();
				Assert.Equal(new Position(2, c_POSITION), l_grid.Selection.ActivePosition);
				l_find.PerformClick();
				Assert.Equal(new Position(4, c_POSITION), l_grid.Selection.ActivePosition);
				l_find.PerformClick();
				Assert.Equal(new Position(1, c_POSITION), l_grid.Selection.ActivePosition);
				// The row's description cell is selected along with the found position cell.
				Assert.True(l_grid.Selection.IsSelectedCell(new Position(1, c_DESCRIPTION)));
			}
		}

		[Fact]
		public void CopyPutsTheTextsOfTheSelectedRowsOnTheClipboard()
		{
			using(uicMessageView l_view = CreateView())
			{
				// The clipboard is cleared first so that earlier content cannot satisfy the
				// Contains checks.
				Clipboard.Clear();
				Field<ToolStripMenuItem>(l_view, "m_menuSelectAll").PerformClick();
				Field<ToolStripMenuItem>(l_view, "m_menuCopy").PerformClick();
				string l_text = Clipboard.GetText();
				Assert.Contains("E1 first error", l_text);
				Assert.Contains("b.opt", l_text);
				Assert.Contains("NCB0042: a warning", l_text);
				Assert.Contains("M1 a message", l_text);
			}
		}

		[Fact]
		public void ClickOnALocationRaisesOpenDocumentWithItsValue()
		{
			using(uicMessageView l_view = CreateView())
			{
				Grid l_grid = Field<Grid>(l_view, "m_grid");
				object l_opened = null;
				l_view.OpenDocument += (o, e) => l_opened = e.Element;
				Position l_position = new Position(2, c_POSITION);
				// The cell controller's OnClick is called directly with a CellContext for (2,
				// c_POSITION), so no mouse event is needed.
				l_grid[2, c_POSITION].Controller.OnClick(new CellContext(l_grid, l_position), EventArgs.Empty);
				// The event carries the boxed dictionary value of "b.opt", not its key.
				Assert.Equal(2, l_opened);
			}
		}
	}
}
