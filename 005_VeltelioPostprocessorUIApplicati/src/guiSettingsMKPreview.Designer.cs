using System.ComponentModel;
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.MachineView;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    partial class guiSettingsMKPreview
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The machine view used for previewing alternative machine setups
        /// </summary>
        private uicMachineView machineView;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(guiSettingsMachineKinematics));

            this.machineView = new Veltelio.Postprocessor.Controls.MachineView.uicMachineView();
            this.SuspendLayout();
            // 
            // machineView
            // 
            this.machineView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.machineView.Location = new System.Drawing.Point(235, 3);
            this.machineView.Name = "machineView";
            this.machineView.Size = new System.Drawing.Size(227, 249);
            this.machineView.TabIndex = 1;
            this.Controls.Add(machineView);
            // 
            // guiSettingsMachineKinematics
            // 
            this.Name = "guiSettingsMachineKinematics";
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResumeLayout(false);

        }
        #endregion

    }
}
