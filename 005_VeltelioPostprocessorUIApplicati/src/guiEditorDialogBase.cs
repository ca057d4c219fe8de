using System.Windows.Forms;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Base of the editor's dialogs.
    /// </summary>
    public class guiEditorDialogBase : Form
    {
        /// <summary>
        /// Shows the dialog modally over its owner.
        /// </summary>
        protected virtual void Rise(IWin32Window a_owner)
        {
            ShowDialog(a_owner);
        }
    }
}
