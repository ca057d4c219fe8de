/*
 * Drives the explorer tool windows for texts, parameters, commands and the session against a
 * domApplication with a new session. It checks that their tree nodes follow the option file. It
 * also checks that add, rename, delete and unload go through the modification manager, so Undo
 * reverses them. Small private subclasses expose protected members (m_menuStrip, m_treeModel,
 * DoRemove) to the tests. Each test registers its explorer with the notification manager before
 * running "session new", so the explorer is notified of the session it shows.
 * AnswerYesToTheNextDialog answers the modal confirmation a delete opens, which would otherwise
 * block the test.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Session;
using Veltelio.Postprocessor.UI.ApplicationGui;
using Xunit;

namespace Gui.Tests
{
    public class ExplorersTests
    {
        /// <summary>
        /// The text explorer with its menu and delete reachable from the test.
        /// </summary>
        private class TextExplorer : guiExplorerOfText
        {
            /// <summary>
            /// Items are looked up by their control Name, for example m_menuAddText.
            /// </summary>
            public ToolStripItem MenuItem(string a_sName)
            {
                return m_menuStrip.Items[a_sName];
            }

            /// <summary>
            /// Calls the protected delete directly instead of going through a menu or key.
            /// </summary>
            public void Delete()
            {
                DoRemove();
            }

            public string[] NodeTexts
            {
                // Flat list of node texts in the order AllNodes yields them under the tree model's
                // root.
                get { return m_treeModel.Root.AllNodes.Select(o => o.Text).ToArray(); }
            }
        }

        /// <summary>
        /// The session explorer with its menu and node texts reachable from the test.
        /// </summary>
        private class SessionExplorer : guiExplorerOfSession
        {
            public ToolStripItem MenuItem(string a_sText)
            {
                // Session explorer items are matched by their displayed Text, so callers pass the
                // localised caption. Single throws if no item or several items carry it.
                return m_menuStrip.Items.Cast<ToolStripItem>().Single(o => o.Text == a_sText);
            }

            public string[] NodeTexts
            {
                // The session test compares this list against an exact sequence, so the order
                // AllNodes gives matters there.
                get { return m_treeModel.Root.AllNodes.Select(o => o.Text).ToArray(); }
            }
        }

        private class ParameterExplorer : guiExplorerOfParameters
        {
            public ToolStripItem MenuItem(string a_sName)
            {
                return m_menuStrip.Items[a_sName];
            }

            public void Delete()
            {
                DoRemove();
            }
        }

        /// <summary>
        /// Starts a 100 ms WinForms timer that waits for a modal form to open, then stops and sets
        /// that form's DialogResult to Yes. Setting it closes the form and ends its ShowDialog
        /// call. The timer only ticks while messages are pumped, which the modal loop does.
        /// </summary>
        private static void AnswerYesToTheNextDialog()
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, args) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Modal);
                if (dialog != null)
                {
                    timer.Stop();
                    dialog.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
        }

        [Fact]
        public void TextExplorerAddsRenamesAndDeletesThroughTheModificationManager()
        {
            domApplication application = new domApplication();
            guiGlobal.Instance.Application = application;
            TextExplorer explorer = new TextExplorer();
            application.NotificationManager.Register(explorer);
            application.ModificationManager.ExecuteCommand("session new");
            domTextList texts = application.Optfile.Texts;
            // Count before adding, because the add must grow it by exactly one.
            int count = texts.Count;

            // Adding selects the new text, which is how the test gets hold of it.
            explorer.MenuItem("m_menuAddText").PerformClick();
            domText text = explorer.SelectedObject;
            Assert.Equal(count + 1, texts.Count);
            Assert.Same(text, texts[text.Id]);
            Assert.Contains(text.Name, explorer.NodeTexts);
            // The generated default name is kept so the test can check that the second Undo brings
            // it back.
            string sAddedName = text.Name;

            explorer.BeginRename();
            // The rename box is the only TextBox in the first panel of the explorer's
            // SplitContainer; Single fails if that layout changes.
            TextBox renameBox = explorer.Controls.OfType<SplitContainer>().Single().Panel1.Controls.OfType<TextBox>().Single();
            renameBox.Text = "Tool change note";
            // Passing true commits the edited name.
            explorer.EndRename(true);
            Assert.Equal("Tool change note", text.Name);
            Assert.Contains("Tool change note", explorer.NodeTexts);

            // The auto-answer is armed before Delete, because Delete shows a modal confirmation
            // and returns only after it closes.
            AnswerYesToTheNextDialog();
            explorer.Delete();
            Assert.False(texts.ContainsKey(text.Id));
            Assert.DoesNotContain("Tool change note", explorer.NodeTexts);

            // History is add, rename, delete. The first Undo reverses the delete and restores the
            // renamed text; the second reverses the rename and brings the generated name back.
            application.ModificationManager.Undo();
            Assert.True(texts.ContainsKey(text.Id));
            Assert.Contains("Tool change note", explorer.NodeTexts);
            application.ModificationManager.Undo();
            Assert.Contains(sAddedName, explorer.NodeTexts);
            Assert.DoesNotContain("Tool change note", explorer.NodeTexts);
        }

        [Fact]
        public void ParameterAndCommandExplorersListTheOptionFilesElements()
        {
            domApplication application = new domApplication();
            guiGlobal.Instance.Application = application;
            guiExplorerOfParameters parameters = new guiExplorerOfParameters();
            guiExplorerOfCommands commands = new guiExplorerOfCommands();
            application.NotificationManager.Register(parameters);
            application.NotificationManager.Register(commands);
            application.ModificationManager.ExecuteCommand("session new");

            // Each parameter and command of the new option file must be reachable by its tag.
            // Selecting the node tagged with an element makes that element the selection.
            foreach (domParameterBase parameter in application.Optfile.Parameters.Values)
            {
                parameters.SelectNodeByTag(parameter);
                Assert.Same(parameter, parameters.SelectedObject);
            }
            foreach (domCommandBase command in application.Optfile.Commands.Values)
            {
                commands.SelectNodeByTag(command);
                Assert.Same(command, commands.SelectedObject);
            }
        }
    
        [Fact]
        public void SessionExplorerShowsOptionFileCldataAndOutputsAndRenamesAndUnloadsCldata()
        {
            domApplication application = new domApplication();
            guiGlobal.Instance.Application = application;
            SessionExplorer explorer = new SessionExplorer();
            application.NotificationManager.Register(explorer);
            application.ModificationManager.ExecuteCommand("session new");
            // domGuid.Create gives a folder name unique to this run, and the finally block deletes
            // the folder with everything in it.
            string sFolder = Path.Combine(Path.GetTempPath(), "ExplorersTests" + domGuid.Create());
            Directory.CreateDirectory(sFolder);
            try
            {
                string sNested = Path.Combine(sFolder, "nested.cut");
                string sPart = Path.Combine(sFolder, "part.cut");
                File.WriteAllText(sNested, string.Empty);
                File.WriteAllText(sPart, string.Empty);
                IModificationManager modifier = application.ModificationManager;
                // Creates the CLDATA folder Jobs. nested.cut goes into it because the folder's own
                // file collection is passed; part.cut is added at the top level.
                domModificationManagerEx.ExecuteCommand(modifier, eModificationCommand.CldataCreateFolder, null, "Jobs");
                domCldataFolder folder = (domCldataFolder)application.Session.CldataFiles["Jobs"];
                domModificationManagerEx.ExecuteCommand(modifier, eModificationCommand.CldataAdd, new[] { sNested }, null, folder.CldataFiles);
                domModificationManagerEx.ExecuteCommand(modifier, eModificationCommand.CldataAdd, new[] { sPart });
                domCldataFile part = application.Session.CldataFiles.FindFile(new FileInfo(sPart).FullName);
                // The output file is attached straight to the element rather than through the
                // modification manager. Reload then rebuilds the tree before the exact node order
                // is checked.
                part.AddOutputFile(domSessionFactory.Instance.CreateOutputFileNormal(Path.Combine(sFolder, "part.tap"), application.Optfile, false));
                explorer.Reload();
                // Expected order: session, option file, folder Jobs, its nested.cut, then part.cut
                // followed by its output part.tap.
                Assert.Equal(new[] { application.Session.Name, application.Optfile.Name, "Jobs", "nested.cut", "part.cut", "part.tap" }, explorer.NodeTexts);

                explorer.SelectNodeByTag(part);
                explorer.BeginRename();
                explorer.Controls.OfType<SplitContainer>().Single().Panel1.Controls.OfType<TextBox>().Single().Text = "renamed.cut";
                explorer.EndRename(true);
                // Renaming a CLDATA file renames it on disk as well as in the element and the
                // tree.
                Assert.True(File.Exists(Path.Combine(sFolder, "renamed.cut")));
                Assert.Equal("renamed.cut", part.Name);
                Assert.Contains("renamed.cut", explorer.NodeTexts);

                explorer.SelectNodeByTag(part);
                // Unload removes the file from the session, so FindFile by its Id returns null,
                // and removes its node from the tree.
                explorer.MenuItem(Veltelio.Postprocessor.CommonResources.Properties.Strings.sUnload).PerformClick();
                Assert.Null(application.Session.CldataFiles.FindFile(part.Id));
                Assert.DoesNotContain("renamed.cut", explorer.NodeTexts);
            }
            finally
            {
                Directory.Delete(sFolder, true);
            }
        }
    
        /// <summary>
        /// Fails until 030's parameter list notifies under eContext.Parameter (PostGlobalMolgenParameterList.cs:255
        /// gives eContext.MachineTool | eContext.Unit, a context nothing listens to).
        /// </summary>
        [Fact]
        public void ParameterExplorerAddsAndDeletesUserParameters()
        {
            domApplication application = new domApplication();
            guiGlobal.Instance.Application = application;
            ParameterExplorer explorer = new ParameterExplorer();
            application.NotificationManager.Register(explorer);
            application.ModificationManager.ExecuteCommand("session new");
            int count = application.Optfile.Parameters.Count;

            // The add item is found by its control name. The new parameter becomes the selection
            // and must be a user parameter.
            explorer.MenuItem("m_menuAddParameter").PerformClick();
            Assert.Equal(count + 1, application.Optfile.Parameters.Count);
            domParameterBase parameter = explorer.SelectedObject;
            Assert.IsType<domParameterUser>(parameter);

            AnswerYesToTheNextDialog();
            explorer.Delete();
            Assert.Equal(count, application.Optfile.Parameters.Count);
            // After the delete, selecting by the old parameter finds no node, so nothing is
            // selected.
            explorer.SelectNodeByTag(parameter);
            Assert.Null(explorer.SelectedObject);
        }
    }
}
