// Stand-in for DevAge.Windows.Forms.DevAgeTextBox (companion library of the vendored SourceGrid): the text box that
// the grid's text editor places over the edited cell.
using System.Windows.Forms;

namespace DevAge.Windows.Forms
{
	public class DevAgeTextBox : TextBox
	{
		public DevAgeTextBox()
		{
			BorderStyle = BorderStyle.None;
			AutoSize = false;
		}

		/// <summary>Enter and Escape end the edit, so the box takes them instead of the form.</summary>
		protected override bool IsInputKey(Keys a_keyData)
		{
			Keys l_key = a_keyData & Keys.KeyCode;
			if(l_key == Keys.Enter || l_key == Keys.Escape)
				return true;
			return base.IsInputKey(a_keyData);
		}
	}
}
