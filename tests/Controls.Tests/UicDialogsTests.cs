/*
 * Tests three dialog helpers directly: the go-to-line dialog's clamping properties, the password
 * dialog's OK handling inside a real modal loop, and uicLocaliser walking a form's controls, tool
 * strip items and context menus. A ResourceManager subclass backed by a dictionary stands in for
 * the resource file, so only the keys a test adds resolve to text.
 */
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.uicDialogs;
using Xunit;

namespace Veltelio.Postprocessor.Controls.Tests
{
	/// <summary>Small dialogs (038): go-to-line clamps, the password dialog closes with OK only on the right entry, the localiser replaces key texts.</summary>
	public class UicDialogsTests
	{
		/// <summary>
		/// Overrides only GetString(string); an unknown name gives null, and the label's text plain
		/// is expected to stay unchanged in that case.
		/// </summary>
		private class DictionaryResourceManager : ResourceManager
		{
			public readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

			public override string GetString(string name)
			{
				string l_text;
				return Texts.TryGetValue(name, out l_text) ? l_text : null;
			}
		}

		[Fact]
		public void GoToLineClampsTheLineIntoOneToMaxLineValue()
		{
			using(uicGoToLineDlg l_dlg = new uicGoToLineDlg())
			{
				l_dlg.MaxLineValue = 50;
				l_dlg.Line = 80;
				Assert.Equal(50, l_dlg.Line);
				l_dlg.Line = 0;
				Assert.Equal(1, l_dlg.Line);
				l_dlg.Line = 7;
				// Lowering MaxLineValue below the current Line clamps Line as well: 7 becomes 5.
				l_dlg.MaxLineValue = 5;
				Assert.Equal(5, l_dlg.Line);
			}
		}

		[Fact]
		public void PasswordDialogStaysOpenOnAWrongEntryAndClosesWithOkOnTheValidOne()
		{
			using(uicCheckPasswordDlg l_dlg = new uicCheckPasswordDlg())
			{
				l_dlg.ValidPassword = "secret";
				TextBox l_box = (TextBox) l_dlg.Controls.Find("m_tbPassword", true)[0];
				Button l_ok = (Button) l_dlg.Controls.Find("m_btnOK", true)[0];
				bool l_openAfterWrongEntry = false;
				// The checks run inside Shown because ShowDialog blocks until the dialog closes;
				// the second, matching entry is what ends the modal loop.
				l_dlg.Shown += delegate
				{
					// The case differs from ValidPassword, so this click must be refused: the
					// dialog stays visible, DialogResult stays None and the box is emptied.
					l_box.Text = "Secret";
					l_ok.PerformClick();
					l_openAfterWrongEntry = l_dlg.Visible && l_dlg.DialogResult == DialogResult.None && l_box.Text.Length == 0;
					l_box.Text = "secret";
					l_ok.PerformClick();
				};
				Assert.Equal(DialogResult.OK, l_dlg.ShowDialog());
				Assert.True(l_openAfterWrongEntry);
			}
		}

		[Fact]
		public void LocaliserReplacesKnownKeysInControlsToolStripItemsAndMenus()
		{
			DictionaryResourceManager l_resources = new DictionaryResourceManager();
			l_resources.Texts["sOK"] = "OK";
			l_resources.Texts["s71146000"] = "Errors";
			l_resources.Texts["sCancel"] = "Cancel";
			using(Form l_form = new Form { Text = "sOK" })
			{
				Panel l_panel = new Panel();
				Label l_label = new Label { Text = "plain" };
				l_panel.Controls.Add(l_label);
				ToolStrip l_strip = new ToolStrip();
				ToolStripDropDownButton l_dropDown = new ToolStripDropDownButton("s71146000");
				ToolStripMenuItem l_subItem = new ToolStripMenuItem("sCancel");
				l_dropDown.DropDownItems.Add(l_subItem);
				l_strip.Items.Add(l_dropDown);
				l_panel.Controls.Add(l_strip);
				l_form.Controls.Add(l_panel);
				ContextMenuStrip l_menu = new ContextMenuStrip();
				ToolStripMenuItem l_menuItem = new ToolStripMenuItem("sOK");
				l_menu.Items.Add(l_menuItem);
				// The menu hangs off the label's ContextMenuStrip property, not the Controls tree,
				// so its item is localised only if the localiser follows that property.
				l_label.ContextMenuStrip = l_menu;

				uicLocaliser.LocaliseControl(l_form, l_resources);

				Assert.Equal("OK", l_form.Text);
				Assert.Equal("plain", l_label.Text);
				Assert.Equal("Errors", l_dropDown.Text);
				Assert.Equal("Cancel", l_subItem.Text);
				Assert.Equal("OK", l_menuItem.Text);
			}
		}
	}
}
