/*
 * Checks guiDocumentManager on a real DockPanel inside a shown 800×600 form, and checks
 * guiLocaliser against a stub resource manager. The manager tests add tool windows and documents,
 * show, toggle and close them, and clear the manager, then read visibility, dock state and the
 * active document. The assembly-level attribute turns off test parallelisation for every class in
 * the assembly. This keeps tests that share static state, such as guiGlobal.Instance.Application
 * and uCommandLineParser.Inst, from running at the same time.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Veltelio.Postprocessor.UI.ApplicationGui;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gui.Tests
{
    public class DockingTests
    {
        /// <summary>
        /// Creates and shows the host form so the dock panel has a handle and a size before pages
        /// are added. With DocumentStyle.DockingWindow, documents are docked as panes inside the
        /// panel.
        /// </summary>
        private static Form CreateForm(out DockPanel a_dockPanel)
        {
            Form form = new Form { Size = new Size(800, 600) };
            a_dockPanel = new DockPanel { Dock = DockStyle.Fill, DocumentStyle = DocumentStyle.DockingWindow };
            form.Controls.Add(a_dockPanel);
            form.Show();
            return form;
        }

        [Fact]
        public void ManagerShowsDocumentAndDockedToolWindow()
        {
            DockPanel dockPanel;
            using (Form form = CreateForm(out dockPanel))
            {
                guiDocumentManager manager = new guiDocumentManager(dockPanel);
                guiFindResultsWindow findResults = new guiFindResultsWindow();
                manager.Add(findResults);
                // Tool windows are shown by id: the find results window by its DefaultId, the
                // integrity list by its own Id.
                manager.Show(guiFindResultsWindow.DefaultId);
                guiCheckResultMessageList integrityList = new guiCheckResultMessageList();
                manager.Add(integrityList);
                manager.Show(integrityList.Id);
                guiDocumentWindow document = manager.AddDocument(new guiDocumentWindow("doc") { Text = "Doc" });
                // Pumps messages once so the dock panel finishes its layout before visibility and
                // dock state are read.
                Application.DoEvents();

                Assert.True(manager.IsVisible(guiFindResultsWindow.DefaultId));
                Assert.Equal(DockState.DockBottom, findResults.DockPage.DockState);
                // The test expects integrityList.Id to be the literal "IntegrityResult".
                Assert.True(manager.IsVisible("IntegrityResult"));
                Assert.Same(document, manager.ActiveDocument);
                Assert.True(document.Visible && integrityList.Visible);
                Assert.Equal("Doc", document.DockPage.DockHandler.TabText);
                // The tool window shown in the bottom pane is reachable where it is shown: nothing (e.g. the auto-hide strip) covers it.
                Point centre = dockPanel.PointToClient(integrityList.PointToScreen(new Point(integrityList.Width / 2, integrityList.Height / 2)));
                // The centre of the integrity list is mapped into dock panel coordinates, and the
                // test asks which visible child lies there. If an auto-hide strip were found at
                // that point, the window would be covered.
                Control top = dockPanel.GetChildAtPoint(centre, GetChildAtPointSkip.Invisible);
                Assert.False(top is AutoHideStripBase);

                // Toggle on a visible tool window hides it.
                manager.Toggle(guiFindResultsWindow.DefaultId);
                Assert.False(manager.IsVisible(guiFindResultsWindow.DefaultId));
            }
        }

        [Fact]
        public void ClosedDocumentLeavesManagerAndUnclosablePageSurvivesClear()
        {
            DockPanel dockPanel;
            using (Form form = CreateForm(out dockPanel))
            {
                guiDocumentManager manager = new guiDocumentManager(dockPanel);
                // A page with a null element and CanBeClosed false acts as the main page that
                // Clear must keep.
                guiDocumentWindow main = new guiDocumentWindow(null) { CanBeClosed = false };
                manager.AddDocument(main);
                guiDocumentWindow first = manager.AddDocument(new guiDocumentWindow("first"));
                guiDocumentWindow second = manager.AddDocument(new guiDocumentWindow("second"));
                Application.DoEvents();
                Assert.Equal(3, manager.Documents.Count);

                // The page added last, second, is the active one, so closing the active page
                // removes it and leaves first.
                manager.CloseActiveDocumentPage();
                Application.DoEvents();
                Assert.DoesNotContain(second, manager.Documents.Values);
                Assert.Contains(first, manager.Documents.Values);

                // The same element opens on the page already showing it.
                Assert.Same(first, manager.OpenDocument("first", element => new guiDocumentWindow(element)));

                // Clear drops every closable page. The unclosable main page stays, and its dock
                // page is not disposed.
                manager.Clear();
                Application.DoEvents();
                Assert.Equal(new[] { main }, manager.Documents.Values);
                Assert.False(main.DockPage.IsDisposed);
            }
        }

        /// <summary>
        /// Stub resources: a name starting with "s7" maps to "text of " plus the name, and any
        /// other name maps to null. This lets the test tell replaced keys apart from text that was
        /// left alone.
        /// </summary>
        private class KeyResources : ResourceManager
        {
            public override string GetString(string a_sName)
            {
                return a_sName.StartsWith("s7") ? "text of " + a_sName : null;
            }
        }

        [Fact]
        public void LocaliserReplacesKeysOfControlsAndMenus()
        {
            using (Form form = new Form { Text = "s71100001" })
            {
                MenuStrip menu = new MenuStrip();
                ToolStripMenuItem file = new ToolStripMenuItem("s71100002");
                file.DropDownItems.Add(new ToolStripMenuItem("s71100003"));
                menu.Items.Add(file);
                Panel panel = new Panel();
                panel.Controls.Add(new Button { Text = "s71100004" });
                panel.Controls.Add(new Label { Text = "plain" });
                form.Controls.Add(menu);
                form.Controls.Add(panel);

                // The localiser has to reach the form's own text, menu items including drop-down
                // items, and controls nested in a panel. A null lookup leaves the text as it was,
                // as the "plain" label shows.
                guiLocaliser.LocaliseControl(form, new KeyResources());

                Assert.Equal("text of s71100001", form.Text);
                Assert.Equal("text of s71100002", file.Text);
                Assert.Equal("text of s71100003", file.DropDownItems[0].Text);
                Assert.Equal("text of s71100004", panel.Controls[0].Text);
                Assert.Equal("plain", panel.Controls[1].Text);
            }
        }
    }
}
