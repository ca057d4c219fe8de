namespace Veltelio.Postprocessor.UI.ApplicationGui
{
	partial class guiSettingsAddRevisionForm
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
			this.m_tbl1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_rtbNote = new System.Windows.Forms.RichTextBox();
			this.m_labelUnutTitle = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelDateTitle = new System.Windows.Forms.Label();
			this.m_labelUserTitle = new System.Windows.Forms.Label();
			this.m_labelDate = new System.Windows.Forms.Label();
			this.m_labelUser = new System.Windows.Forms.Label();
			this.m_flpButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.m_btnAccept = new System.Windows.Forms.Button();
			this.m_tbl1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.m_flpButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tbl1
			// 
			this.m_tbl1.ColumnCount = 1;
			this.m_tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tbl1.Controls.Add(this.m_rtbNote, 0, 2);
			this.m_tbl1.Controls.Add(this.m_labelUnutTitle, 0, 1);
			this.m_tbl1.Controls.Add(this.tableLayoutPanel1, 0, 0);
			this.m_tbl1.Controls.Add(this.m_flpButtons, 0, 3);
			this.m_tbl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tbl1.Location = new System.Drawing.Point(15, 0);
			this.m_tbl1.Name = "m_tbl1";
			this.m_tbl1.RowCount = 4;
			this.m_tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.m_tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.m_tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
			this.m_tbl1.Size = new System.Drawing.Size(287, 286);
			this.m_tbl1.TabIndex = 0;
			// 
			// m_rtbNote
			// 
			this.m_rtbNote.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_rtbNote.Location = new System.Drawing.Point(3, 86);
			this.m_rtbNote.Name = "m_rtbNote";
			this.m_rtbNote.Size = new System.Drawing.Size(281, 152);
			this.m_rtbNote.TabIndex = 0;
			this.m_rtbNote.Text = "";
			// 
			// m_labelUnutTitle
			// 
			this.m_labelUnutTitle.AutoSize = true;
			this.m_labelUnutTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_labelUnutTitle.Location = new System.Drawing.Point(3, 60);
			this.m_labelUnutTitle.Name = "m_labelUnutTitle";
			this.m_labelUnutTitle.Size = new System.Drawing.Size(281, 23);
			this.m_labelUnutTitle.TabIndex = 1;
			this.m_labelUnutTitle.Text = "s71133435";
			this.m_labelUnutTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.m_labelDateTitle, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_labelUserTitle, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_labelDate, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_labelUser, 1, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(281, 54);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// m_labelDateTitle
			// 
			this.m_labelDateTitle.AutoSize = true;
			this.m_labelDateTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_labelDateTitle.Location = new System.Drawing.Point(3, 0);
			this.m_labelDateTitle.Name = "m_labelDateTitle";
			this.m_labelDateTitle.Size = new System.Drawing.Size(33, 27);
			this.m_labelDateTitle.TabIndex = 0;
			this.m_labelDateTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_labelUserTitle
			// 
			this.m_labelUserTitle.AutoSize = true;
			this.m_labelUserTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_labelUserTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_labelUserTitle.Location = new System.Drawing.Point(3, 27);
			this.m_labelUserTitle.Name = "m_labelUserTitle";
			this.m_labelUserTitle.Size = new System.Drawing.Size(33, 27);
			this.m_labelUserTitle.TabIndex = 1;
			this.m_labelUserTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_labelDate
			// 
			this.m_labelDate.AutoSize = true;
			this.m_labelDate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_labelDate.Location = new System.Drawing.Point(42, 0);
			this.m_labelDate.Name = "m_labelDate";
			this.m_labelDate.Size = new System.Drawing.Size(236, 27);
			this.m_labelDate.TabIndex = 2;
			this.m_labelDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_labelUser
			// 
			this.m_labelUser.AutoSize = true;
			this.m_labelUser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_labelUser.Location = new System.Drawing.Point(42, 27);
			this.m_labelUser.Name = "m_labelUser";
			this.m_labelUser.Size = new System.Drawing.Size(236, 27);
			this.m_labelUser.TabIndex = 3;
			this.m_labelUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_flpButtons
			// 
			this.m_flpButtons.Controls.Add(this.m_btnCancel);
			this.m_flpButtons.Controls.Add(this.m_btnAccept);
			this.m_flpButtons.Dock = System.Windows.Forms.DockStyle.Right;
			this.m_flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.m_flpButtons.Location = new System.Drawing.Point(22, 251);
			this.m_flpButtons.Margin = new System.Windows.Forms.Padding(3, 10, 0, 0);
			this.m_flpButtons.Name = "m_flpButtons";
			this.m_flpButtons.Size = new System.Drawing.Size(265, 35);
			this.m_flpButtons.TabIndex = 3;
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(190, 3);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 0;
			this.m_btnCancel.Text = "sCancel";
			this.m_btnCancel.UseVisualStyleBackColor = true;
			// 
			// m_btnAccept
			// 
			this.m_btnAccept.AutoSize = true;
			this.m_btnAccept.Location = new System.Drawing.Point(109, 3);
			this.m_btnAccept.Name = "m_btnAccept";
			this.m_btnAccept.Size = new System.Drawing.Size(75, 23);
			this.m_btnAccept.TabIndex = 1;
			this.m_btnAccept.Text = "sAccept";
			this.m_btnAccept.UseVisualStyleBackColor = true;
			// 
			// guiSettingsAddRevisionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(317, 286);
			this.Controls.Add(this.m_tbl1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(240, 296);
			this.Name = "guiSettingsAddRevisionForm";
			this.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "s71133460";
			this.m_tbl1.ResumeLayout(false);
			this.m_tbl1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.m_flpButtons.ResumeLayout(false);
			this.m_flpButtons.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel m_tbl1;
		private System.Windows.Forms.RichTextBox m_rtbNote;
		private System.Windows.Forms.Label m_labelUnutTitle;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label m_labelDateTitle;
		private System.Windows.Forms.Label m_labelUserTitle;
		private System.Windows.Forms.Label m_labelDate;
		private System.Windows.Forms.Label m_labelUser;
		private System.Windows.Forms.FlowLayoutPanel m_flpButtons;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.Button m_btnAccept;
	}
}
