/*
 * User control that lists the option file's character substitutions and edits them in place.
 * ReloadSettings fills m_listView from Optfile.CharacterSubstitutions, sorts it and syncs the
 * remove-international checkbox; it runs on the reset notifications registered in
 * InitializeNotificationHandlers. Enter, F2 or a double-click shows m_editor over the selected
 * row, and the next mouse press on the list calls CommitChanges, which compares the editor's old
 * and new pairs and issues add, rename, value or remove commands. OnLoad applies the font chosen
 * in FirstLoad to both the list and the editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Veltelio.Postprocessor.UI.ApplicationGui.Properties;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public partial class guiSettingsFormatSubstitutions : guiSettingsControlBase
    {
        #region
        /// <summary>
        /// Clipboard format name used when copying and when deciding whether Paste is enabled.
        /// </summary>
        internal const string SUBSTITUTION_CLIPBOARD_FLAG = "DP_SUBSTITUTION_LIST";
        #endregion

        /// <summary>
        /// One font shared by the list and the editor, so both render substitution characters
        /// alike.
        /// </summary>
        private Font s_font;

        #region Функции-члены

        /// <summary>
        /// Проверяет наличие шрифта с заданным именем в системе
        /// </summary>
        /// <param name="fontName"></param>
        /// <returns></returns>
        private static bool CheckFontExist(string fontName)
        {
            using (Font font = new Font(fontName, 15, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                // When the family is not installed, GDI+ substitutes another one, so a name
                // differing from the request means the font is missing; the test font is disposed
                // either way.
                if (font.Name == fontName)
                    return true;
            }

            return false;
        }
        #endregion

        protected override void FirstLoad()
        {
            string fontName = "Arial Unicode MS";
            const float fontSize = (float)15;
            // Arial Unicode MS is preferred; otherwise Lucida Sans Unicode is used without a
            // further check, both at 15 px.
            if (!CheckFontExist(fontName))
                fontName = "Lucida Sans Unicode";

            s_font = new Font(fontName, fontSize,
                              FontStyle.Regular, GraphicsUnit.Pixel);
        }
        public guiSettingsFormatSubstitutions()
        {
            InitializeComponent();
            // Gives the editor a reference back to this control.
            this.m_editor.ParentContainer = this;
            guiLocaliser.LocaliseControl(this);
            this.m_chbRemoveInternational.CheckedChanged += new EventHandler(m_chbRemoveInternational_CheckedChanged);
            this.m_listView.MouseDown += new MouseEventHandler(m_listView_MouseDown);
            this.m_listView.KeyDown += new KeyEventHandler(m_listView_KeyDown);
            this.m_listView.MouseDoubleClick += new MouseEventHandler(m_listView_MouseDoubleClick);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            m_listView.Font = s_font;
            m_editor.Font = s_font;
        }

        /// <summary>
        /// Выделяет поле с заданным id
        /// </summary>
        /// <param name="a_sId"></param>
        public void SelectItem(string a_sId)
        {
            foreach (ListViewItem item in m_listView.Items)
            {
                domCharacterSubstitution substitution = item.Tag as domCharacterSubstitution;
                // Selects, focuses and scrolls to the first row whose Id matches; with no match
                // nothing changes and the earlier selection is kept.
                if (substitution.Id.Equals(a_sId))
                {
                    item.Selected = true;
                    item.Focused = true;
                    item.EnsureVisible();
                    return;
                }
            }
        }

        /// <summary>
        /// Реализует измененя, внесенные пользователем
        /// </summary>
        public void CommitChanges()
        {
            // Does nothing unless an edit is in progress, so every mouse press on the list can
            // safely call it.
            if (!m_editor.Visible)
                return;
            m_editor.Visible = false;
            KeyValuePair<string, string> old = m_editor.OldItem;
            // Invalid input on an existing row deletes that row: the selection is narrowed to the
            // old key and removed. Invalid input for a new row is simply discarded.
            if (!m_editor.IsValid())
            {
                if (old.Key != string.Empty)
                {
                    m_listView.SelectedItems.Clear();
                    SelectItem(old.Key);
                    RemoveSelectedItems();
                }
                m_editor.Clear();
                return;
            }
            
            KeyValuePair<string,string> item = m_editor.Item;
            domOptfile _Optfile = guiGlobal.Instance.Application.Optfile;
            // An empty old key marks a new row, which is added as a fresh substitution.
            if (old.Key == string.Empty && m_editor.IsValid())
            {
                domModificationManagerEx.ExecuteCommand(this.Modifier,
                                                                eModificationCommand.CharacterSubstitutionAdd, 
                                                                new domCharacterSubstitution(item.Key, item.Value));
            }

            if (!old.Key.Equals(item.Key))
            {
                // If the new key already exists, that entry's value is overwritten when it differs
                // from the old value; otherwise the old entry is renamed to the new key.
                if (_Optfile.CharacterSubstitutions.ContainsKey(item.Key)) //Еслм такой ключ уже есть
                {
                    if (item.Value != old.Value)
                    {
                        domModificationManagerEx.ExecuteCommand(this.Modifier, eModificationCommand.CharacterSubstitutionValue,
                                                                        _Optfile.CharacterSubstitutions[item.Key], item.Value);
                    }
                }
                else
                {
                    domModificationManagerEx.ExecuteCommand(this.Modifier,
                                                            eModificationCommand.CharacterSubstitutionId,
                                                            _Optfile.CharacterSubstitutions, old.Key, item.Key);
                }
            }

            // The value is set on the entry under the new key, so editing "ä→ae" to "ö→oe" first
            // renames ä to ö, then sets "oe" on ö.
            if (!old.Value.Equals(item.Value))
            {
                domModificationManagerEx.ExecuteCommand(this.Modifier,
                                                               eModificationCommand.CharacterSubstitutionValue,
                                                               _Optfile.CharacterSubstitutions[item.Key], 
                                                               item.Value);
            }           

            // Pmp-7336 : Set focus away from m_listview so that no item will get the key mouse
            this.Focus();
            this.Capture = true;

            // Clears the editor, then reselects the list and the row under the new key.
            m_editor.Clear();

            m_listView.Select();
            SelectItem(item.Key);
        }

        protected override void InitializeNotificationHandlers()
        {
            base.InitializeNotificationHandlers();
            // All three reset actions rebuild the whole list; a change to the remove-international
            // option only updates the checkbox.
            Handlers.Add(eContext.PostAction, eAction.DefaultOptfileReset, ReloadSettings);
            Handlers.Add(eContext.PostAction, eAction.OptionsBaseReset, ReloadSettings);
            Handlers.Add(eContext.PostAction, eAction.OptionsSuperReset, ReloadSettings);
            Handlers.Add(eContext.PostAction, eAction.RemoveInternationalCharacters, OnRemoveInternationalCharactersChanged);
        }

        private void OnRemoveInternationalCharactersChanged(INotification a_notif)
        {
            SetChbInternational();
        }

        public override void ReloadSettings()
        {
            // Clearing the editor here drops any pending in-place edit before the rows are
            // rebuilt.
            m_listView.Clear();
            m_editor.Clear();
            foreach (domCharacterSubstitution substitution in guiGlobal.Instance.Application.Optfile.CharacterSubstitutions.Values)
            {
                ListViewItem item = new ListViewItem();
                AppendItem(item, substitution);
                m_listView.Items.Add(item);
            }
            // Sorting is by item text, so rows are ordered by "Id→Value".
            m_listView.Sorting = SortOrder.Ascending;
            m_listView.Sort();
            SetChbInternational();
        }

        #region Обработчики событий
        /// <summary>
        /// Обрабатывае нажатие клавиш, нужно для реализации редактирования без использ мыши
        /// </summary>
        private void m_listView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter or F2 opens the editor on the first selected row, giving keyboard-only
            // editing.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.F2)
            {
                if (m_listView.SelectedItems.Count != 0)
                {
                    ListViewItem selectItem = m_listView.SelectedItems[0];

                    ShowListViewEditor(selectItem);
                }
            }

            // Ctrl+A selects every row; Delete removes the selection like the menu item.
            if (e.KeyCode == Keys.A && e.Control)
            {
                foreach (ListViewItem item in m_listView.Items)
                {
                    item.Selected = true;
                }
            }

            if (e.KeyCode == Keys.Delete)
            {
                RemoveSelectedItems();
            }
        }

        /// <summary>
        /// Обработчик двойного нажатия
        /// </summary>
        private void m_listView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (m_listView.SelectedItems.Count == 0)
                return;
            ListViewItem selectItem = m_listView.SelectedItems[0];

            ShowListViewEditor(selectItem);
        }

        /// <summary>
        /// Обработчик нажатия мышью
        /// </summary>
        private void m_listView_MouseDown(object sender, MouseEventArgs e)
        {
            // A press anywhere on the list finishes the current edit before the click takes
            // effect.
            CommitChanges(); //Завершаем редактирование
        }

        #endregion

        #region Обработчики событий

        void m_chbRemoveInternational_CheckedChanged(object sender, EventArgs e)
        {
            // A command is issued only when the checkbox differs from the option, so the checkbox
            // changes that SetChbInternational makes do not issue a command.
            if (!guiGlobal.Instance.Application.Optfile.CharacterSubstitutions.RemoveInternationalCharacters.Equals(
                m_chbRemoveInternational.Checked))
            {
                domModificationManagerEx.ExecuteCommand(this.Modifier, 
                                                               eModificationCommand.RemoveInternationalCharacters, 
                                                               m_chbRemoveInternational.Checked);
            }
        }
        #endregion
    }
}
