/*
 * Drives the whole guiMainForm. The tests cover its two tabs and File menu, back and forward
 * navigation between open documents, adding and processing CLDATA files, and showing normal and
 * debug NC outputs. They also cover find results opening their element, when Find is enabled,
 * saving and reopening an option file, and the search toolbar outliving its page. Private handlers
 * and fields are reached through the reflection helpers Invoke and Field, so the tests call what
 * menus and buttons call without clicking them. Results arrive in the background, so tests wait
 * with ChecksAndOutputsTests.PumpUntil or for a view's DataProvider Completed event. Each test
 * closes its form in a finally block, and the CLDATA tests also delete their temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.OutputView;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Session;
using Veltelio.Postprocessor.UI.ApplicationGui;
using Veltelio.Postprocessor.Utilities;
using Xunit;

namespace Gui.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test of the
        /// class.
        /// </summary>
        public MainFormTests()
        {
            // The program starts with no file on its command line; the parser is a singleton that
            // another test may have filled.
            uCommandLineParser.Inst.Parse(new string[0]);
        }

        /// <summary>
        /// Finds a non-public instance method of guiMainForm by name and by the runtime types of
        /// the arguments, then calls it. Each argument's type must be assignable to the matching
        /// parameter. A null argument is looked up as object, so it matches a sender parameter
        /// typed object. If no method matches, GetMethod returns null and the call throws
        /// NullReferenceException.
        /// </summary>
        internal static object Invoke(guiMainForm a_form, string a_sMethod, params object[] a_args)
        {
            return typeof(guiMainForm).GetMethod(a_sMethod, BindingFlags.NonPublic | BindingFlags.Instance,
                null, a_args.Select(a_arg => a_arg == null ? typeof(object) : a_arg.GetType()).ToArray(), null).Invoke(a_form, a_args);
        }

        /// <summary>
        /// Reads a non-public instance field by name and casts it. A wrong name gives a null
        /// FieldInfo, and a wrong type gives InvalidCastException.
        /// </summary>
        internal static T Field<T>(guiMainForm a_form, string a_sField)
        {
            return (T)typeof(guiMainForm).GetField(a_sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a_form);
        }

        [Fact]
        public void MainWindowOpensWithBothSidesAndClosesCleanly()
        {
            guiMainForm form = new guiMainForm();
            // Showing the form and pumping messages once lets it finish its initial setup before
            // its fields are inspected.
            form.Show();
            Application.DoEvents();

            TabControl tabs = Field<TabControl>(form, "m_tabControlPostProcessorOrEditor");
            MenuStrip mainMenu = Field<MenuStrip>(form, "m_mainMenu");
            // The first main menu item is taken to be File.
            ToolStripMenuItem file = (ToolStripMenuItem)mainMenu.Items[0];
            Assert.Equal(2, tabs.TabPages.Count);
            // The post-processor side's File items are merged in, then the editor's.
            Assert.Contains(Field<ToolStripMenuItem>(form, "m_menuItemOpenSessionFile"), file.DropDownItems.Cast<ToolStripItem>().Concat(
                file.DropDownItems.OfType<ToolStripMenuItem>().SelectMany(a_item => a_item.DropDownItems.Cast<ToolStripItem>())));
            // Switching to the editor tab swaps the merged File items: the editor's New item
            // appears and the post-processor's New item is gone.
            tabs.SelectedTab = Field<TabPage>(form, "m_tabPageEditor");
            Application.DoEvents();
            Assert.Contains(Field<ToolStripMenuItem>(form, "m_menuItemNewEditor"), file.DropDownItems.Cast<ToolStripItem>());
            Assert.DoesNotContain(Field<ToolStripMenuItem>(form, "m_menuItemNewPostProcessor"), file.DropDownItems.Cast<ToolStripItem>());
            Assert.True(Field<guiStatusControl>(form, "m_statusControl").Visible);

            // A fresh option file has nothing to save, so closing asks nothing.
            form.Close();
            // Close disposes a shown modeless form, so IsDisposed confirms that closing was not
            // cancelled.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void BackReturnsToThePreviousDocumentAndForwardComesBack()
        {
            guiMainForm form = new guiMainForm();
            try
            {
                form.Show();
                IApplication application = guiGlobal.Instance.Application;
                object script = application.Optfile.Script;
                object command = application.Optfile.Commands.Values.Cast<object>().First();
                // Opening the script and then a command builds the navigation history, and the
                // command becomes the active document.
                Invoke(form, "OpenElement", script);
                Invoke(form, "OpenElement", command);
                Application.DoEvents();
                guiDocumentManager editor = Field<guiDocumentManager>(form, "m_editorToolWindowsManager");
                Assert.Same(command, editor.ActiveDocument.Document);

                // Handlers are called as event handlers with a null sender. Back activates the
                // script and enables Forward; Forward returns to the command.
                Invoke(form, "BackwardHandler", null, EventArgs.Empty);
                Application.DoEvents();
                Assert.Same(script, editor.ActiveDocument.Document);
                Assert.True(Field<ToolStripButton>(form, "m_toolItemForward").Enabled);

                Invoke(form, "ForwardHandler", null, EventArgs.Empty);
                Application.DoEvents();
                Assert.Same(command, editor.ActiveDocument.Document);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// Runs the test on a main form over a fresh folder "Jobs" holding the CLDATA files part1.cut (3 records)
        /// and part2.cut (5 records).
        /// </summary>
        private static void WithFormAndCldata(Action<guiMainForm, string> a_test)
        {
            // Jobs sits inside a random folder, so deleting GetDirectoryName(sFolder) in the
            // finally block removes both.
            string sFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Jobs");
            Directory.CreateDirectory(sFolder);
            File.WriteAllLines(Path.Combine(sFolder, "part1.cut"), Enumerable.Range(1, 3).Select(i => "GOTO/1," + i + ",0"));
            File.WriteAllLines(Path.Combine(sFolder, "part2.cut"), Enumerable.Range(1, 5).Select(i => "GOTO/2," + i + ",0"));
            guiMainForm form = new guiMainForm();
            try
            {
                form.Show();
                a_test(form, sFolder);
            }
            finally
            {
                form.Close();
                Directory.Delete(Path.GetDirectoryName(sFolder), true);
            }
        }

        [Fact]
        public void CldataFileAddedFromTheMainFormIsInTheSessionExplorer()
        {
            WithFormAndCldata((form, sFolder) =>
            {
                // The cast to object passes the string array as one argument. Without it, C#
                // params would take a string[] as the argument array itself and pass each path
                // separately.
                Invoke(form, "CldataAdd", (object)new[] { Path.Combine(sFolder, "part1.cut") });

                domCldataFile file = guiGlobal.Instance.Application.Session.CldataFiles.Files.Single();
                guiExplorerOfSession explorer = Field<guiExplorerOfSession>(form, "m_explorerOfSession");
                explorer.SelectNodeByTag(file);
                Assert.Same(file, explorer.SelectedElement);
            });
        }

        [Fact]
        public void ProcessOnAFolderMakesAnOutputForEachFileInIt()
        {
            WithFormAndCldata((form, sFolder) =>
            {
                IApplication application = guiGlobal.Instance.Application;
                // Adding the parent of Jobs leaves a single top-level entry in the session, the
                // folder, which Single then selects.
                domModificationManagerEx.ExecuteCommand(application.ModificationManager, eModificationCommand.CldataAddFolder, Path.GetDirectoryName(sFolder));
                guiExplorerOfSession explorer = Field<guiExplorerOfSession>(form, "m_explorerOfSession");
                explorer.Reload();
                explorer.SelectNodeByTag(application.Session.CldataFiles.Values.Single());

                // Processing the selected folder should give one output per file. The wait ends at
                // two session outputs, and each file must own exactly one.
                Invoke(form, "CldataProcessSelectedHandler", null, EventArgs.Empty);

                ChecksAndOutputsTests.PumpUntil(() => application.Session.OutputFiles.Count == 2);
                Assert.All(application.Session.CldataFiles.Files, o => Assert.Single(o.OutputFiles));
            });
        }

        [Fact]
        public void TwoOutputsOpenedOneAfterTheOtherShowTheirOwnLinesInOneTab()
        {
            WithFormAndCldata((form, sFolder) =>
            {
                IApplication application = guiGlobal.Instance.Application;
                Invoke(form, "CldataAdd", (object)Directory.GetFiles(sFolder));
                // Adds both files of Jobs before processing all of them.
                application.ModificationManager.ExecuteCommand("application process all");
                ChecksAndOutputsTests.PumpUntil(() => application.Session.OutputFiles.Count == 2);

                // Outputs are opened in name order. Each one must replace the lines of the single
                // output view rather than keep the previous output's lines.
                foreach (domOutputFileBase output in application.Session.OutputFiles.Values.OrderBy(o => o.Name))
                {
                    Invoke(form, "OpenElement", output);
                    uicNormalOutputView view = Field<guiOutputView>(form, "m_outputView").Controls.OfType<uicNormalOutputView>().Single();
                    bool bLoaded = false;
                    // Completed signals that the view has read the whole file. Lines are compared
                    // after trailing whitespace is trimmed.
                    view.DataProvider.Completed += (sender, args) => bLoaded = true;
                    ChecksAndOutputsTests.PumpUntil(() => bLoaded);
                    Assert.Equal(File.ReadAllLines(output.File.FullName), view.Lines.Select(o => o.Text.TrimEnd()));
                }
                // Both outputs were shown in one document tab, not one tab each.
                Assert.Single(Field<guiDocumentManager>(form, "m_postProcessorToolWindowsManager").DockPanel.Documents);
            });
        }

        /// <summary>
        /// Opens the debug output of a CLDATA file and returns the debug view once it has read the file.
        /// </summary>
        private static uicDebugOutputView OpenDebugOutput(guiMainForm a_form, domCldataFile a_file)
        {
            // Exactly one of the file's outputs must be a debug output; Single throws otherwise.
            Invoke(a_form, "OpenElement", a_file.OutputFiles.Values.Single(o => o.IsDebug));
            uicDebugOutputView view = Field<guiDebugOutputView>(a_form, "m_debugOutputView").Controls.OfType<uicDebugOutputView>().Single();
            bool bLoaded = false;
            view.DataProvider.Completed += (sender, args) => bLoaded = true;
            ChecksAndOutputsTests.PumpUntil(() => bLoaded);
            // One more pump after Completed lets queued UI updates run before the caller reads the
            // view.
            Application.DoEvents();
            return view;
        }

        [Fact]
        public void ProcessAsDebugGivesADebugOutputThatTheDebugViewShows()
        {
            WithFormAndCldata((form, sFolder) =>
            {
                IApplication application = guiGlobal.Instance.Application;
                Invoke(form, "CldataAdd", (object)new[] { Path.Combine(sFolder, "part2.cut") });
                domCldataFile file = application.Session.CldataFiles.Files.Single();
                Field<guiExplorerOfSession>(form, "m_explorerOfSession").SelectNodeByTag(file);

                Invoke(form, "CldataProcessAsDebugSelectedHandler", null, EventArgs.Empty);
                ChecksAndOutputsTests.PumpUntil(() => file.OutputFiles.Values.Any(o => o.IsDebug));
                uicDebugOutputView view = OpenDebugOutput(form, file);
                // Each debug command, turned into a string, must equal the matching line of the
                // CLDATA file, whose path is the file's Id.
                Assert.Equal(File.ReadAllLines(file.Id), view.Data.Commands.Select(o => o.ToString()));
            });
        }

        [Fact]
        public void FindResultOpensItsCommandWithTheItemSelected()
        {
            guiMainForm form = new guiMainForm();
            try
            {
                form.Show();
                IApplication application = guiGlobal.Instance.Application;
                // Find everywhere the parameter of a command's first block item; the result of that item.
                domCommandBase command = application.Optfile.Commands.Values.Cast<domCommandBase>().First(a_command => a_command.Blocks.Count > 0);
                // The first item of the command's first block is cast to a parameter item; the
                // cast throws if it is anything else.
                domBlockItemParameter item = (domBlockItemParameter)command.Blocks[0][0];
                // Searching the whole option file for the referenced parameter's name can give
                // several results; Single keeps the one whose element is this block item.
                domFindTextInfo result = domTextFinder.Instance.Find(((Veltelio.Postprocessor.Dom.Fundamental.INamedRO)item.Reference).Name, new domFinderSettings(true, true, false, true, false), application.Optfile)
                    .Cast<domFindTextInfo>().Single(a_info => a_info.Element == item);
                // As the find results window hands a clicked result on.
                Invoke(form, "OpenElement", result);
                Application.DoEvents();

                guiDocumentManager editor = Field<guiDocumentManager>(form, "m_editorToolWindowsManager");
                Assert.Same(command, editor.ActiveDocument.Document);
                // The editor opens the command and selects the found item inside it.
                Assert.Same(item, editor.ActiveDocument.DocumentSelection);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void ScriptFindResultOpensTheScriptWithItsTextSelected()
        {
            guiMainForm form = new guiMainForm();
            try
            {
                form.Show();
                IApplication application = guiGlobal.Instance.Application;
                // The script text contains marker exactly once, which the Single below relies on.
                application.Optfile.Script.Text = "function f()\n{\n  var marker = 1;\n}\n";
                domFindTextInfo result = domTextFinder.Instance.Find("marker", new domFinderSettings(true, true, false, false, false), application.Optfile.Script)
                    .Cast<domFindTextInfo>().Single();
                // As the find results window hands a clicked result on.
                Invoke(form, "OpenElement", result);
                Application.DoEvents();

                guiDocumentManager editor = Field<guiDocumentManager>(form, "m_editorToolWindowsManager");
                Assert.Same(application.Optfile.Script, editor.ActiveDocument.Document);
                // The editor's selection is the found text itself.
                Assert.Equal("marker", editor.ActiveDocument.SelectedText);
            }
            finally
            {
                // Closing asks nothing about the changed script.
                guiGlobal.Instance.Application.Session.OptfileMain.IsDirty = false;
                form.Close();
            }
        }

        [Fact]
        public void FindAndFindNextAreEnabledForASearchableDocumentOnly()
        {
            guiMainForm form = new guiMainForm();
            try
            {
                form.Show();
                IApplication application = guiGlobal.Instance.Application;
                ToolStripMenuItem find = Field<ToolStripMenuItem>(form, "m_menuItemFind");
                ToolStripMenuItem findNext = Field<ToolStripMenuItem>(form, "m_menuItemFindNext");
                Invoke(form, "OpenElement", application.Optfile.Commands.Values.Cast<object>().First());
                Application.DoEvents();
                // A command page leaves Find off; opening the script page turns on both Find and
                // Find Next.
                Assert.False(find.Enabled);

                Invoke(form, "OpenElement", application.Optfile.Script);
                Application.DoEvents();
                Assert.True(find.Enabled);
                Assert.True(findNext.Enabled);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void OptionFileSavedAsReopensUnderItsName()
        {
            string sPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Round trip.pmoptz");
            guiMainForm form = new guiMainForm();
            try
            {
                form.Show();
                // A new option file comes first, so the name of its first parameter can be checked
                // after the round trip.
                Invoke(form, "OptionFileNewHandler", null, EventArgs.Empty);
                IApplication application = guiGlobal.Instance.Application;
                string sParameter = application.Optfile.Parameters.Values.Cast<domParameterBase>().First().Name;

                Invoke(form, "SaveOptionFile", sPath);
                Assert.True(File.Exists(sPath));
                Assert.Contains(sPath, form.Text);

                // A second new option file has no file behind it, so the values checked after
                // reopening must come from disk.
                Invoke(form, "OptionFileNewHandler", null, EventArgs.Empty);
                Assert.Null(application.Optfile.File);
                Invoke(form, "OptionFileOpen", sPath);

                Assert.Equal(sPath, application.Optfile.File.FullName);
                Assert.True(application.Optfile.Parameters.ContainsName(sParameter));
                Assert.Contains(sPath, form.Text);
                // After reopening, the title shows the path and no "*" mark.
                Assert.DoesNotContain("*", form.Text);
            }
            finally
            {
                form.Close();
                Directory.Delete(Path.GetDirectoryName(sPath), true);
            }
        }

        [Fact]
        public void SearchToolbarOutlivesTheClosedPageOfItsDocument()
        {
            guiMainForm form = new guiMainForm();
            try
            {
                form.Show();
                object script = guiGlobal.Instance.Application.Optfile.Script;
                Invoke(form, "OpenElement", script);
                Application.DoEvents();
                // Find puts the search toolbar on the script page. Closing that page must not
                // dispose the toolbar, and the reopened page must host it.
                Invoke(form, "FindHandler", null, EventArgs.Empty);
                Invoke(form, "CloseActiveWindowHandler", null, EventArgs.Empty);
                Application.DoEvents();

                Invoke(form, "OpenElement", script);
                Application.DoEvents();
                Control toolBar = Field<Control>(form, "m_searchToolBar");
                Assert.False(toolBar.IsDisposed);
                Assert.Same(Field<guiDocumentManager>(form, "m_editorToolWindowsManager").ActiveDocument.DockPage, toolBar.Parent);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void TwoDebugOutputsOpenedOneAfterTheOtherShowTheirOwnCommands()
        {
            WithFormAndCldata((form, sFolder) =>
            {
                IApplication application = guiGlobal.Instance.Application;
                Invoke(form, "CldataAdd", (object)Directory.GetFiles(sFolder));
                // Processes every file as debug. The wait lasts until every file has a debug
                // output.
                application.ModificationManager.ExecuteCommand("application process all as debug");
                ChecksAndOutputsTests.PumpUntil(() => application.Session.CldataFiles.Files.All(o => o.OutputFiles.Values.Any(p => p.IsDebug)));

                // Each debug output is opened in turn and must show its own file's commands, not
                // those of the output opened before.
                foreach (domCldataFile file in application.Session.CldataFiles.Files.OrderBy(o => o.Name))
                {
                    uicDebugOutputView view = OpenDebugOutput(form, file);
                    Assert.Equal(File.ReadAllLines(file.Id), view.Data.Commands.Select(o => o.ToString()));
                }
            });
        }
    }
}
