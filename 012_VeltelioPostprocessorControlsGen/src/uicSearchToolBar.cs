using System;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Search bar: a text box, a Find button that turns into Cancel while a search runs, toggles
    /// for the search settings, a "look in" combo and a close button. Enter in the text box or
    /// Find raises StartSearch; the host runs the search and sets SearchInProgress.
    /// </summary>
    public class uicSearchToolBar : ToolStrip
    {
        private ToolStripButton m_closeButton;
        private ToolStripTextBox m_searchTextBox;
        private ToolStripButton m_findButton;
        private ToolStripButton m_matchCaseButton;
        private ToolStripButton m_matchWholeWordButton;
        private ToolStripButton m_wrapAroundButton;
        private ToolStripButton m_findNameButton;
        private ToolStripLabel m_lookInLabel;
        private ToolStripComboBox m_lookInCombo;
        private ToolTip m_toolTip = new ToolTip();
        private bool m_searchInProgress = false;
        private string m_previousValue = string.Empty;

        public event EventHandler StartSearch;
        public event EventHandler CancelSearch;
        public event EventHandler Closed;

        public uicSearchToolBar()
        {
            m_closeButton = new ToolStripButton("sClose");
            m_closeButton.Name = "SearchToolClose";
            m_closeButton.Click += delegate(object sender, EventArgs e) { if (Closed != null) { Closed(this, EventArgs.Empty); } };

            m_searchTextBox = new ToolStripTextBox("SearchToolText");
            // Mono lays a tool strip text box out at its preferred width, which it gives as zero.
            m_searchTextBox.Control.MinimumSize = new System.Drawing.Size(100, 0);
            m_searchTextBox.KeyDown += m_searchTextBox_KeyDown;

            m_findButton = new ToolStripButton("sFindNext");
            m_findButton.Name = "SearchToolFind";
            m_findButton.Click += delegate(object sender, EventArgs e)
            {
                if (m_searchInProgress)
                {
                    OnCancelSearch();
                }
                else
                {
                    OnStartSearch();
                }
            };

            m_matchCaseButton = CreateToggle("SearchToolMatchCase", "sMatchCase");
            m_matchWholeWordButton = CreateToggle("SearchToolMatchWholeWord", "sMatchWholeWord");
            m_wrapAroundButton = CreateToggle("SearchToolWrapAround", "sWrapAround");
            m_wrapAroundButton.Checked = true;
            m_findNameButton = CreateToggle("SearchToolFindName", "sFindName");

            m_lookInLabel = new ToolStripLabel("sLookIn");
            m_lookInLabel.Name = "SearchToolLabel";
            m_lookInCombo = new ToolStripComboBox("SearchToolCombo");
            m_lookInCombo.DropDownStyle = ComboBoxStyle.DropDownList;

            ToolStripSeparator separator1 = new ToolStripSeparator();
            separator1.Name = "SearchToolSeparator1";
            ToolStripSeparator separator2 = new ToolStripSeparator();
            separator2.Name = "SearchToolSeparator2";
            ToolStripSeparator separator3 = new ToolStripSeparator();
            separator3.Name = "SearchToolSeparator3";

            this.GripStyle = ToolStripGripStyle.Hidden;
            this.Items.AddRange(new ToolStripItem[] {
                m_closeButton, separator1, m_searchTextBox, m_findButton, separator2,
                m_matchCaseButton, m_matchWholeWordButton, m_wrapAroundButton, m_findNameButton,
                separator3, m_lookInLabel, m_lookInCombo });
        }

        private ToolStripButton CreateToggle(string a_name, string a_text)
        {
            ToolStripButton button = new ToolStripButton(a_text);
            button.Name = a_name;
            button.CheckOnClick = true;
            return button;
        }

        /// <summary>
        /// The search text.
        /// </summary>
        public override string Text
        {
            get { return m_searchTextBox.Text; }
            set { m_searchTextBox.Text = value; }
        }

        /// <summary>
        /// Settings from the toggles; the search type is the type chosen in the "look in" combo,
        /// if any.
        /// </summary>
        public uicSearchSettings SearchSettings
        {
            get
            {
                return new uicSearchSettings(m_matchWholeWordButton.Checked, m_matchCaseButton.Checked,
                    m_wrapAroundButton.Checked, m_findNameButton.Checked, m_lookInCombo.SelectedItem as Type);
            }
        }

        /// <summary>
        /// While a search runs the Find button cancels it.
        /// </summary>
        public bool SearchInProgress
        {
            get { return m_searchInProgress; }
            set
            {
                m_searchInProgress = value;
                m_findButton.Text = value ? "sCancel" : "sFindNext";
            }
        }

        /// <summary>
        /// Remembers the current text as the last successful search.
        /// </summary>
        public void UpdatePreviousValue()
        {
            m_previousValue = this.Text;
        }

        public void ResetTextToPreviousValue()
        {
            this.Text = m_previousValue;
        }

        /// <summary>
        /// Tells in a balloon at the text box that the text was not found.
        /// </summary>
        public void ShowBaloon()
        {
            m_toolTip.IsBalloon = true;
            m_toolTip.Show("sTextNotFound", m_searchTextBox.Control, 0, m_searchTextBox.Height, 3000);
        }

        /// <summary>
        /// Puts the caret into the search text with the text selected.
        /// </summary>
        public new void Focus()
        {
            m_searchTextBox.Focus();
            m_searchTextBox.SelectAll();
        }

        protected virtual void OnStartSearch()
        {
            if (StartSearch != null)
            {
                StartSearch(this, EventArgs.Empty);
            }
        }

        protected virtual void OnCancelSearch()
        {
            if (CancelSearch != null)
            {
                CancelSearch(this, EventArgs.Empty);
            }
        }

        private void m_searchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                OnStartSearch();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
