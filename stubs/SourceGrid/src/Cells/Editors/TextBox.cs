// Stand-in for SourceGrid's Cells.Editors.TextBox (vendored grid library, no registry serves it): edits the value as
// text in a DevAgeTextBox over the cell; Enter keeps, Escape drops, leaving the box keeps.
using System;
using System.Windows.Forms;
using DevAge.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Editors
{
	public class TextBox : EditorBase
	{
		public TextBox(Type a_valueType)
			: base(a_valueType)
		{
		}

		protected override Control CreateControl()
		{
			DevAgeTextBox l_textBox = new DevAgeTextBox();
			l_textBox.KeyDown += (sender, e) =>
			{
				if(e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
				{
					e.Handled = true;
					EndEdit(e.KeyCode == Keys.Escape);
				}
			};
			l_textBox.Leave += (sender, e) => EndEdit(false);
			return l_textBox;
		}

		protected override void SetEditValue(Control a_control, object a_value)
		{
			a_control.Text = a_value == null ? string.Empty : a_value.ToString();
			((DevAgeTextBox) a_control).SelectAll();
		}

		protected override object GetEditedValue(Control a_control)
		{
			return a_control.Text;
		}
	}
}
