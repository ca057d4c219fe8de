/*
 * Exercises three tools over the option file and session that "session new" builds in the
 * constructor: the option-file report dialog, the integrity check message list and the NC output
 * view. xUnit makes a new instance for each test, so each test gets its own domApplication and its
 * own temporary folder, and Dispose deletes that folder with everything in it. PumpUntil is also
 * used by MainFormTests to wait for background results while Windows Forms messages keep being
 * processed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.MessageView;
using Veltelio.Postprocessor.Controls.OutputView;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Session;
using Veltelio.Postprocessor.UI.ApplicationGui;
using Xunit;

namespace Gui.Tests
{
    /// <summary>
    /// Tools › Report, Tools › Integrity checks and the NC output view, over the option file and
    /// session "session new" makes.
    /// </summary>
    public class ChecksAndOutputsTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "gui-checks-" + Guid.NewGuid().ToString("N"));
        private readonly domApplication m_application = new domApplication();

        public ChecksAndOutputsTests()
        {
            Directory.CreateDirectory(m_dir);
            // Makes this instance the application that guiGlobal hands out for the rest of the
            // test, before the session is created.
            guiGlobal.Instance.Application = m_application;
            m_application.ModificationManager.ExecuteCommand("session new");
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Polls a_condition and runs Application.DoEvents with a 20 ms sleep between checks, so
        /// results posted to the UI thread are delivered. It fails the test with "timed out" once
        /// 30 seconds pass without the condition holding.
        /// </summary>
        internal static void PumpUntil(Func<bool> a_condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!a_condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void ReportDialogWritesTheReportOfTheOptionFile()
        {
            // The test points the report folder at its own directory, and the finally block
            // restores the user's setting even if the dialog throws.
            string previousFolder = guiSettings.LastReportFolder;
            guiSettings.LastReportFolder = m_dir;
            try
            {
                using (guiOptionFileReportDialog dialog = new guiOptionFileReportDialog())
                {
                    dialog.Show();
                    // The dialog is shown first so its controls exist, then the accept button is
                    // clicked as a user would.
                    dialog.AcceptButton.PerformClick();
                }
            }
            finally
            {
                guiSettings.LastReportFolder = previousFolder;
            }

            // The report is expected under the fixed name report.htm. The closing html tag shows
            // that the whole document was written, not just its start.
            string report = File.ReadAllText(Path.Combine(m_dir, "report.htm"));
            Assert.Contains("</html>", report);
        }

        [Fact]
        public void IntegrityListShowsAKinematicsFaultThatOpensItsElement()
        {
            domAxisBase axis = (domAxisBase)m_application.Session.Optfile.Kinematics.AxisChain.First();
            // A home position below the first axis's minimum gives the integrity checks a
            // kinematics fault to report.
            axis.Home = axis.MinValue - 1;
            using (guiCheckResultMessageList list = new guiCheckResultMessageList())
            using (guiIntegrityChecksDialog dialog = new guiIntegrityChecksDialog())
            {
                object opened = null;
                // Records what the list asks to open when the position link of a result is
                // clicked.
                list.OpenDocument += (sender, e) => opened = e.Element;

                // The dialog only supplies the set of checks to run; it is never shown.
                list.RunIntegrityChecks(dialog.GetContents());

                uicMessageView view = list.Controls.OfType<uicMessageView>().Single();
                // m_grid is a private field of uicMessageView read by reflection, so renaming it
                // breaks this test at run time, not at compile time.
                Grid grid = (Grid)typeof(uicMessageView).GetField("m_grid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
                // columns: type, number, description, position, help
                int row = Enumerable.Range(1, grid.RowsCount - 1)
                    .First(r => grid[r, 2] != null && Convert.ToString(grid[r, 2].Value).StartsWith("D1003:"));
                // Row 0 is the header, so the search starts at row 1 and takes the first row whose
                // description cell (column 2) begins with "D1003:". Calling the position cell's
                // controller directly (column 3) imitates a click on the link.
                grid[row, 3].Controller.OnClick(new Veltelio.Postprocessor.Controls.SourceGrid.CellContext(grid, new Position(row, 3)), EventArgs.Empty);
                // The kinematics is no named element: the link opens its settings page.
                Assert.Equal(eSettings.MachineKinematics, opened);
            }
        }

        [Fact]
        public void OutputViewShowsTheNcFileOfAProcessedCldataFile()
        {
            string cldata = Path.Combine(m_dir, "part.cut");
            // Three GOTO records give an NC file of at least three lines, which is what the wait
            // below looks for.
            File.WriteAllLines(cldata, new[] { "GOTO/1,2,3", "GOTO/4,5,6", "GOTO/7,8,9" });
            m_application.ModificationManager.ExecuteCommand("cldata add", cldata);
            using (Form form = new Form())
            {
                guiOutputView view = new guiOutputView { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                // The view is registered before processing starts, so it is notified of the output
                // that processing produces.
                m_application.NotificationManager.Register(view);

                m_application.ModificationManager.ExecuteCommand("application process",
                    new List<domCldataFileObject> { (domCldataFileObject)m_application.Session.CldataFiles[cldata] });

                uicNormalOutputView output = view.Controls.OfType<uicNormalOutputView>().Single();
                // Processing ends asynchronously. The wait lasts until the view has an output file
                // and at least three loaded lines, then the line count is compared with the file
                // on disk.
                PumpUntil(() => view.OutputFile != null && output.TotalLinesCount >= 3);
                Assert.Equal(File.ReadAllLines(view.OutputFile.File.FullName).Length, output.TotalLinesCount);
                // The output shown must be the one attached to the processed CLDATA file.
                Assert.True(((domCldataFile)m_application.Session.CldataFiles[cldata]).ContainsOutputFile(view.OutputFile.Id));
            }
        }
    }
}
