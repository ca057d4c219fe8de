namespace Veltelio.Postprocessor.Controls.uicDialogs
{
    partial class uicGoToLineDlg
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
            this.m_numLine = new System.Windows.Forms.NumericUpDown();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_numLine)).BeginInit();
            this.SuspendLayout();
            // 
            // m_numLine
            // 
            this.m_numLine.Location = new System.Drawing.Point(12, 12);
            this.m_numLine.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_numLine.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_numLine.Name = "m_numLine";
            this.m_numLine.Size = new System.Drawing.Size(222, 20);
            this.m_numLine.TabIndex = 0;
            this.m_numLine.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(78, 44);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 1;
            this.m_btnOK.Text = "sOK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(159, 44);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 2;
            this.m_btnCancel.Text = "sCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // uicGoToLineDlg
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(246, 79);
            this.Controls.Add(this.m_numLine);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "uicGoToLineDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "sGoToLine";
            this.Shown += new System.EventHandler(this.uicGoToLineDlg_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.m_numLine)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.NumericUpDown m_numLine;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
    }
}
