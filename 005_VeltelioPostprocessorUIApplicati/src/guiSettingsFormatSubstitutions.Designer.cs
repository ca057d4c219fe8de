namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    partial class guiSettingsFormatSubstitutions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_listView = new System.Windows.Forms.ListView();
            this.m_contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_menuIEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuINew = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuIRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuICopy = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuIPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.m_editor = new guiSettingsFSubstitutionItemEditor();
            this.m_chbRemoveInternational = new System.Windows.Forms.CheckBox();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_lbInfo = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_listView.SuspendLayout();
            this.m_contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_chbRemoveInternational, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_listView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lbInfo, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(592, 277);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // m_listView
            // 
            this.m_listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.m_listView.ContextMenuStrip = this.m_contextMenu;
            this.m_listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_listView.Controls.Add(this.m_editor);
            this.m_listView.HotTracking = true;
            this.m_listView.HoverSelection = true;
            this.m_listView.LabelWrap = false;
            this.m_listView.Location = new System.Drawing.Point(3, 22);
            this.m_listView.Name = "m_listView";
            this.m_listView.ShowItemToolTips = true;
            this.m_listView.Size = new System.Drawing.Size(586, 228);
            this.m_listView.TabIndex = 1;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.List;
            // 
            // m_contextMenu
            // 
            this.m_contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuIEdit,
            this.m_menuINew,
            this.m_menuIRemove,
            this.toolStripSeparator1,
            this.m_menuICopy,
            this.m_menuIPaste});
            this.m_contextMenu.Name = "m_contextMenu";
            this.m_contextMenu.Size = new System.Drawing.Size(153, 142);
            this.m_contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.m_contextMenu_Opening);
            // 
            // m_menuIEdit
            // 
            this.m_menuIEdit.Name = "m_menuIEdit";
            this.m_menuIEdit.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.m_menuIEdit.Size = new System.Drawing.Size(152, 22);
            this.m_menuIEdit.Text = "Edit";
            this.m_menuIEdit.Click += new System.EventHandler(this.m_menuIEdit_Click);
            // 
            // m_menuINew
            // 
            this.m_menuINew.Name = "m_menuINew";
            this.m_menuINew.Size = new System.Drawing.Size(152, 22);
            this.m_menuINew.Text = "New";
            this.m_menuINew.Click += new System.EventHandler(this.m_menuINew_Click);
            // 
            // m_menuIRemove
            // 
            this.m_menuIRemove.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.toolDelete;
            this.m_menuIRemove.Name = "m_menuIRemove";
            this.m_menuIRemove.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_menuIRemove.Size = new System.Drawing.Size(152, 22);
            this.m_menuIRemove.Text = "Delete";
            this.m_menuIRemove.Click += new System.EventHandler(this.m_menuIRemove_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // m_menuICopy
            // 
            this.m_menuICopy.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.imgCopy;
            this.m_menuICopy.Name = "m_menuICopy";
            this.m_menuICopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.m_menuICopy.Size = new System.Drawing.Size(152, 22);
            this.m_menuICopy.Text = "Copy";
            this.m_menuICopy.Click += new System.EventHandler(this.m_menuICopy_Click);
            // 
            // m_menuIPaste
            // 
            this.m_menuIPaste.Image = global::Veltelio.Postprocessor.UI.ApplicationGui.Properties.Resources.imgPaste;
            this.m_menuIPaste.Name = "m_menuIPaste";
            this.m_menuIPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.m_menuIPaste.Size = new System.Drawing.Size(152, 22);
            this.m_menuIPaste.Text = "Paste";
            this.m_menuIPaste.Click += new System.EventHandler(this.m_menuIPaste_Click);
            // 
            // m_editor
            // 
            this.m_editor.BackColor = System.Drawing.Color.White;
            this.m_editor.Location = new System.Drawing.Point(54, 84);
            this.m_editor.Name = "m_editor";
            this.m_editor.ParentContainer = null;
            this.m_editor.Size = new System.Drawing.Size(200, 34);
            this.m_editor.TabIndex = 2;
            this.m_editor.Visible = false;
            // 
            // m_chbRemoveInternational
            // 
            this.m_chbRemoveInternational.AutoSize = true;
            this.m_chbRemoveInternational.Location = new System.Drawing.Point(3, 256);
            this.m_chbRemoveInternational.Name = "m_chbRemoveInternational";
            this.m_chbRemoveInternational.Size = new System.Drawing.Size(79, 17);
            this.m_chbRemoveInternational.TabIndex = 2;
            this.m_chbRemoveInternational.Text = "s71133089";
            this.m_chbRemoveInternational.UseVisualStyleBackColor = true;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.toolStripMenuItem1.Size = new System.Drawing.Size(37, 16);
            this.toolStripMenuItem1.Text = "Edit";
            // 
            // m_lbInfo
            // 
            this.m_lbInfo.AutoSize = true;
            this.m_lbInfo.Location = new System.Drawing.Point(3, 0);
            this.m_lbInfo.Name = "m_lbInfo";
            this.m_lbInfo.Size = new System.Drawing.Size(178, 13);
            this.m_lbInfo.TabIndex = 3;
            this.m_lbInfo.Text = "s71742000";
            // 
            // guiSettingsFormatSubstitutions
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "guiSettingsFormatSubstitutions";
            this.Size = new System.Drawing.Size(592, 277);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_listView.ResumeLayout(false);
            this.m_contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private guiSettingsFSubstitutionItemEditor m_editor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListView m_listView;
        private System.Windows.Forms.CheckBox m_chbRemoveInternational;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip m_contextMenu;
        private System.Windows.Forms.ToolStripMenuItem m_menuIEdit;
        private System.Windows.Forms.ToolStripMenuItem m_menuINew;
        private System.Windows.Forms.ToolStripMenuItem m_menuIRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem m_menuICopy;
        private System.Windows.Forms.ToolStripMenuItem m_menuIPaste;
        private System.Windows.Forms.Label m_lbInfo;
    }
}
