/*
 * Text box with two buttons docked on its right inside it: a "..." button and an arrow button.
 * Their clicks are raised again as SelectFileClick and RecentFileClick, with the text box as
 * sender. Pressing Return raises ExecuteAction. Dragged files are accepted only when
 * uicDragDropFileHelper finds names with the allowed extensions, and the first such name goes into
 * Text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicSelectFileTextBox : TextBox
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button m_selectFileButton;
        private System.Windows.Forms.Button m_recentFileButton;

        public uicSelectFileTextBox()
        {
            InitializeComponent();

            // If the requested family is not available, the created font reports a different name,
            // so Tahoma is used instead; both buttons share the chosen font.
            const string segoeUi = "Segoe UI";
            System.Drawing.Font resultFont = new System.Drawing.Font(segoeUi, 8.25F);
            if (resultFont.Name != segoeUi)
            {
                resultFont = new System.Drawing.Font("Tahoma", 8.25F);
            }

            m_selectFileButton.Font = resultFont;
            m_recentFileButton.Font = resultFont;

            // The buttons are children of the text box itself, so they sit inside its right end.
            this.Controls.Add(m_selectFileButton);
            this.Controls.Add(m_recentFileButton);

            m_selectFileButton.BackColor = System.Drawing.SystemColors.Control;
            m_recentFileButton.BackColor = System.Drawing.SystemColors.Control;

            m_selectFileButton.Margin = new Padding(0);
            m_recentFileButton.Margin = new Padding(0);

            m_selectFileButton.Cursor = System.Windows.Forms.Cursors.Arrow;
            m_recentFileButton.Cursor = System.Windows.Forms.Cursors.Arrow;
        }

        public event EventHandler RecentFileClick;
        public event EventHandler SelectFileClick;

        public bool RecentFileButtonEnabled
        {
            get
            {
                return m_recentFileButton.Enabled;                
            }

            set
            {
                m_recentFileButton.Enabled = value;
            }
        }

        public bool SelectFileButtonEnabled 
        { 
            get
            {
                return m_selectFileButton.Enabled;
            }

            set
            {
                m_selectFileButton.Enabled = value;
            }
            
        }

        private void m_selectFileButton_Paint(object sender, PaintEventArgs e)
        {
            base.OnPaint(e);

            // Draws the three dots near the bottom left; with a 23-pixel button and a 13-pixel
            // font line, the text starts at y = 8.
            e.Graphics.DrawString("...", m_selectFileButton.Font, new System.Drawing.SolidBrush(m_selectFileButton.ForeColor), 2, m_selectFileButton.Height - m_selectFileButton.Font.Height - 2);
        }

        private void m_recentFileButton_Paint(object sender, PaintEventArgs e)
        {
            base.OnPaint(e);
            
            // Centres the arrow image vertically, one pixel higher, three pixels from the left; a
            // 23-pixel button and an 8-pixel image give y = 6.5.
            e.Graphics.DrawImage(Veltelio.Postprocessor.Controls.Resource1.downArrowImage, 3F, m_recentFileButton.Height / 2F - Resource1.downArrowImage.Height / 2F - 1F);
        }

        private void m_recentFileButton_Click(object sender, EventArgs e)
        {
            // Raised with this text box as sender, not the button, so handlers can read Text from
            // the sender.
            if (RecentFileClick != null)
            {
                RecentFileClick(this, EventArgs.Empty);
            }
        }

        private void m_selectFileButton_Click(object sender, EventArgs e)
        {
            if (SelectFileClick != null)
            {
                SelectFileClick(this, EventArgs.Empty);
            }
        }

        public event EventHandler ExecuteAction;

        private void OnExecuteAction()
        {
            if (ExecuteAction != null)
            {
                ExecuteAction(this, EventArgs.Empty);
            }
        }

        private void uicSelectFileTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OnExecuteAction();
            }
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);

            // Only the first accepted file name is used; any further dropped files are ignored.
            var fileNames = uicDragDropFileHelper.GetFileNames(drgevent.Data, uicDragDropFileHelper.OptfileExtensions);

            foreach (string file in fileNames)
            {
                this.Text = file;
                break;
            }
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);

            var fileNames = uicDragDropFileHelper.GetFileNames(drgevent.Data, uicDragDropFileHelper.OptfileExtensions);

            // Move is offered as soon as one accepted file is found; otherwise the drop is refused
            // with None.
            foreach (string file in fileNames)
            {
                drgevent.Effect = DragDropEffects.Move;
                return;
            }

            drgevent.Effect = DragDropEffects.None;
        }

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
            this.m_selectFileButton = new System.Windows.Forms.Button();
            this.m_recentFileButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_selectFileButton
            // 
            this.m_selectFileButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_selectFileButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_selectFileButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.m_selectFileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_selectFileButton.Location = new System.Drawing.Point(0, 0);
            this.m_selectFileButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_selectFileButton.Name = "m_selectFileButton";
            this.m_selectFileButton.Size = new System.Drawing.Size(16, 23);
            this.m_selectFileButton.TabIndex = 0;
            this.m_selectFileButton.UseCompatibleTextRendering = true;
            this.m_selectFileButton.UseVisualStyleBackColor = true;
            this.m_selectFileButton.Click += new System.EventHandler(this.m_selectFileButton_Click);
            this.m_selectFileButton.Paint += new System.Windows.Forms.PaintEventHandler(this.m_selectFileButton_Paint);
            // 
            // m_recentFileButton
            // 
            this.m_recentFileButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.m_recentFileButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_recentFileButton.Font = new System.Drawing.Font("Impact", 7F);
            this.m_recentFileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_recentFileButton.Location = new System.Drawing.Point(0, 0);
            this.m_recentFileButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_recentFileButton.Name = "m_recentFileButton";
            this.m_recentFileButton.Size = new System.Drawing.Size(16, 23);
            this.m_recentFileButton.TabIndex = 0;
            this.m_recentFileButton.UseVisualStyleBackColor = true;
            this.m_recentFileButton.Click += new System.EventHandler(this.m_recentFileButton_Click);
            this.m_recentFileButton.Paint += new System.Windows.Forms.PaintEventHandler(this.m_recentFileButton_Paint);
            // 
            // uicSelectFileTextBox
            // 
            this.AllowDrop = true;
            this.Size = new System.Drawing.Size(318, 20);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uicSelectFileTextBox_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
