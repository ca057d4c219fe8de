using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.UI.ApplicationGui;
using Veltelio.Postprocessor.Utilities;
using Xunit;

namespace Gui.Tests
{
    public class MainFormTests
    {
        public MainFormTests()
        {
            // The program starts with no file on its command line; the parser is a singleton that
            // another test may have filled.
            uCommandLineParser.Inst.Parse(new string[0]);
        }

        internal static object Invoke(guiMainForm a_form, string a_sMethod, params object[] a_args)
        {
            return typeof(guiMainForm).GetMethod(a_sMethod, BindingFlags.NonPublic | BindingFlags.Instance,
                null, a_args.Select(a_arg => a_arg == null ? typeof(object) : a_arg.GetType()).ToArray(), null).Invoke(a_form, a_args);
        }

        internal static T Field<T>(guiMainForm a_form, string a_sField)
        {
            return (T)typeof(guiMainForm).GetField(a_sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a_form);
        }

        [Fact]
        public void MainWindowOpensWithBothSidesAndClosesCleanly()
        {
            guiMainForm form = new guiMainForm();
            form.Show();
            Application.DoEvents();

            TabControl tabs = Field<TabControl>(form, "m_tabControlPostProcessorOrEditor");
            MenuStrip mainMenu = Field<MenuStrip>(form, "m_mainMenu");
            ToolStripMenuItem file = (ToolStripMenuItem)mainMenu.Items[0];
            Assert.Equal(2, tabs.TabPages.Count);
            // The post-processor side's File items are merged in, then the editor's.
            Assert.Contains(Field<ToolStripMenuItem>(form, "m_menuItemOpenSessionFile"), file.DropDownItems.Cast<ToolStripItem>().Concat(
                file.DropDownItems.OfType<ToolStripMenuItem>().SelectMany(a_item => a_item.DropDownItems.Cast<ToolStripItem>())));
            tabs.SelectedTab = Field<TabPage>(form, "m_tabPageEditor");
            Application.DoEvents();
            Assert.Contains(Field<ToolStripMenuItem>(form, "m_menuItemNewEditor"), file.DropDownItems.Cast<ToolStripItem>());
            Assert.DoesNotContain(Field<ToolStripMenuItem>(form, "m_menuItemNewPostProcessor"), file.DropDownItems.Cast<ToolStripItem>());
            Assert.True(Field<guiStatusControl>(form, "m_statusControl").Visible);

            // A fresh option file has nothing to save, so closing asks nothing.
            form.Close();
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
                Invoke(form, "OpenElement", script);
                Invoke(form, "OpenElement", command);
                Application.DoEvents();
                guiDocumentManager editor = Field<guiDocumentManager>(form, "m_editorToolWindowsManager");
                Assert.Same(command, editor.ActiveDocument.Document);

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

        [Fact]
        public void OptionFileSavedAsReopensUnderItsName()
        {
            string sPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Round trip.pmoptz");
            guiMainForm form = new guiMainForm();
            try
            {
                form.Show();
                Invoke(form, "OptionFileNewHandler", null, EventArgs.Empty);
                IApplication application = guiGlobal.Instance.Application;
                string sParameter = application.Optfile.Parameters.Values.Cast<Veltelio.Postprocessor.Dom.Optfile.domParameterBase>().First().Name;

                Invoke(form, "SaveOptionFile", sPath);
                Assert.True(File.Exists(sPath));
                Assert.Contains(sPath, form.Text);

                Invoke(form, "OptionFileNewHandler", null, EventArgs.Empty);
                Assert.Null(application.Optfile.File);
                Invoke(form, "OptionFileOpen", sPath);

                Assert.Equal(sPath, application.Optfile.File.FullName);
                Assert.True(application.Optfile.Parameters.ContainsName(sParameter));
                Assert.Contains(sPath, form.Text);
                Assert.DoesNotContain("*", form.Text);
            }
            finally
            {
                form.Close();
                Directory.Delete(Path.GetDirectoryName(sPath), true);
            }
        }
    }
}
