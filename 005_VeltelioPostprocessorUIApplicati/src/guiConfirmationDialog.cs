using System.Windows.Forms;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Yes/No question before a change that the user should confirm (e.g. a deletion).
    /// </summary>
    public static class guiConfirmationDialog
    {
        public static DialogResult Show(string a_sText, string a_sCaption)
        {
            return MessageBox.Show(a_sText, a_sCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
