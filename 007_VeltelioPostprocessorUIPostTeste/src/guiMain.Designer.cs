namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	partial class guiMain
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(guiMain));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_tsmNew = new System.Windows.Forms.ToolStripMenuItem();
			this.m_tsmOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_tlpHeader = new System.Windows.Forms.TableLayoutPanel();
			this.m_comboProcessor = new System.Windows.Forms.ComboBox();
			this.m_lblProcessor = new System.Windows.Forms.Label();
			this.m_btnRun = new System.Windows.Forms.Button();
			this.m_progressMain = new System.Windows.Forms.ProgressBar();
			this.m_btnStop = new System.Windows.Forms.Button();
			this.m_loadingPicture = new System.Windows.Forms.PictureBox();
			this.m_folderDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.menuStrip1.SuspendLayout();
			this.tlpMain.SuspendLayout();
			this.m_tlpHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_loadingPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1083, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_tsmNew,
			this.m_tsmOpen,
			this.saveToolStripMenuItem,
			this.settingsToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "File";
			this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
			// 
			// m_tsmNew
			// 
			this.m_tsmNew.Name = "m_tsmNew";
			this.m_tsmNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.m_tsmNew.Size = new System.Drawing.Size(163, 22);
			this.m_tsmNew.Text = "New...";
			this.m_tsmNew.Click += new System.EventHandler(this.m_tsmNew_Click);
			// 
			// m_tsmOpen
			// 
			this.m_tsmOpen.Name = "m_tsmOpen";
			this.m_tsmOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.m_tsmOpen.Size = new System.Drawing.Size(163, 22);
			this.m_tsmOpen.Text = "Open...";
			this.m_tsmOpen.Click += new System.EventHandler(this.m_tsmOpen_Click);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
			this.saveToolStripMenuItem.Text = "Save";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// settingsToolStripMenuItem
			// 
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
			this.settingsToolStripMenuItem.Text = "Settings...";
			this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
			// 
			// tlpMain
			// 
			this.tlpMain.ColumnCount = 1;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.Controls.Add(this.m_tlpHeader, 0, 0);
			this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMain.Location = new System.Drawing.Point(0, 24);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowCount = 3;
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tlpMain.Size = new System.Drawing.Size(1083, 539);
			this.tlpMain.TabIndex = 1;
			// 
			// m_tlpHeader
			// 
			this.m_tlpHeader.ColumnCount = 5;
			this.m_tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
			this.m_tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
			this.m_tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
			this.m_tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tlpHeader.Controls.Add(this.m_comboProcessor, 1, 0);
			this.m_tlpHeader.Controls.Add(this.m_lblProcessor, 0, 0);
			this.m_tlpHeader.Controls.Add(this.m_btnRun, 2, 0);
			this.m_tlpHeader.Controls.Add(this.m_progressMain, 4, 0);
			this.m_tlpHeader.Controls.Add(this.m_btnStop, 3, 0);
			this.m_tlpHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpHeader.Location = new System.Drawing.Point(0, 0);
			this.m_tlpHeader.Margin = new System.Windows.Forms.Padding(0);
			this.m_tlpHeader.Name = "m_tlpHeader";
			this.m_tlpHeader.RowCount = 1;
			this.m_tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpHeader.Size = new System.Drawing.Size(1083, 27);
			this.m_tlpHeader.TabIndex = 1;
			// 
			// m_comboProcessor
			// 
			this.m_comboProcessor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_comboProcessor.FormattingEnabled = true;
			this.m_comboProcessor.Location = new System.Drawing.Point(69, 3);
			this.m_comboProcessor.Name = "m_comboProcessor";
			this.m_comboProcessor.Size = new System.Drawing.Size(438, 21);
			this.m_comboProcessor.TabIndex = 1;
			this.m_comboProcessor.SelectionChangeCommitted += new System.EventHandler(this.m_comboProcessor_SelectionChangeCommitted);
			// 
			// m_lblProcessor
			// 
			this.m_lblProcessor.AutoSize = true;
			this.m_lblProcessor.Location = new System.Drawing.Point(3, 7);
			this.m_lblProcessor.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
			this.m_lblProcessor.Name = "m_lblProcessor";
			this.m_lblProcessor.Size = new System.Drawing.Size(54, 13);
			this.m_lblProcessor.TabIndex = 0;
			this.m_lblProcessor.Text = "Processor";
			// 
			// m_btnRun
			// 
			this.m_btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnRun.Location = new System.Drawing.Point(513, 3);
			this.m_btnRun.Name = "m_btnRun";
			this.m_btnRun.Size = new System.Drawing.Size(58, 21);
			this.m_btnRun.TabIndex = 2;
			this.m_btnRun.Text = "Run All";
			this.m_btnRun.UseVisualStyleBackColor = true;
			this.m_btnRun.Click += new System.EventHandler(this.m_btnRun_Click);
			// 
			// m_progressMain
			// 
			this.m_progressMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_progressMain.Location = new System.Drawing.Point(641, 3);
			this.m_progressMain.Name = "m_progressMain";
			this.m_progressMain.Size = new System.Drawing.Size(439, 21);
			this.m_progressMain.TabIndex = 4;
			this.m_progressMain.Tag = " ";
			// 
			// m_btnStop
			// 
			this.m_btnStop.Location = new System.Drawing.Point(577, 3);
			this.m_btnStop.Name = "m_btnStop";
			this.m_btnStop.Size = new System.Drawing.Size(55, 21);
			this.m_btnStop.TabIndex = 3;
			this.m_btnStop.Text = "Stop";
			this.m_btnStop.UseVisualStyleBackColor = true;
			this.m_btnStop.Click += new System.EventHandler(this.m_btnStop_Click);
			// 
			// m_loadingPicture
			// 
			this.m_loadingPicture.Image = global::Veltelio.Postprocessor.UI.PostTesterGui.Properties.Resources.m_loaderAnimation;
			this.m_loadingPicture.Location = new System.Drawing.Point(525, 263);
			this.m_loadingPicture.Name = "m_loadingPicture";
			this.m_loadingPicture.Size = new System.Drawing.Size(32, 33);
			this.m_loadingPicture.TabIndex = 2;
			this.m_loadingPicture.TabStop = false;
			this.m_loadingPicture.Visible = false;
			// 
			// guiMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(1083, 563);
			this.Controls.Add(this.m_loadingPicture);
			this.Controls.Add(this.tlpMain);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "guiMain";
			this.Text = "PostProcessor Tester";
			this.ResizeEnd += new System.EventHandler(this.Main_ResizeEnd);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.tlpMain.ResumeLayout(false);
			this.m_tlpHeader.ResumeLayout(false);
			this.m_tlpHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_loadingPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.TableLayoutPanel tlpMain;
		private System.Windows.Forms.Label m_lblProcessor;
		private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_tsmNew;
		private System.Windows.Forms.ToolStripMenuItem m_tsmOpen;
		private System.Windows.Forms.FolderBrowserDialog m_folderDialog;
		private System.Windows.Forms.Button m_btnStop;
		private System.Windows.Forms.TableLayoutPanel m_tlpHeader;
		private System.Windows.Forms.Button m_btnRun;
		private System.Windows.Forms.ComboBox m_comboProcessor;
		private System.Windows.Forms.ProgressBar m_progressMain;
		private System.Windows.Forms.PictureBox m_loadingPicture;
	}
}
