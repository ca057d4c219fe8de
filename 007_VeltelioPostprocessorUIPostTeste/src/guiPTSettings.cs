using System;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	/// <summary>
	/// Settings of the tester: the program that shows an output file and the program that compares
	/// it with its control file. A path that names no file is not kept.
	/// </summary>
	public class guiPTSettings : Form
	{
		private TextBox m_tbViewer;
		private TextBox m_tbComparer;

		public guiPTSettings()
		{
			Text = "Settings";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = false;
			MaximizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(480, 110);

			m_tbViewer = AddFileRow("Viewer", 10, guiPTConfig.Inst.Viewer);
			m_tbComparer = AddFileRow("Comparer", 40, guiPTConfig.Inst.Comparer);

			var v_btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 310, Top = 75, Width = 75 };
			var v_btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 395, Top = 75, Width = 75 };
			v_btnOk.Click += m_btnOk_Click;
			Controls.Add(v_btnOk);
			Controls.Add(v_btnCancel);
			AcceptButton = v_btnOk;
			CancelButton = v_btnCancel;
		}

		/// <summary> A label, a path box and a button that browses for the file </summary>
		private TextBox AddFileRow(string a_sCaption, int a_iTop, string a_sPath)
		{
			var v_label = new Label { Text = a_sCaption, Left = 10, Top = a_iTop + 3, Width = 70 };
			var v_tb = new TextBox { Text = a_sPath, Left = 80, Top = a_iTop, Width = 350 };
			var v_btn = new Button { Text = "...", Left = 440, Top = a_iTop, Width = 30 };
			v_btn.Click += (sender, e) =>
			{
				using (var v_dialog = new OpenFileDialog())
				{
					v_dialog.FileName = v_tb.Text;
					if (v_dialog.ShowDialog(this) == DialogResult.OK)
					{
						v_tb.Text = v_dialog.FileName;
					}
				}
			};
			Controls.Add(v_label);
			Controls.Add(v_tb);
			Controls.Add(v_btn);
			return v_tb;
		}

		private void m_btnOk_Click(object sender, EventArgs e)
		{
			guiPTConfig.Inst.Viewer = m_tbViewer.Text;
			guiPTConfig.Inst.Comparer = m_tbComparer.Text;
		}
	}
}
