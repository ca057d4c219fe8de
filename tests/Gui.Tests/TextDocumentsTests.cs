/*
 * Checks the text-based views: script and plain-text command views whose edits reach the model as
 * document commands and are taken back by one Undo each. It also checks the search toolbar finding
 * text in a view opened inside a docking panel, and the find dialog's find-all across the option
 * file. CreateApplication prepares a new application set as the GUI's global one. Type inserts
 * text at a character index by running an insert command on the editor's document.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Controls.ScriptEditor;
using Veltelio.Postprocessor.Controls.ScriptEditor.ObjectModel.Edit;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Gui.Tests
{
    public class TextDocumentsTests
    {
        private static domApplication CreateApplication()
        {
            domApplication application = new domApplication();
            guiGlobal.Instance.Application = application;
            application.ModificationManager.ExecuteCommand("session new");
            // As the main window does.
            application.ModificationManager.Prototypes.Add(new guiPTCommandViewChangeCommand());
            return application;
        }

        /// <summary>
        /// An edit as the editor hands it on (to the view, which owns the document).
        /// </summary>
        private static void Type(Edit a_editor, string a_text, int a_index)
        {
            // The document turns the character index into a position before the insert is built,
            // so index 0 inserts at the very start.
            a_editor.Document.ExecuteCommand(new InsertCommand(a_editor.Document, a_text, a_editor.Document.IndexToPosition(a_index)), false);
        }

        [Fact]
        public void ScriptEditGoesThroughTheModificationManagerAndUndoRestoresIt()
        {
            domApplication application = CreateApplication();
            domScript script = application.Optfile.Script;
            string original = script.UiText;
            guiScriptView view = new guiScriptView(script);
            // Registered with the notification manager; the last assertion needs the undone model
            // text to reach the view's document.
            application.NotificationManager.Register(view);

            // Inserts a new function at the start; the script text, the editor's text and the
            // script's function list must all follow.
            Type(view.Editor, "function Added() {}\r\n", 0);
            Assert.StartsWith("function Added() {}", script.UiText);
            Assert.Equal(script.UiText, view.Editor.Document.Text);
            Assert.True(script.Functions.ContainsKey("Added"));

            // One Undo must remove the whole insert from both the script and the editor.
            application.ModificationManager.Undo();
            Assert.Equal(original, script.UiText);
            Assert.Equal(original, view.Editor.Document.Text);
        }

        [Fact]
        public void FindInTextDocumentSelectsTheNextMatchThroughTheSearchToolbar()
        {
            domApplication application = CreateApplication();
            // Both lines hold "X1" at column 3 counted from 0: "G0 X1", and the start of "X10" in
            // "G1 X10 Y2".
            domText text = domTextFactory.Instance.CreateText(Veltelio.Postprocessor.Dom.Fundamental.domGuid.Create(), "Header");
            text.Text = "G0 X1\r\nG1 X10 Y2\r\n";
            application.Optfile.Texts.Add(text);
            using (Form form = new Form { Size = new Size(600, 400) })
            {
                // The dock panel fills the form and shows documents as docking windows, so the
                // manager can open the text view in it.
                DockPanel dockPanel = new DockPanel { Dock = DockStyle.Fill, DocumentStyle = DocumentStyle.DockingWindow };
                form.Controls.Add(dockPanel);
                form.Show();
                guiDocumentManager manager = new guiDocumentManager(dockPanel);
                uicSearchToolBar toolBar = new uicSearchToolBar();
                guiSearchToolbarController controller = guiSearchToolbarController.Create(toolBar);
                guiTextView view = (guiTextView)manager.OpenDocument(text, a_text => new guiTextView(a_text));
                Application.DoEvents();

                // The controller is marked shown and updated with the active document before the
                // toolbar's visibility is checked.
                controller.Shown = true;
                controller.Update(manager.ActiveDocument);
                Assert.True(toolBar.Visible);

                // Starts as Canceled, so a search that never raises SearchFinished fails the
                // Successful check.
                eSearchResultType result = eSearchResultType.Canceled;
                view.SearchFinished += (sender, args) => result = args.Element;
                // Searches for lowercase "x1", and the selection must be "X1", so the match has to
                // ignore case under these settings.
                manager.Find("x1", new uicSearchSettings(false, false, true, false));
                Assert.Equal(eSearchResultType.Successful, result);
                Assert.Equal("X1", view.SelectedText);
                Assert.Equal(new Position<Document>(0, 3), view.ActiveSelection.Start);

                manager.Find("x1", new uicSearchSettings(false, false, true, false));
                Assert.Equal(new Position<Document>(1, 3), view.ActiveSelection.Start);
            }
        }

        [Fact]
        public void FindEverywhereFindsAParameterName()
        {
            domApplication application = CreateApplication();
            domParameterBase parameter = application.Optfile.Parameters.Values.Cast<domParameterBase>().First();
            domFindResultList found = null;
            guiFindDialog dialog = guiFindDialog.Instance;
            // Replaces the dialog's find action: it checks that the dialog asks for text
            // everywhere, then runs the text finder itself and stores the results for the
            // assertion.
            dialog.OnFindAction = (a_text, a_findFor, a_lookIn, a_settings) =>
            {
                Assert.Equal(eFindFor.Text, a_findFor);
                Assert.Equal(eLookIn.Everywhere, a_lookIn);
                found = domTextFinder.Instance.Find(a_text, a_settings, application.Optfile);
            };
            dialog.SearchText = parameter.Name;
            dialog.Show();
            ((Button)dialog.Controls["m_btnFindAll"]).PerformClick();

            // found stays null if the action never runs, and the assertion then fails.
            Assert.Contains(found, a_info => ((domFindTextInfo)a_info).Element == parameter);
        }

        [Fact]
        public void EditedPlainTextCommandIsParsedIntoItsBlocksAndUndoRestoresThem()
        {
            domApplication application = CreateApplication();
            // The first command with at least one block; First throws if none has any.
            domCommandBase command = application.Optfile.Commands.Values.Cast<domCommandBase>().First(a_command => a_command.Blocks.Count > 0);
            int blocks = command.Blocks.Count;
            guiPTCommandView view = new guiPTCommandView(command);
            string text = view.Editor.Document.Text;
            // The first line, with its "\n"; if there is no "\n", IndexOf gives -1 and the length
            // 0 makes the line empty.
            string firstLine = text.Substring(0, text.IndexOf('\n') + 1);

            // The first block twice more, in two edits.
            Type(view.Editor, firstLine, 0);
            Type(view.Editor, firstLine, 0);
            // Both inserts at index 0 put two copies in front of the old text, and each copy must
            // become one more block.
            Assert.Equal(firstLine + firstLine + text, view.Editor.Document.Text);
            Assert.Equal(blocks + 2, command.Blocks.Count);

            // Each Undo takes back one insert: after the first, one extra block is left; after the
            // second, the text and block count are as they were at the start.
            application.ModificationManager.Undo();
            Assert.Equal(blocks + 1, command.Blocks.Count);
            application.ModificationManager.Undo();
            Assert.Equal(text, view.Editor.Document.Text);
            Assert.Equal(blocks, command.Blocks.Count);
        }
    }
}
