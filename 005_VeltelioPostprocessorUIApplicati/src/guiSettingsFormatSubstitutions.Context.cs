/*
 * Context-menu handlers and helpers for the character substitution list. Each ListViewItem carries
 * its domCharacterSubstitution in Tag, shows "Id→Value" as text and the same pair as U+XXXX codes
 * in its tooltip. Copy and Paste move pairs as one line per substitution, key then value; Remove,
 * Paste and value changes all go through domModificationManagerEx commands rather than editing the
 * list directly. New and Edit only place and show the inline m_editor; the edit is applied later
 * by CommitChanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.UI.ApplicationGui;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public partial class guiSettingsFormatSubstitutions
    {
        /// <summary>
        /// Builds one line per selected item, Id directly followed by Value, e.g. "ä"→"ae" and
        /// "ß"→"ss" give "äae" and "ßss" separated by a line break; Paste reads this shape back by
        /// taking the first character as the key.
        /// </summary>
        private void m_menuICopy_Click(object sender, EventArgs e)
        {
            if (m_listView.SelectedItems.Count == 0)
                return;

            System.Text.StringBuilder copyStr = new System.Text.StringBuilder();
            foreach (ListViewItem item in m_listView.SelectedItems)
            {
                domCharacterSubstitution substitution = item.Tag as domCharacterSubstitution;
                string tempCopy = string.Format("{0}{1}", substitution.Id, substitution.Value);
                // A line break is added only between entries, never before the first one.
                if (copyStr.Length != 0 && !string.IsNullOrEmpty(tempCopy))
                    copyStr.AppendLine();
                copyStr.Append(tempCopy);
            }

            // Saving under the flag is what the Opening handler checks to enable Paste.
            domClipboard.SaveSimplifiedClipboard(SUBSTITUTION_CLIPBOARD_FLAG, copyStr.ToString());
        }

        private void m_menuIRemove_Click(object sender, EventArgs e)
        {
            RemoveSelectedItems();
        }

        private void m_menuINew_Click(object sender, EventArgs e)
        {
            // With an empty list the editor goes to the top-left corner; otherwise it is placed
            // relative to the last item after scrolling to it.
            if (m_listView.Items.Count == 0)
            {
                m_editor.Left = 1;
                m_editor.Top = 1;
            }
            else
            {
                m_listView.Items[m_listView.Items.Count-1].EnsureVisible();
                Point itemPosition = m_listView.Items[m_listView.Items.Count-1].Position;
                m_editor.Left = itemPosition.X;
                // If more than 60 px remain below the last item's top, the editor goes 30 px below
                // it, else over it: list height 228 with Y=100 gives 68 > 0 and Top=130, while
                // Y=180 gives -12 and Top=180.
                if (m_listView.Height - itemPosition.Y - 60 > 0)
                    m_editor.Top = itemPosition.Y + 30;
                else
                    m_editor.Top = itemPosition.Y;
            }
            m_editor.Visible = true;
            // Capturing the mouse and taking focus lets the user type into the editor at once.
            m_editor.Capture = true;
            m_editor.Focus();
        }

        private void m_menuIEdit_Click(object sender, EventArgs e)
        {
            // Indexes the selection without a check; the Opening handler disables Edit when
            // nothing is selected.
            ListViewItem selectItem = m_listView.SelectedItems[0];

            ShowListViewEditor(selectItem);
        }


        private void m_contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu is localised each time it opens.
            guiLocaliser.LocaliseControl(m_contextMenu);

            bool selectFlag = false;
            // Paste is enabled only when the clipboard holds data under the substitution flag,
            // although the Paste handler itself reads plain text.
            m_menuIPaste.Enabled = Clipboard.ContainsData(SUBSTITUTION_CLIPBOARD_FLAG);

            selectFlag = m_listView.SelectedItems.Count > 0;
            m_menuICopy.Enabled = selectFlag;
            m_menuIEdit.Enabled = selectFlag;
            m_menuIRemove.Enabled = selectFlag;
        }

        #region Функции-члены


        /// <summary>
        /// Выводит окно редактирования в координаты выбраного итема
        /// </summary>
        private void ShowListViewEditor(ListViewItem a_item)
        {
            // Places the editor exactly over the item and loads the item's pair into it, so the
            // user edits in place.
            m_editor.Left = a_item.Position.X;
            m_editor.Top = a_item.Position.Y;
            m_editor.Visible = true;
            m_editor.Capture = true;
            m_editor.Focus();
            domCharacterSubstitution substitution = a_item.Tag as domCharacterSubstitution;
            m_editor.Item = new KeyValuePair<string,string>(substitution.Id, substitution.Value);
        }

        private void UpdateItem(domCharacterSubstitution a_item)
        {
            // Rewrites every list item whose Id matches, through AppendItem; it never adds a new
            // row.
            foreach (ListViewItem tempItem in m_listView.Items)
            {
                domCharacterSubstitution substitution = tempItem.Tag as domCharacterSubstitution;
                if (substitution.Id == a_item.Id)
                    AppendItem(tempItem, a_item);
            }
        }

        private List<domCharacterSubstitution> SelectedItems
        {
            get
            {
                // Returns a new list of the Tag objects, so callers iterate a snapshot rather than
                // the live selection.
                List<domCharacterSubstitution> list = new List<domCharacterSubstitution>();
                foreach (ListViewItem item in m_listView.SelectedItems)
                    list.Add(item.Tag as domCharacterSubstitution);
                return list;
            }
        }

        private void AppendItem(ListViewItem a_item, domCharacterSubstitution a_substitution)
        {
            // Overwrites an existing item rather than adding one: Id "ä", Value "ae" gives text
            // "ä→ae" and tooltip "U+00E4;→U+0061;U+0065;".
            a_item.Text = string.Format("{0}→{1}", a_substitution.Id, a_substitution.Value);
            a_item.ToolTipText = string.Format("{0}→{1}", StrToUTFCode(a_substitution.Id), StrToUTFCode(a_substitution.Value));
            // Tag is what every handler reads back to find the substitution behind a row.
            a_item.Tag = a_substitution;
        }

        private void RemoveSelectedItems()
        {
            if (m_listView.SelectedItems.Count == 0)
                return;
            // Remembers where the first selected row was so that a nearby row can be selected
            // after removal.
            int selectIndex = Math.Abs(m_listView.SelectedItems[0].Index);
            // Iterates the SelectedItems snapshot, not m_listView.SelectedItems, while one remove
            // command is issued per substitution.
            foreach (domCharacterSubstitution substitution in SelectedItems)
            {
                domModificationManagerEx.ExecuteCommand(this.Modifier,eModificationCommand.CharacterSubstitutionRemove, substitution);
            }
            // Steps the index down until it lies inside the list: if the last of 5 rows (index 4)
            // was removed and 4 rows remain, index 3 is selected.
            for (; m_listView.Items.Count <= selectIndex; selectIndex--);
            // The >= 0 check covers a list that became empty.
            if (m_listView.Items.Count > selectIndex && selectIndex >= 0) {
                m_listView.Items[selectIndex].Selected = true;
                m_listView.Items[selectIndex].Focused = true;
            }
        }
        
        private string StrToUTFCode(string a_str)
        {
            string result = string.Empty;
            string temp = a_str;
            // Each UTF-16 char becomes "U+" plus four uppercase hex digits and ";", so "ae" gives
            // "U+0061;U+0065;", a surrogate pair gives two codes, and an empty string gives "".
            for (int i = 0; i < temp.Length; i++)
            {
                char tempChar = temp[i];
                result += string.Format("U+{0:X4};",((int)tempChar));                
            }

            return result;
        }
        #endregion


        private void SetChbInternational()
        {
            // Setting Checked raises CheckedChanged, but that handler issues no command when the
            // value already matches the option file.
            m_chbRemoveInternational.Checked =
                guiGlobal.Instance.Application.Optfile.CharacterSubstitutions.RemoveInternationalCharacters;
        }

        private void m_menuIPaste_Click(object sender, EventArgs e)
        {
            string textFromClip = Clipboard.GetText();
            if (string.IsNullOrEmpty(textFromClip))
                return;

            // Splits on CRLF and drops empty lines, so blank lines in the clipboard are ignored.
            string[] splitLines = textFromClip.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in splitLines)
            {
                if (line.Length < 1)
                    continue;

                // The first character is the key and the rest is the value: "ßss" gives key "ß"
                // and value "ss", while a one-character line "x" gives an empty value.
                string key = line.Substring(0, 1);
                string text = string.Empty;
                if (line.Length > 1)
                    text = line.Substring(1, line.Length - 1);

                // An existing key only gets its value replaced; an unknown key becomes a new
                // substitution created by the factory.
                if (guiGlobal.Instance.Application.Optfile.CharacterSubstitutions.ContainsKey(key))
                {
                    domModificationManagerEx.ExecuteCommand(this.Modifier,
                                                               eModificationCommand.CharacterSubstitutionValue,
                                                               key,
                                                               text);
                }
                else
                {
                    domModificationManagerEx.ExecuteCommand(this.Modifier,
                                                               eModificationCommand.CharacterSubstitutionAdd,
                                                               domFactory<domOptfileFactory>.Instance.CreateCharacterSubstitution(key, text));
                }
            }
        }
    }
}
