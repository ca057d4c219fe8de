namespace Veltelio.Postprocessor.Controls.MessageView {
	public partial class uicMessageView {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uicMessageView));
            this.m_toolStrip = new System.Windows.Forms.ToolStrip();
            this.m_btnErrors = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_btnWarnings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_btnMessages = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_textBox = new System.Windows.Forms.ToolStripTextBox();
            this.m_btnFind = new System.Windows.Forms.ToolStripButton();
            this.m_grid = new Veltelio.Postprocessor.Controls.SourceGrid.Grid();
            this.m_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_menuIgnore = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuTreatAsError = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolStrip.SuspendLayout();
            this.m_contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_toolStrip
            // 
            this.m_toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_btnErrors,
            this.toolStripSeparator1,
            this.m_btnWarnings,
            this.toolStripSeparator2,
            this.m_btnMessages,
            this.toolStripSeparator3,
            this.m_textBox,
            this.m_btnFind});
            this.m_toolStrip.Location = new System.Drawing.Point(0, 3);
            this.m_toolStrip.Name = "m_toolStrip";
            this.m_toolStrip.Size = new System.Drawing.Size(466, 25);
            this.m_toolStrip.TabIndex = 2;
            this.m_toolStrip.Text = "toolStrip1";
            // 
            // m_btnErrors
            // 
            this.m_btnErrors.Checked = true;
            this.m_btnErrors.CheckOnClick = true;
            this.m_btnErrors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_btnErrors.Image = global::Veltelio.Postprocessor.Controls.MessageView.Properties.Resources.iconError;
            this.m_btnErrors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnErrors.Name = "m_btnErrors";
            this.m_btnErrors.Size = new System.Drawing.Size(80, 22);
            this.m_btnErrors.Text = "s71146000";
            this.m_btnErrors.Click += new System.EventHandler(this.m_btnErrors_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_btnWarnings
            // 
            this.m_btnWarnings.Checked = true;
            this.m_btnWarnings.CheckOnClick = true;
            this.m_btnWarnings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_btnWarnings.Image = global::Veltelio.Postprocessor.Controls.MessageView.Properties.Resources.iconWarning;
            this.m_btnWarnings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnWarnings.Name = "m_btnWarnings";
            this.m_btnWarnings.Size = new System.Drawing.Size(80, 22);
            this.m_btnWarnings.Text = "s71146001";
            this.m_btnWarnings.Click += new System.EventHandler(this.m_btnWarnings_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // m_btnMessages
            // 
            this.m_btnMessages.Checked = true;
            this.m_btnMessages.CheckOnClick = true;
            this.m_btnMessages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_btnMessages.Image = global::Veltelio.Postprocessor.Controls.MessageView.Properties.Resources.iconMessage;
            this.m_btnMessages.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnMessages.Name = "m_btnMessages";
            this.m_btnMessages.Size = new System.Drawing.Size(80, 22);
            this.m_btnMessages.Text = "s71146002";
            this.m_btnMessages.Click += new System.EventHandler(this.m_btnMessages_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // m_textBox
            // 
            this.m_textBox.HideSelection = false;
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.Size = new System.Drawing.Size(100, 25);
            this.m_textBox.GotFocus += new System.EventHandler(this.m_textBox_GotFocus);
            this.m_textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_textBox_KeyDown);
            this.m_textBox.TextChanged += new System.EventHandler(this.m_textBox_TextChanged);
            // 
            // m_btnFind
            // 
            this.m_btnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_btnFind.Enabled = false;
            this.m_btnFind.Image = ((System.Drawing.Image)(resources.GetObject("m_btnFind.Image")));
            this.m_btnFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnFind.Name = "m_btnFind";
            this.m_btnFind.Size = new System.Drawing.Size(23, 22);
            this.m_btnFind.Text = "Find";
            this.m_btnFind.Click += new System.EventHandler(this.m_btnFind_Click);
            // 
            // m_grid
            // 
            this.m_grid.AllowDrop = true;
            this.m_grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grid.AutoSize = true;
            this.m_grid.AutoStretchColumnsToFitWidth = true;
            this.m_grid.BackColor = System.Drawing.Color.White;
            this.m_grid.FixedRows = 1;
            this.m_grid.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_grid.Location = new System.Drawing.Point(0, 28);
            this.m_grid.Margin = new System.Windows.Forms.Padding(0);
            this.m_grid.MouseScrollMode = Veltelio.Postprocessor.Controls.SourceGrid.MouseScrollMode.DrawFromCorner;
            this.m_grid.Name = "m_grid";
            this.m_grid.NormalCursor = System.Windows.Forms.Cursors.Default;
            this.m_grid.OptimizeMode = Veltelio.Postprocessor.Controls.SourceGrid.CellOptimizeMode.ForRows;
            this.m_grid.RowsCount = 1;
            this.m_grid.SelectionMode = Veltelio.Postprocessor.Controls.SourceGrid.GridSelectionMode.Row;
            this.m_grid.Size = new System.Drawing.Size(466, 194);
            this.m_grid.TabIndex = 1;
            this.m_grid.TabStop = true;
            this.m_grid.ToolTipText = "";
            this.m_grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_grid_MouseDown);
            this.m_grid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_grid_MouseUp);
            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuIgnore,
            this.m_menuTreatAsError,
            this.m_menuSeparator,
            this.m_menuCopy,
            this.m_menuSelectAll});
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            this.m_contextMenuStrip.Size = new System.Drawing.Size(165, 120);
            // 
            // m_menuIgnore
            // 
            this.m_menuIgnore.Name = "m_menuIgnore";
            this.m_menuIgnore.Size = new System.Drawing.Size(164, 22);
            this.m_menuIgnore.Text = "Ignore";
            this.m_menuIgnore.Click += new System.EventHandler(this.m_menuIgnore_Click);
            // 
            // m_menuTreatAsError
            // 
            this.m_menuTreatAsError.Name = "m_menuTreatAsError";
            this.m_menuTreatAsError.Size = new System.Drawing.Size(164, 22);
            this.m_menuTreatAsError.Text = "Treat As Error";
            this.m_menuTreatAsError.Click += new System.EventHandler(this.m_menuTreatAsError_Click);
            // 
            // m_menuSeparator
            // 
            this.m_menuSeparator.Name = "m_menuSeparator";
            this.m_menuSeparator.Size = new System.Drawing.Size(161, 6);
            // 
            // m_menuCopy
            // 
            this.m_menuCopy.Image = ((System.Drawing.Image)(resources.GetObject("m_menuCopy.Image")));
            this.m_menuCopy.Name = "m_menuCopy";
            this.m_menuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.m_menuCopy.Size = new System.Drawing.Size(164, 22);
            this.m_menuCopy.Text = "Copy";
            this.m_menuCopy.Click += new System.EventHandler(this.m_menuCopy_Click);
            // 
            // m_menuSelectAll
            // 
            this.m_menuSelectAll.Name = "m_menuSelectAll";
            this.m_menuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.m_menuSelectAll.Size = new System.Drawing.Size(164, 22);
            this.m_menuSelectAll.Text = "Select All";
            this.m_menuSelectAll.Click += new System.EventHandler(this.m_menuSelectAll_Click);
            // 
            // uicMessageView
            // 
            this.Controls.Add(this.m_toolStrip);
            this.Controls.Add(this.m_grid);
            this.Name = "uicMessageView";
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.Size = new System.Drawing.Size(466, 222);
            this.m_toolStrip.ResumeLayout(false);
            this.m_toolStrip.PerformLayout();
            this.m_contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private Postprocessor.Controls.SourceGrid.Grid m_grid;
		private System.Windows.Forms.ToolStrip m_toolStrip;
		private System.Windows.Forms.ToolStripButton m_btnErrors;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton m_btnWarnings;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton m_btnMessages;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton m_btnFind;
		private System.Windows.Forms.ToolStripTextBox m_textBox;
		private System.Windows.Forms.ContextMenuStrip m_contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem m_menuCopy;
		private System.Windows.Forms.ToolStripMenuItem m_menuSelectAll;
		private System.Windows.Forms.ToolStripMenuItem m_menuIgnore;
		private System.Windows.Forms.ToolStripMenuItem m_menuTreatAsError;
		private System.Windows.Forms.ToolStripSeparator m_menuSeparator;
	}
}
