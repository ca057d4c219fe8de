/*
 * Dialog that records a revision note for an option file: it shows the current user and the time
 * the form opened. On Accept it builds a Changed revision and stores it either through the
 * modification manager or by appending it to the revision list directly. Notes shorter than two
 * characters are dropped without a message, and the dialog closes in both cases.
 */
using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
	public partial class guiSettingsAddRevisionForm : Form
	{
		private bool m_useModifier;

		private domOptfile m_optFile;

		private Dom.Application.IApplication m_application;

		public guiSettingsAddRevisionForm(domOptfile a_optFile, Dom.Application.IApplication a_application, bool a_useModifier)
		{
			this.m_useModifier = a_useModifier;
			m_optFile = a_optFile;
			m_application = a_application;
			InitializeComponent();
			// Localising runs after InitializeComponent so the controls exist; the two title
			// labels are then set by hand.
			guiLocaliser.LocaliseControl(this);
			LocalisationUI();
			this.m_labelUser.Text = domApplication.User;
			this.m_labelDate.Text = DateTime.Now.ToString();
			this.m_btnAccept.Click += new EventHandler(m_btnAccept_Click);
		}

		private void LocalisationUI()
		{
			this.m_labelDateTitle.Text = Strings.sDate + ":";
			this.m_labelUserTitle.Text = Strings.sUser + ":";
		}

		private void m_btnAccept_Click(object sender, EventArgs e)
		{
			domRevision revision = new domRevision();
			revision.Action = eRevisionAction.Changed;
			// The stored date is taken at accept time, so it can be later than the date shown in
			// the label when the form opened.
			revision.Date = DateTime.Now;
			revision.Author = m_labelUser.Text;
			revision.Notes = m_rtbNote.Text;
			if (m_rtbNote.Text.Length > 1)
			{
				// With the modifier, the revision is added through the "revision add" command.
				// Otherwise it is appended straight to the list.
				if (this.m_useModifier)
				{
					domModificationManagerEx.ExecuteCommand(m_application.ModificationManager, eModificationCommand.RevisionAdd,
						m_optFile.Info.RevisionList, revision);
				}
				else
				{
					m_optFile.Info.RevisionList.Add(revision);
				}
			}
			this.Close();
		}
	}
}
