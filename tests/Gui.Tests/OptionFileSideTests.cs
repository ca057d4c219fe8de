/*
 * Drives the editor's option-file side through a real, shown main form, reaching its private
 * handlers and fields by reflection, either through the MainFormTests helpers or through this
 * class's own lookups. The constructor gives each test a fresh form holding a new option file, and
 * a temporary folder of its own. Dispose resets the dirty flag, closes the form and only then
 * deletes the folder. Tests add elements through tool-window menu handlers and check that they
 * survive SaveAndReopen. Others open or import files written into the folder, then read a message
 * view's grid to find the warnings and integrity-check results it lists.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.MessageView;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui;
using Veltelio.Postprocessor.Utilities;
using Tests.Shared;
using Xunit;

namespace Gui.Tests
{
    /// <summary>
    /// The editor's option-file side through the main form: new elements saved and reopened, old
    /// files, help documents, import warnings and the script syntax check.
    /// </summary>
    public class OptionFileSideTests : IDisposable
    {
        /// <summary>
        /// A new folder under the temp path for each test instance, so files written by one test
        /// don't meet those of another.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly guiMainForm m_form;

        public OptionFileSideTests()
        {
            // Runs before the form is created, so anything the form reads from the shared parser
            // comes from an empty argument list.
            uCommandLineParser.Inst.Parse(new string[0]);
            Directory.CreateDirectory(m_dir);
            m_form = new guiMainForm();
            // Showing the form creates its window handle and raises its Load event before any
            // handler is invoked.
            m_form.Show();
            // Every test starts from a new option file, opened through the private menu handler
            // with a null sender and empty event arguments.
            MainFormTests.Invoke(m_form, "OptionFileNewHandler", null, EventArgs.Empty);
        }

        public void Dispose()
        {
            // Closing asks nothing about the changes a test leaves.
            Application.Session.OptfileMain.IsDirty = false;
            m_form.Close();
            // Deletes the test folder recursively, together with every file a test saved or wrote
            // into it.
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Read on each access rather than stored, so tests see the global instance's current
        /// application after the form opens or creates files.
        /// </summary>
        private Veltelio.Postprocessor.Dom.Application.IApplication Application
        {
            get { return guiGlobal.Instance.Application; }
        }

        /// <summary>
        /// Clicks the menu item of the editor's tool window whose click handler is a_sHandler.
        /// </summary>
        private void Click(string a_sWindow, string a_sHandler)
        {
            // Looks the tool window up by its id in the form's private editor tool-window manager,
            // then searches public and non-public instance methods for the handler. A name that
            // doesn't exist makes GetMethod return null, and the Invoke call then throws.
            guiToolWindow window = MainFormTests.Field<guiDocumentManager>(m_form, "m_editorToolWindowsManager")[a_sWindow];
            window.GetType().GetMethod(a_sHandler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(window, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Saves the option file, opens a new one and then the saved one again.
        /// </summary>
        private domOptfile SaveAndReopen()
        {
            // The same path on every call, inside the test folder, so Dispose removes the file.
            string sPath = Path.Combine(m_dir, "saved.pmoptz");
            MainFormTests.Invoke(m_form, "SaveOptionFile", sPath);
            // A new option file in between means the later open must load the elements from disk
            // instead of finding the saved file still in memory.
            MainFormTests.Invoke(m_form, "OptionFileNewHandler", null, EventArgs.Empty);
            MainFormTests.Invoke(m_form, "OptionFileOpen", sPath);
            // The application's option file after the open, which is the reloaded one the tests
            // look up by name.
            return Application.Optfile;
        }

        /// <summary>
        /// The grid of a message view's rows.
        /// </summary>
        private static Grid MessageGrid(Control a_window)
        {
            // Single throws unless the window has exactly one message view among its direct child
            // controls.
            uicMessageView view = a_window.Controls.OfType<uicMessageView>().Single();
            // The view keeps its grid in a private field, which is read by reflection.
            return (Grid)typeof(uicMessageView).GetField("m_grid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
        }

        /// <summary>
        /// Description texts of the rows of a message view.
        /// </summary>
        private static string[] Rows(Control a_window)
        {
            Grid grid = MessageGrid(a_window);
            // Row 0 is left out, so RowsCount - 1 rows are read. Each row joins the values of
            // columns 2 and 3 with a space. A missing cell in column 3 gives null through the
            // null-conditional, and Convert.ToString turns that into an empty string. With
            // RowsCount 3, rows 1 and 2 give two strings.
            return Enumerable.Range(1, grid.RowsCount - 1).Select(r => Convert.ToString(grid[r, 2].Value) + " " + Convert.ToString(grid[r, 3]?.Value)).ToArray();
        }

        [Fact]
        public void UserParameterAddedInTheExplorerSavesAndReopens()
        {
            // Single requires the new file to hold exactly one user parameter after the add.
            Click(guiExplorerOfParameters.DefaultId, "m_menuAddParameter_Click");
            domParameterBase parameter = Application.Optfile.Parameters.Values.OfType<domParameterUser>().Single();

            // The reopened file is searched by name, not by object, because it was read back from
            // disk.
            Assert.True(SaveAndReopen().Parameters.ContainsName(parameter.Name));
        }

        [Fact]
        public void EmptyStructureSurvivesSaveAndReopen()
        {
            Click(guiExplorerOfStructures.DefaultId, "m_menuAddStructure_Click");
            // The new file must hold exactly one structure, the added one, and nothing is put into
            // it before saving.
            domStructure structure = Application.Optfile.Structures.Values.Cast<domStructure>().Single();

            Assert.True(SaveAndReopen().Structures.ContainsName(structure.Name));
        }

        [Fact]
        public void OldFileWithTwoUserParametersOnStandardIdsOpens()
        {
            string sPath = Path.Combine(m_dir, "old.pmopt");
            // Old-format text built by OldOptfiles.Version3005, with two user-param elements whose
            // ids are XF and YF, named Depth and Width, and an empty second argument.
            File.WriteAllText(sPath, OldOptfiles.Version3005(
                "<pmp:user-param id='XF' name='Depth' type='r' prefix='D' postfix=''/><pmp:user-param id='YF' name='Width' type='r' prefix='W' postfix=''/>", ""));

            // Opened through the form's private open method with no new file first, so it replaces
            // the file the constructor created.
            MainFormTests.Invoke(m_form, "OptionFileOpen", sPath);

            // Both names must be present, so neither parameter is lost when the two are read in.
            Assert.True(Application.Optfile.Parameters.ContainsName("Depth"));
            Assert.True(Application.Optfile.Parameters.ContainsName("Width"));
        }

        [Fact]
        public void CreateHelpDocumentOpensItForEditing()
        {
            Click(guiExplorerOfHelpDocuments.DefaultId, "m_menuCreateNewDocument_Click");
            // Handles pending window messages from opening the document before the active document
            // is read.
            System.Windows.Forms.Application.DoEvents();

            // The editor tool-window manager's active document must wrap a help document.
            Assert.IsType<domHelpDocument>(MainFormTests.Field<guiDocumentManager>(m_form, "m_editorToolWindowsManager").ActiveDocument.Document);
        }

        [Fact]
        public void DuctPostImportWarningsAreListed()
        {
            string sPath = Path.Combine(m_dir, "post.opt");
            // The block line carries the text "no such block", which a listed warning must
            // contain.
            File.WriteAllLines(sPath, new[] { "block \"no such block\"", "end" });

            // Imports through the modification manager's command rather than through the form's
            // menu, with false as the last argument.
            domModificationManagerEx.ExecuteCommand(Application.ModificationManager, eModificationCommand.OptfileImport, sPath, false);

            // The rows come from the post-processor tool-window manager's MessageList window, not
            // from a window of the editor's manager.
            guiToolWindow messageList = MainFormTests.Field<guiDocumentManager>(m_form, "m_postProcessorToolWindowsManager")["MessageList"];
            Assert.Contains(Rows(messageList), a_row => a_row.Contains("no such block"));
        }

        [Theory]
        [InlineData("function f()\n{\n}\nvar x = ;\n")]
        [InlineData("function f()\n{\n}\nvar x = ;")]
        public void IntegrityCheckReportsAScriptSyntaxErrorWithItsPosition(string a_sScript)
        {
            // The error stands on the last line, with and without a line end, which the position
            // counts from its start too.
            Application.Optfile.Script.Text = a_sScript;
            // A private field of the form, so the results land in the form's own integrity window.
            guiCheckResultMessageList integrityList = MainFormTests.Field<guiCheckResultMessageList>(m_form, "m_integrityListWindow");

            // The checks to run are taken from a new dialog's contents, and the dialog is disposed
            // straight after.
            using (guiIntegrityChecksDialog dialog = new guiIntegrityChecksDialog())
            {
                integrityList.RunIntegrityChecks(dialog.GetContents());
            }

            Assert.Contains(Rows(integrityList), a_row => a_row.StartsWith("D0082:") && a_row.Contains("Ln: 4"));
            Grid grid = MessageGrid(integrityList);
            // Exactly one row may have a domFindTextInfo tag on its column-3 cell. The first item
            // of its Position int array is the character index of the error.
            domFindTextInfo position = Enumerable.Range(1, grid.RowsCount - 1).Select(r => grid[r, 3]?.Tag).OfType<domFindTextInfo>().Single();
            // The only semicolon in either script is the error's spot. "function f()\n{\n}\n" is
            // 17 characters and "var x = " is 8 more, so the index is 25 with or without the
            // trailing newline.
            Assert.Equal(Application.Optfile.Script.Text.IndexOf(';'), ((int[])position.Position)[0]);

            // The opened script's status bar shows the same row and column.
            MainFormTests.Invoke(m_form, "OpenElement", position);
            guiStatusControl status = MainFormTests.Field<guiStatusControl>(m_form, "m_statusControl");
            // The label is private to the status control and is read by reflection.
            ToolStripStatusLabel checkLabel = (ToolStripStatusLabel)typeof(guiStatusControl).GetField("m_checkLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(status);
            Assert.EndsWith(" 4 9", checkLabel.Text);
        }
    }
}
