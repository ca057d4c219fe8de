/*
 * Lists the option file's revisions in a details view with an Add button docked below it.
 * ReloadSettings clears the list and refills it from the application's option file. The
 * constructor does not call it, so rows appear only after a reload. The button opens the
 * add-revision form as a modal dialog and disposes it when the dialog closes.
 */
using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page of the option file's revision history: the revisions, newest last; Add opens
    /// guiSettingsAddRevisionForm, which adds the revision through the "revision add" command.
    /// </summary>
    public class guiSettingsRevisionHistory : guiSettingsControlBase
    {
        #region Fields

        private ListView m_listView;
        private Button m_buttonAdd;

        #endregion Fields

        #region Constructors

        public guiSettingsRevisionHistory()
        {
            m_listView = new ListView();
            m_listView.View = View.Details;
            m_listView.FullRowSelect = true;
            m_listView.Dock = DockStyle.Fill;
            // Widths are in pixels. The five columns follow the order in which ReloadSettings adds
            // the item text and its subitems: date, author, application, action and notes.
            m_listView.Columns.Add(Strings.sDate, 130);
            m_listView.Columns.Add(Strings.sAuthor, 100);
            m_listView.Columns.Add(Strings.sApplication, 120);
            m_listView.Columns.Add(Strings.sAction, 80);
            m_listView.Columns.Add(Strings.sNotes, 250);
            m_buttonAdd = new Button();
            m_buttonAdd.Text = Strings.sAdd;
            m_buttonAdd.Dock = DockStyle.Bottom;
            m_buttonAdd.Click += (a_sender, a_args) =>
            {
                using (guiSettingsAddRevisionForm form = new guiSettingsAddRevisionForm(guiGlobal.Instance.Application.Optfile, guiGlobal.Instance.Application, true))
                {
                    // Passing this as the owner keeps the dialog in front of the settings control
                    // and blocks it until the dialog closes.
                    form.ShowDialog(this);
                }
            };
            // The Fill list is added before the Bottom button, so WinForms lays out the button
            // first and the list takes the remaining space.
            this.Controls.Add(m_listView);
            this.Controls.Add(m_buttonAdd);
        }

        #endregion Constructors

        #region Methods

        public override void ReloadSettings()
        {
            // Clearing first keeps repeated reloads from duplicating rows.
            m_listView.Items.Clear();
            foreach (domRevision revision in guiGlobal.Instance.Application.Optfile.Info.RevisionList)
            {
                // Revision times are stored as UTC.
                ListViewItem item = new ListViewItem(TimeZone.CurrentTimeZone.ToLocalTime(revision.Date).ToString());
                item.SubItems.Add(revision.Author);
                item.SubItems.Add(revision.Application);
                item.SubItems.Add(revision.Action.ToString());
                item.SubItems.Add(revision.Notes);
                // The Tag keeps the domRevision itself, so a row can be mapped back to its
                // revision.
                item.Tag = revision;
                m_listView.Items.Add(item);
            }
        }

        #endregion Methods
    }
}
