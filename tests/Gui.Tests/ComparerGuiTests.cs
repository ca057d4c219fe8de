/*
 * Each test saves two new option files into its own temporary folder, the second with its first
 * format one unit wider, and puts their paths into the shared command-line parser before it
 * creates the main form. It then pumps window messages until the left comparison tree marks a node
 * as different or 20 seconds pass. Find locates the comparison control inside the form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ComparerGui;
using Veltelio.Postprocessor.Utilities;
using Xunit;

namespace Gui.Tests
{
    /// <summary>
    /// The Post Comparer (022) as a user starts it: two option files on the command line.
    /// </summary>
    public class ComparerGuiTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own folder,
        /// which Dispose removes.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "comparer-gui-" + Guid.NewGuid().ToString("N"));

        public ComparerGuiTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        private static T Find<T>(Control a_parent) where T : Control
        {
            foreach (Control child in a_parent.Controls)
            {
                // The search is depth-first: a child of type T is returned before its own children
                // are searched, and null comes back when no control matches.
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void MainFormShowsTheChangedFormatAsDifferent()
        {
            string first = Path.Combine(m_dir, "first.pmoptz"), second = Path.Combine(m_dir, "second.pmoptz");
            domFactory<domOptfileFactory>.Instance.CreateOptfile().Save(first);
            domOptfile changed = domFactory<domOptfileFactory>.Instance.CreateOptfile();
            domFormat format = changed.Formats.Values.Cast<domFormat>().First();
            // The width change is the only edit, so exactly one node, the format, should show as
            // different.
            format.Width += 1;
            changed.Save(second);
            uCommandLineParser.Inst.Parse(new[] { first, second });

            using (var form = new guiComparerMainForm())
            {
                form.Show();
                guiComparisonOptfileControl control = Find<guiComparisonOptfileControl>(form);
                Func<guiComparerNodeBase[]> different = () => control.Control1.AllNodes.Select(o => o.Tag)
                    .OfType<guiComparerNodeBase>().Where(o => o.IsDifferent).ToArray();
                Stopwatch watch = Stopwatch.StartNew();
                // DoEvents lets the form handle its pending messages while the test waits; after
                // the timeout the loop ends and the assert below fails.
                while (different().Length == 0 && watch.ElapsedMilliseconds < 20000)
                {
                    Application.DoEvents();
                }

                Assert.Equal(new[] { format.Name }, different().Select(o => o.Text).ToArray());
                form.Close();
                // Close on a form shown with Show disposes it.
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void SwappingTwiceWhileTheTreesFillShowsTheFilesInTheirPlaces()
        {
            string first = Path.Combine(m_dir, "first.pmoptz"), second = Path.Combine(m_dir, "second.pmoptz");
            domFactory<domOptfileFactory>.Instance.CreateOptfile().Save(first);
            domOptfile changed = domFactory<domOptfileFactory>.Instance.CreateOptfile();
            changed.Formats.Values.Cast<domFormat>().First().Width += 1;
            changed.Save(second);
            uCommandLineParser.Inst.Parse(new[] { first, second });

            using (var form = new guiComparerMainForm())
            {
                form.Show();
                guiComparerTree left = Find<guiComparisonOptfileControl>(form).Control1;
                Func<bool> filled = () => left.AllNodes.Select(o => o.Tag).OfType<guiComparerNodeBase>().Any(o => o.IsDifferent);
                ToolStripItem swap = ((ToolStrip)form.Controls.Find("m_mainToolBar", true)[0]).Items["toolbarButtonSwapFiles"];
                Stopwatch watch = Stopwatch.StartNew();
                while (!filled() && watch.ElapsedMilliseconds < 20000)
                    Application.DoEvents();
                // The second swap comes while the fill of the first is still running.
                swap.PerformClick();
                swap.PerformClick();
                // The timer restarts so the second wait gets its own 20 seconds.
                watch.Restart();
                while (!filled() && watch.ElapsedMilliseconds < 20000)
                    Application.DoEvents();

                // Two swaps put the files back, so the left tree shows first, the file name
                // without its extension.
                Assert.Equal("first", left.OptfileNode.Text);
                Assert.True(filled());
                form.Close();
            }
        }
    }
}
