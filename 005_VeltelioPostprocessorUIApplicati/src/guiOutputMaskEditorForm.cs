/*
 * Dialog for editing an output name mask in a text box, with a list of placeholder tokens that can
 * be inserted by double-clicking a row. The public constructor fills the text box and picks one of
 * two token sets according to its flag. The caller reads the edited text back through Value. OK
 * and Cancel set DialogResult themselves, so they need no click handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Controls.GeneralControls;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
  #region guiOutputMaskEditorForm

  public class guiOutputMaskEditorForm : Form
  {

    #region Enums

    #endregion

    #region Fields

    private IContainer components;

    private Button m_btnOk;
    private Button m_btnCancel;
    private GroupBox groupBox2;
    private TextBox m_tbNcName;
    private ListView m_varList;
    private ColumnHeader ColumnValue;
    private ColumnHeader ColumnDescription;
    private Label label1;

    #endregion

    #region Construction and Destruction

    /// <summary>
    /// Shared by the public constructor through this(). LocaliseControl runs after
    /// InitializeComponent so that every control it is given already exists.
    /// </summary>
    private guiOutputMaskEditorForm()
    {
      this.InitializeComponent();

      guiLocaliser.LocaliseControl(this);
    }


    /// <summary>
    /// a_bEditFileMask set loads the five file-mask tokens (%optfile to %counter), otherwise only
    /// %toolpath and %part. Column 0 holds the token and column 1 its description.
    /// </summary>
    public guiOutputMaskEditorForm(string a_value, bool a_bEditFileMask)
      : this()
    {
      m_tbNcName.Text = a_value;

      if (a_bEditFileMask)
      {
        m_varList.Items.AddRange(new ListViewItem[]
                                  {
                                        new ListViewItem(new[] { "%optfile", Strings.s71139002, }),
                                        new ListViewItem(new[] { "%cldata", Strings.s71139003, }),
                                        new ListViewItem(new[] { "%date", Strings.sDate, }),
                                        new ListViewItem(new[] { "%time", Strings.sTime, }),
                                        new ListViewItem(new[] { "%counter", Strings.sCounter, })
                                  });
      }
      else
      {
        m_varList.Items.AddRange(new ListViewItem[]
                                  {
                                        new ListViewItem(new[] { "%toolpath", Strings.sToolpathName, }),
                                        new ListViewItem(new[] { "%part", Strings.sSplitPartPostfix, })
                                  });
      }
    }
    #endregion

    #region Properties

    /// <summary>
    /// Returns the live text box content, so it is meant to be read after ShowDialog returns OK.
    /// </summary>
    public String Value { get { return m_tbNcName.Text; } }

    #endregion

    #region Overidden Control Event Handlers

    #endregion

    #region Private Event Handlers

    /// <summary>
    /// Replaces any selected text with the token, or inserts it at the caret, then puts the caret
    /// right after it. Example: text "ab", caret 1, nothing selected, row "%date": the result is
    /// "a_%dateb" and the caret goes to 1 + 5 + 1 = 7.
    /// </summary>
    private void m_varList_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left) return;

      String nc_name      = m_tbNcName.Text;
      Int32 cursor_pos    = m_tbNcName.SelectionStart;

      if (m_tbNcName.SelectionLength > 0)
      {
        nc_name = nc_name.Remove(cursor_pos, m_tbNcName.SelectionLength);
      }

      // Every inserted token gets a leading underscore, which is why the caret offset below adds 1
      // to the token length.
      String selected_text = "_" + m_varList.FocusedItem.Text;

      m_tbNcName.Text = nc_name.Insert(cursor_pos, selected_text);
      m_tbNcName.Focus();
      m_tbNcName.Select(cursor_pos + m_varList.FocusedItem.Text.Length + 1, 0);
    }

    /// <summary>
    /// Focuses the name box and puts the caret at the end of the text when the dialog opens, so a
    /// double-click on a row appends to the existing mask.
    /// </summary>
    private void guiOutputMaskEditorForm_Shown(object sender, EventArgs e)
    {
      m_tbNcName.Focus();
      m_tbNcName.Select(m_tbNcName.Text.Length, 0);
    }

    #endregion

    #region Non-public methods

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
    }

    #endregion

    #region Overrided methods

    /// <summary> 
    /// Cleans up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_btnOk = new System.Windows.Forms.Button();
      this.m_btnCancel = new System.Windows.Forms.Button();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.label1 = new System.Windows.Forms.Label();
      this.m_varList = new System.Windows.Forms.ListView();
      this.ColumnValue = new System.Windows.Forms.ColumnHeader();
      this.ColumnDescription = new System.Windows.Forms.ColumnHeader();
      this.m_tbNcName = new System.Windows.Forms.TextBox();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_btnOk
      // 
      this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.m_btnOk.Location = new System.Drawing.Point(256, 230);
      this.m_btnOk.Name = "m_btnOk";
      this.m_btnOk.Size = new System.Drawing.Size(75, 23);
      this.m_btnOk.TabIndex = 0;
      this.m_btnOk.Text = "sAccept";
      this.m_btnOk.UseVisualStyleBackColor = true;
      // 
      // m_btnCancel
      // 
      this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.m_btnCancel.Location = new System.Drawing.Point(337, 230);
      this.m_btnCancel.Name = "m_btnCancel";
      this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
      this.m_btnCancel.TabIndex = 1;
      this.m_btnCancel.Text = "sCancel";
      this.m_btnCancel.UseVisualStyleBackColor = true;
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.label1);
      this.groupBox2.Controls.Add(this.m_varList);
      this.groupBox2.Controls.Add(this.m_tbNcName);
      this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupBox2.Location = new System.Drawing.Point(0, 0);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(424, 224);
      this.groupBox2.TabIndex = 3;
      this.groupBox2.TabStop = false;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(13, 47);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(60, 13);
      this.label1.TabIndex = 2;
      this.label1.Text = "s71972003";
      // 
      // m_varList
      // 
      this.m_varList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnValue,
            this.ColumnDescription});
      this.m_varList.FullRowSelect = true;
      this.m_varList.Location = new System.Drawing.Point(12, 63);
      this.m_varList.MultiSelect = false;
      this.m_varList.Name = "m_varList";
      this.m_varList.Size = new System.Drawing.Size(399, 151);
      this.m_varList.TabIndex = 1;
      this.m_varList.UseCompatibleStateImageBehavior = false;
      this.m_varList.View = System.Windows.Forms.View.Details;
      this.m_varList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_varList_MouseDoubleClick);
      // 
      // ColumnValue
      // 
      this.ColumnValue.Text = "sValue";
      this.ColumnValue.Width = 109;
      // 
      // ColumnDescription
      // 
      this.ColumnDescription.Text = "sDescription";
      this.ColumnDescription.Width = 284;
      // 
      // m_tbNcName
      // 
      this.m_tbNcName.Location = new System.Drawing.Point(12, 20);
      this.m_tbNcName.Name = "m_tbNcName";
      this.m_tbNcName.Size = new System.Drawing.Size(400, 20);
      this.m_tbNcName.TabIndex = 0;
      // 
      // guiOutputMaskEditorForm
      // 
      this.AcceptButton = this.m_btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.m_btnCancel;
      this.ClientSize = new System.Drawing.Size(424, 264);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.m_btnCancel);
      this.Controls.Add(this.m_btnOk);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.KeyPreview = true;
      this.Name = "guiOutputMaskEditorForm";
      this.ShowIcon = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "s71972001";
      this.Shown += new System.EventHandler(this.guiOutputMaskEditorForm_Shown);
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion


    #endregion

    #region uic Properties

    #endregion

    #region uic XmlSerializer Methods

    #endregion

  }
  #endregion
}
