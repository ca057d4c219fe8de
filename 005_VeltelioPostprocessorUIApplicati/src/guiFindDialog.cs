/*
 * A find form that collects search text, a find-for category, a look-in scope and search options,
 * then passes them to the OnFindAction delegate when Find All is clicked. The constructor fills
 * both drop-downs from enum values keyed by their localised descriptions, and the dictionaries map
 * the displayed text back to the enum. Look-in index 0 forces find-for to its first entry and
 * disables it, and find-for index 0 is the only choice that enables the search-area checkboxes. A
 * shared instance is exposed through Instance, and each search with text is moved to the top of
 * the history list before the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
	public class guiFindDialog : guiEditorDialogBase
	{
		public OnFindDelegate OnFindAction;

		private IContainer components;

		private Label m_labelFindWhat;

		private ComboBox m_comboFindWhat;

		private Label m_labelFindFor;

		private ComboBox m_comboFindFor;

		private Label m_labelLookIn;

		private ComboBox m_comboLookIn;

		private GroupBox m_groupFindOptions;

		private CheckBox m_checkMatchWholeWord;

		private CheckBox m_checkMatchCase;

		private Button m_btnFindAll;

		/// <summary>
		/// Maps each localised description shown in the find-for list back to its enum value;
		/// GetString must give distinct text per value, or Add throws on a duplicate key.
		/// </summary>
		private Dictionary<string, eFindFor> m_dictFindFor = new Dictionary<string, eFindFor>();

		private Dictionary<string, eLookIn> m_dictLookIn = new Dictionary<string, eLookIn>();

		/// <summary>
		/// Text of the last Find All attempt, kept even when empty, so ResetSearchTextToPrevious
		/// can restore it.
		/// </summary>
		private string m_previousText = string.Empty;

		private GroupBox GroupBox1;

		private CheckBox m_chbOutput;

		private CheckBox m_chbAux;

		private CheckBox m_chbNames;

		protected static guiFindDialog s_item = new guiFindDialog();

		public static guiFindDialog Instance
		{
			get
			{
				return s_item;
			}
		}

		public guiFindDialog()
		{
			this.InitializeComponent();
			base.KeyPreview = true;
			guiLocaliser.LocaliseControl(this);
			this.m_dictFindFor.Clear();
			this.m_comboFindFor.Items.Clear();
			Type findForType = typeof(eFindFor);
			foreach (object value in Enum.GetValues(findForType))
			{
				string text = domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(findForType, value);
				this.m_dictFindFor.Add(text, (eFindFor)value);
				this.m_comboFindFor.Items.Add(text);
			}
			this.m_comboFindFor.SelectedIndex = 0;
			this.m_dictLookIn.Clear();
			this.m_comboLookIn.Items.Clear();
			Type lookInType = typeof(eLookIn);
			foreach (object value in Enum.GetValues(lookInType))
			{
				string text = domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(lookInType, value);
				this.m_dictLookIn.Add(text, (eLookIn)value);
				this.m_comboLookIn.Items.Add(text);
			}
			// The handler is attached only after this default is set, so it does not run for the
			// initial selection of index 1.
			this.m_comboLookIn.SelectedIndex = 1;
			this.m_comboLookIn.SelectedIndexChanged += new EventHandler(this.m_comboLookIn_SelectedIndexChanged);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			this.m_comboFindWhat.Focus();
		}

		private void m_comboLookIn_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.m_comboLookIn.SelectedIndex == 0)
			{
				this.m_comboFindFor.SelectedIndex = 0;
				this.m_comboFindFor.Enabled = false;
				return;
			}
			this.m_comboFindFor.Enabled = true;
		}

		public void ResetSearchTextToPrevious()
		{
			this.SearchText = this.m_previousText;
		}

		public string SearchText
		{
			get
			{
				return this.m_comboFindWhat.Text;
			}
			set
			{
				// For text not in the history, the selection is cleared before Text is assigned,
				// so no history item stays selected.
				if (!this.m_comboFindWhat.Items.Contains(value))
				{
					this.m_comboFindWhat.SelectedIndex = -1;
				}
				this.m_comboFindWhat.Text = value;
			}
		}

		public bool AllowSearchInCurrentDocument
		{
			set
			{
				if (value)
				{
					this.m_comboLookIn.Enabled = true;
					return;
				}
				this.m_comboLookIn.Enabled = false;
				// Disabling the scope also forces index 1, the same default the constructor sets.
				this.m_comboLookIn.SelectedIndex = 1;
			}
		}

		private void m_btnFindAll_Click(object sender, EventArgs e)
		{
			// Stored before the empty check, so an empty attempt still overwrites the remembered
			// text.
			this.m_previousText = this.SearchText;
			if (string.IsNullOrEmpty(this.SearchText))
			{
				return;
			}
			if (this.OnFindAction != null)
			{
				domFinderSettings settings = new domFinderSettings(this.m_checkMatchCase.Checked, this.m_checkMatchWholeWord.Checked, this.m_chbOutput.Checked, this.m_chbNames.Checked, this.m_chbAux.Checked);
				// Both lookups use the displayed text; the combos are DropDownList, so their Text
				// is always one of the keys added in the constructor.
				this.OnFindAction(this.SearchText, this.m_dictFindFor[this.m_comboFindFor.Text], this.m_dictLookIn[this.m_comboLookIn.Text], settings);
			}
			// Removes an equal entry and then inserts at 0, so the history has no duplicates and
			// the latest search comes first; for example, history [b, a] with search a becomes [a,
			// b]. This runs even when no OnFindAction is set.
			for (int i = 0; i < this.m_comboFindWhat.Items.Count; i++)
			{
				if (this.m_comboFindWhat.Items[i].ToString().Equals(this.m_previousText))
				{
					this.m_comboFindWhat.Items.RemoveAt(i);
					break;
				}
			}
			this.m_comboFindWhat.Items.Insert(0, this.m_previousText);
			base.Close();
		}

		private void m_comboFindFor_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (this.m_comboFindFor.SelectedIndex == 0)
			{
				// Other find-for choices disable these checkboxes but keep their checked state,
				// which is still passed into domFinderSettings.
				this.m_chbNames.Enabled = this.m_chbAux.Enabled = true;
				this.m_chbOutput.Enabled = true;
				return;
			}
			this.m_chbNames.Enabled = this.m_chbAux.Enabled = false;
			this.m_chbOutput.Enabled = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_labelFindWhat = new Label();
			this.m_comboFindWhat = new ComboBox();
			this.m_labelFindFor = new Label();
			this.m_comboFindFor = new ComboBox();
			this.m_labelLookIn = new Label();
			this.m_comboLookIn = new ComboBox();
			this.m_groupFindOptions = new GroupBox();
			this.m_checkMatchWholeWord = new CheckBox();
			this.m_checkMatchCase = new CheckBox();
			this.m_btnFindAll = new Button();
			this.GroupBox1 = new GroupBox();
			this.m_chbAux = new CheckBox();
			this.m_chbNames = new CheckBox();
			this.m_chbOutput = new CheckBox();
			this.m_groupFindOptions.SuspendLayout();
			this.GroupBox1.SuspendLayout();
			base.SuspendLayout();
			this.m_labelFindWhat.AutoSize = true;
			this.m_labelFindWhat.Location = new Point(9, 9);
			this.m_labelFindWhat.Name = "m_labelFindWhat";
			this.m_labelFindWhat.Size = new Size(58, 13);
			this.m_labelFindWhat.TabIndex = 0;
			this.m_labelFindWhat.Text = "sFindWhat";
			this.m_comboFindWhat.FormattingEnabled = true;
			this.m_comboFindWhat.Location = new Point(12, 25);
			this.m_comboFindWhat.Name = "m_comboFindWhat";
			this.m_comboFindWhat.Size = new Size(293, 21);
			this.m_comboFindWhat.TabIndex = 1;
			this.m_labelFindFor.AutoSize = true;
			this.m_labelFindFor.Location = new Point(12, 49);
			this.m_labelFindFor.Name = "m_labelFindFor";
			this.m_labelFindFor.Size = new Size(47, 13);
			this.m_labelFindFor.TabIndex = 2;
			this.m_labelFindFor.Text = "sFindFor";
			this.m_comboFindFor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboFindFor.FormattingEnabled = true;
			this.m_comboFindFor.Location = new Point(12, 65);
			this.m_comboFindFor.Name = "m_comboFindFor";
			this.m_comboFindFor.Size = new Size(293, 21);
			this.m_comboFindFor.TabIndex = 3;
			this.m_comboFindFor.SelectionChangeCommitted += new EventHandler(this.m_comboFindFor_SelectionChangeCommitted);
			this.m_labelLookIn.AutoSize = true;
			this.m_labelLookIn.Location = new Point(9, 89);
			this.m_labelLookIn.Name = "m_labelLookIn";
			this.m_labelLookIn.Size = new Size(45, 13);
			this.m_labelLookIn.TabIndex = 4;
			this.m_labelLookIn.Text = "sLookIn";
			this.m_comboLookIn.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboLookIn.FormattingEnabled = true;
			this.m_comboLookIn.Location = new Point(12, 105);
			this.m_comboLookIn.Name = "m_comboLookIn";
			this.m_comboLookIn.Size = new Size(293, 21);
			this.m_comboLookIn.TabIndex = 5;
			this.m_groupFindOptions.Controls.Add(this.m_checkMatchWholeWord);
			this.m_groupFindOptions.Controls.Add(this.m_checkMatchCase);
			this.m_groupFindOptions.Location = new Point(12, 133);
			this.m_groupFindOptions.Name = "m_groupFindOptions";
			this.m_groupFindOptions.Size = new Size(293, 71);
			this.m_groupFindOptions.TabIndex = 6;
			this.m_groupFindOptions.TabStop = false;
			this.m_groupFindOptions.Text = "sFindOptions";
			this.m_checkMatchWholeWord.AutoSize = true;
			this.m_checkMatchWholeWord.Location = new Point(7, 44);
			this.m_checkMatchWholeWord.Name = "m_checkMatchWholeWord";
			this.m_checkMatchWholeWord.Size = new Size(118, 17);
			this.m_checkMatchWholeWord.TabIndex = 1;
			this.m_checkMatchWholeWord.Text = "sMatchWholeWord";
			this.m_checkMatchWholeWord.UseVisualStyleBackColor = true;
			this.m_checkMatchCase.AutoSize = true;
			this.m_checkMatchCase.Location = new Point(7, 20);
			this.m_checkMatchCase.Name = "m_checkMatchCase";
			this.m_checkMatchCase.Size = new Size(85, 17);
			this.m_checkMatchCase.TabIndex = 0;
			this.m_checkMatchCase.Text = "sMatchCase";
			this.m_checkMatchCase.UseVisualStyleBackColor = true;
			this.m_btnFindAll.Location = new Point(230, 308);
			this.m_btnFindAll.Name = "m_btnFindAll";
			this.m_btnFindAll.Size = new Size(75, 23);
			this.m_btnFindAll.TabIndex = 7;
			this.m_btnFindAll.Text = "sFindAll";
			this.m_btnFindAll.UseVisualStyleBackColor = true;
			this.m_btnFindAll.Click += new EventHandler(this.m_btnFindAll_Click);
			this.GroupBox1.Controls.Add(this.m_chbAux);
			this.GroupBox1.Controls.Add(this.m_chbNames);
			this.GroupBox1.Controls.Add(this.m_chbOutput);
			this.GroupBox1.Location = new Point(12, 211);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new Size(293, 91);
			this.GroupBox1.TabIndex = 8;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "sSearchAreas";
			this.m_chbAux.AutoSize = true;
			this.m_chbAux.Checked = true;
			this.m_chbAux.CheckState = CheckState.Checked;
			this.m_chbAux.Location = new Point(7, 68);
			this.m_chbAux.Name = "m_chbAux";
			this.m_chbAux.Size = new Size(79, 17);
			this.m_chbAux.TabIndex = 2;
			this.m_chbAux.Text = "s71487001";
			this.m_chbAux.UseVisualStyleBackColor = true;
			this.m_chbNames.AutoSize = true;
			this.m_chbNames.Checked = true;
			this.m_chbNames.CheckState = CheckState.Checked;
			this.m_chbNames.Location = new Point(7, 44);
			this.m_chbNames.Name = "m_chbNames";
			this.m_chbNames.Size = new Size(74, 17);
			this.m_chbNames.TabIndex = 1;
			this.m_chbNames.Text = "sElements";
			this.m_chbNames.UseVisualStyleBackColor = true;
			this.m_chbOutput.AutoSize = true;
			this.m_chbOutput.Checked = true;
			this.m_chbOutput.CheckState = CheckState.Checked;
			this.m_chbOutput.Location = new Point(7, 20);
			this.m_chbOutput.Name = "m_chbOutput";
			this.m_chbOutput.Size = new Size(63, 17);
			this.m_chbOutput.TabIndex = 0;
			this.m_chbOutput.Text = "sOutput";
			this.m_chbOutput.UseVisualStyleBackColor = true;
			base.AcceptButton = this.m_btnFindAll;
			base.ClientSize = new Size(316, 340);
			base.Controls.Add(this.GroupBox1);
			base.Controls.Add(this.m_btnFindAll);
			base.Controls.Add(this.m_groupFindOptions);
			base.Controls.Add(this.m_comboLookIn);
			base.Controls.Add(this.m_labelLookIn);
			base.Controls.Add(this.m_comboFindFor);
			base.Controls.Add(this.m_labelFindFor);
			base.Controls.Add(this.m_comboFindWhat);
			base.Controls.Add(this.m_labelFindWhat);
			base.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Name = "guiFindDialog";
			base.ShowInTaskbar = false;
			base.ShowIcon = false;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "sFind";
			this.m_groupFindOptions.ResumeLayout(false);
			this.m_groupFindOptions.PerformLayout();
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
