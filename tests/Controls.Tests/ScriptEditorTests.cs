/*
 * An Edit control's Document is exercised in three ways. A CommandWrapper runs an insert, delete
 * or update command against both the document and a domScript's UiText, and then reverts both.
 * IndexToPosition maps character offsets across mixed line breaks. Text typed into the inner
 * RichTextBox reaches the document's Parent executor as one UpdateCommand and moves the reported
 * selection.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.ScriptEditor;
using Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit;
using Veltelio.Postprocessor.Dom.Optfile;
using Xunit;

namespace Veltelio.Postprocessor.Controls.Tests
{
	/// <summary>The ScriptEditor stand-in: commands undo through the script's command wrapper, positions map to indexes, typing reaches the document's executor.</summary>
	public class ScriptEditorTests
	{
		/// <summary>
		/// The rows are 0 "var a = 1;", 1 "var b = 2;", 2 "" and 3 "end".
		/// </summary>
		private const string c_text = "var a = 1;\r\nvar b = 2;\r\n\r\nend";

		/// <summary>
		/// This executor records each command it receives and then executes it on the command's own
		/// document, so the typing test can both inspect the command and see its effect.
		/// </summary>
		private class EchoExecutor : IExecutor
		{
			public readonly List<ICommand> Commands = new List<ICommand>();

			public void ExecuteCommand(ICommand command)
			{
				Commands.Add(command);
				command.Document.ExecuteCommand(command, true);
			}
		}

		[Theory]
		[InlineData("insert", "var a = 1;\r\nvar bb = 2;\r\n\r\nend")]
		[InlineData("delete", "var a = 1;\r\nend")]
		[InlineData("update", "var a = 1;\r\nlet x = 2;\r\n\r\nend")]
		public void CommandWrapper_ExecutesEditorCommandIntoScriptAndUndoesIt(string a_kind, string a_expected)
		{
			Edit l_edit = new Edit();
			Document l_document = l_edit.Document;
			l_document.Text = c_text;
			domScript l_script = domScriptFactory.Instance.CreateScript(new domParameterList(), new domCommandList());
			l_script.UiText = c_text;

			// Positions are (line, character). Inserting "b" at (1, 5) gives "var bb". Deleting
			// (1, 0)–(3, 0) removes rows 1 and 2 with their line breaks. Updating (1, 0)–(1, 5)
			// replaces "var b" with "let x".
			ICommand l_command =
				a_kind == "insert" ? new InsertCommand(l_document, "b", new Position<Document>(1, 5)) :
				a_kind == "delete" ? (ICommand)new DeleteCommand(l_document, new Position<Document>(1, 0), new Position<Document>(3, 0)) :
				new UpdateCommand(l_document, "let x", new Position<Document>(1, 0), new Position<Document>(1, 5));
			// The wrapper takes the script first and the editor command second.
			CommandWrapper l_wrapper = new CommandWrapper { Parameters = new object[] { l_script, l_command } };

			l_wrapper.Execute();
			Assert.Equal(a_expected, l_document.Text);
			Assert.Equal(a_expected, l_script.UiText);

			// Unexecute restores the document and the script's UiText to the original text.
			l_wrapper.Unexecute();
			Assert.Equal(c_text, l_document.Text);
			Assert.Equal(c_text, l_script.UiText);
		}

		[Fact]
		public void IndexToPosition_AgreesWithTextAndRows()
		{
			Document l_document = new Edit().Document;
			// Each of "\r\n", "\n" and "\r" ends a row, so this text has four rows.
			l_document.Text = "ab\r\ncd\n\ref";

			Assert.Equal(new[] { "ab", "cd", "", "ef" }, new[] { l_document.Rows[0].Text, l_document.Rows[1].Text, l_document.Rows[2].Text, l_document.Rows[3].Text });
			// Index 4 is the start of "cd", 7 the empty row, 8 the start of "ef" and 10 the end of
			// the text. The two checks compare the text before and after each position with the
			// raw offset.
			foreach (int l_index in new[] { 0, 2, 4, 5, 6, 7, 8, 10 })
			{
				Position<Document> l_position = l_document.IndexToPosition(l_index);
				// The offset the script view hands on for a position (guiTextViewBase.ExecuteCommand).
				Assert.Equal(l_index, l_document.GetText(default(Position<Document>), l_position).Length);
				Assert.Equal(l_document.Text.Substring(l_index).Split('\r', '\n')[0], l_document.Rows[l_position.Line].Text.Substring(l_position.Character));
			}
			// An index past the end maps to the end of the last row, (3, 2).
			Assert.Equal(new Position<Document>(3, 2), l_document.IndexToPosition(99));
		}

		[Fact]
		public void Typing_GoesToParentAsCommandAndMovesSelection()
		{
			Edit l_edit = new Edit();
			EchoExecutor l_executor = new EchoExecutor();
			l_edit.Document.Text = c_text;
			l_edit.Document.Parent = l_executor;
			Position<Document> l_reported = default(Position<Document>);
			l_edit.SelectionChanged += (s, e) => l_reported = e.StartPosition;
			RichTextBox l_box = (RichTextBox)l_edit.Controls[0];

			// This selects the "b" of row 1 so that the typed text replaces it.
			l_edit.ActiveView.Selection.SetSelection(new Position<Document>(1, 4), new Position<Document>(1, 5));
			l_box.SelectedText = "c\n";

			ICommand l_command = Assert.IsType<UpdateCommand>(Assert.Single(l_executor.Commands));
			// The typed "\n" reaches the executor as "\r\n", and the command starts at the
			// selection start.
			Assert.Equal("c\r\n", l_command.Text);
			Assert.Equal(new Position<Document>(1, 4), l_command.StartPosition);
			Assert.Equal("var a = 1;\r\nvar c\r\n = 2;\r\n\r\nend", l_edit.Document.Text);
			// The reported selection sits after the inserted line break, at the start of row 2.
			Assert.Equal(new Position<Document>(2, 0), l_reported);
		}
	}
}
