namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    public partial class guiOptionFileReportDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel m_tbl1;
        private System.Windows.Forms.SplitContainer m_split1;
        private System.Windows.Forms.GroupBox m_gp1;
        private System.Windows.Forms.RichTextBox m_rtbDescription;
        private System.Windows.Forms.TableLayoutPanel m_tblButtons;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.Button m_btnGenerate;
        private System.Windows.Forms.TableLayoutPanel m_tlpBrowse;
        private System.Windows.Forms.TextBox m_tbPath;
        private System.Windows.Forms.Button m_btnBrowse;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(guiOptionFileReportDialog));
            this.m_tbl1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_split1 = new System.Windows.Forms.SplitContainer();
            this.m_gp1 = new System.Windows.Forms.GroupBox();
            this.m_rtbDescription = new System.Windows.Forms.RichTextBox();
            this.m_tblButtons = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_btnGenerate = new System.Windows.Forms.Button();
            this.m_tlpBrowse = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbPath = new System.Windows.Forms.TextBox();
            this.m_btnBrowse = new System.Windows.Forms.Button();

            this.m_tbl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_split1)).BeginInit();
            this.m_split1.Panel2.SuspendLayout();
            this.m_split1.SuspendLayout();
            this.m_gp1.SuspendLayout();
            this.m_tblButtons.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_tlpBrowse.SuspendLayout();
            this.SuspendLayout();

            // m_tbl1
            this.m_tbl1.ColumnCount = 1;
            this.m_tbl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tbl1.Controls.Add(this.m_split1, 0, 2);
            this.m_tbl1.Controls.Add(this.m_tblButtons, 0, 3);
            this.m_tbl1.Controls.Add(this.m_tlpBrowse, 0, 0);
            this.m_tbl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbl1.Location = new System.Drawing.Point(0, 0);
            this.m_tbl1.Name = "m_tbl1";
            this.m_tbl1.RowCount = 4;
            this.m_tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.m_tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.m_tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tbl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.m_tbl1.Size = new System.Drawing.Size(357, 426);
            this.m_tbl1.TabIndex = 0;

            // m_split1
            this.m_split1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_split1.Location = new System.Drawing.Point(3, 43);
            this.m_split1.Name = "m_split1";
            this.m_split1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.m_split1.Panel1MinSize = 100;
            this.m_split1.Panel2.Controls.Add(this.m_gp1);
            this.m_split1.Panel2MinSize = 50;
            this.m_split1.Size = new System.Drawing.Size(351, 327);
            this.m_split1.SplitterDistance = 239;
            this.m_split1.TabIndex = 1;

            // m_gp1
            this.m_gp1.Controls.Add(this.m_rtbDescription);
            this.m_gp1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gp1.Location = new System.Drawing.Point(0, 0);
            this.m_gp1.Name = "m_gp1";
            this.m_gp1.Padding = new System.Windows.Forms.Padding(7);
            this.m_gp1.Size = new System.Drawing.Size(351, 84);
            this.m_gp1.TabIndex = 0;
            this.m_gp1.TabStop = false;
            this.m_gp1.Text = "s71146003";

            // m_rtbDescription
            this.m_rtbDescription.BackColor = System.Drawing.SystemColors.Control;
            this.m_rtbDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_rtbDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rtbDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_rtbDescription.Location = new System.Drawing.Point(7, 20);
            this.m_rtbDescription.Name = "m_rtbDescription";
            this.m_rtbDescription.Size = new System.Drawing.Size(337, 57);
            this.m_rtbDescription.TabIndex = 0;
            this.m_rtbDescription.Text = "";

            // m_tblButtons
            this.m_tblButtons.ColumnCount = 2;
            this.m_tblButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 181F));
            this.m_tblButtons.Controls.Add(this.panel1, 1, 0);
            this.m_tblButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblButtons.Location = new System.Drawing.Point(0, 373);
            this.m_tblButtons.Margin = new System.Windows.Forms.Padding(0);
            this.m_tblButtons.Name = "m_tblButtons";
            this.m_tblButtons.RowCount = 1;
            this.m_tblButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblButtons.Size = new System.Drawing.Size(357, 53);
            this.m_tblButtons.TabIndex = 2;

            // panel1
            this.panel1.Controls.Add(this.m_btnClose);
            this.panel1.Controls.Add(this.m_btnGenerate);
            this.panel1.Location = new System.Drawing.Point(179, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(175, 47);
            this.panel1.TabIndex = 0;

            // m_btnClose
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnClose.Location = new System.Drawing.Point(91, 15);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(81, 23);
            this.m_btnClose.TabIndex = 1;
            this.m_btnClose.Text = "sClose";
            this.m_btnClose.UseVisualStyleBackColor = true;

            // m_btnGenerate
            this.m_btnGenerate.Location = new System.Drawing.Point(3, 15);
            this.m_btnGenerate.Name = "m_btnGenerate";
            this.m_btnGenerate.Size = new System.Drawing.Size(82, 23);
            this.m_btnGenerate.TabIndex = 0;
            this.m_btnGenerate.Text = "sGenerate";
            this.m_btnGenerate.UseVisualStyleBackColor = true;

            // m_tlpBrowse
            this.m_tlpBrowse.ColumnCount = 2;
            this.m_tlpBrowse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpBrowse.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.m_tlpBrowse.Controls.Add(this.m_tbPath, 0, 0);
            this.m_tlpBrowse.Controls.Add(this.m_btnBrowse, 1, 0);
            this.m_tlpBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpBrowse.Location = new System.Drawing.Point(3, 3);
            this.m_tlpBrowse.Name = "m_tlpBrowse";
            this.m_tlpBrowse.RowCount = 1;
            this.m_tlpBrowse.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpBrowse.Size = new System.Drawing.Size(351, 29);
            this.m_tlpBrowse.TabIndex = 3;

            // m_tbPath
            this.m_tbPath.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_tbPath.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbPath.Location = new System.Drawing.Point(3, 3);
            this.m_tbPath.Name = "m_tbPath";
            this.m_tbPath.ReadOnly = true;
            this.m_tbPath.Size = new System.Drawing.Size(305, 20);
            this.m_tbPath.TabIndex = 0;

            // m_btnBrowse
            this.m_btnBrowse.Location = new System.Drawing.Point(314, 3);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(34, 20);
            this.m_btnBrowse.TabIndex = 1;
            this.m_btnBrowse.Text = "...";
            this.m_btnBrowse.UseVisualStyleBackColor = true;

            // guiOptionFileReportDialog
            this.AcceptButton = this.m_btnGenerate;
            this.CancelButton = this.m_btnClose;
            this.ClientSize = new System.Drawing.Size(357, 426);
            this.Controls.Add(this.m_tbl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(190, 350);
            this.Name = "guiOptionFileReportDialog";
            this.ShowInTaskbar = false;
            this.Text = "sOptionFileReport";

            this.m_tbl1.ResumeLayout(false);
            this.m_split1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_split1)).EndInit();
            this.m_split1.ResumeLayout(false);
            this.m_gp1.ResumeLayout(false);
            this.m_tblButtons.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.m_tlpBrowse.ResumeLayout(false);
            this.m_tlpBrowse.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
