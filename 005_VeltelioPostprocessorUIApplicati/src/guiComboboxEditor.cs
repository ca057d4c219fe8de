/*
 * Reuses the base editor's drop-down list box, but turns off value formatting and limits it to one
 * selected item at a time.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
	public class guiComboboxEditor : guiEditingComboboxEditor
	{
		protected override ListBox CreateListBox(guiProxyComboValues a_list, IWindowsFormsEditorService a_svc)
		{
			ListBox box = base.CreateListBox(a_list, a_svc);
			box.FormattingEnabled = false;
			box.SelectionMode = System.Windows.Forms.SelectionMode.One;
			return box;
		}
	}
}
