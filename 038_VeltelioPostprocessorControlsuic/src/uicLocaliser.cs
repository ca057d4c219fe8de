using System.Resources;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.uicDialogs
{
    /// <summary>
    /// Replaces the resource keys that designers put into Text (e.g. "s71146000") by the texts of
    /// a resource manager.
    /// </summary>
    public static class uicLocaliser
    {
        /// <summary>
        /// Walks the control, its child controls, its context menu and the items of tool strips
        /// and menus. A Text that the resource manager knows as a key is replaced by its text;
        /// any other Text stays as it is.
        /// </summary>
        public static void LocaliseControl(Control a_control, ResourceManager a_resourceManager)
        {
            a_control.Text = Localise(a_control.Text, a_resourceManager);
            ToolStrip toolStrip = a_control as ToolStrip;
            if (toolStrip != null)
            {
                LocaliseItems(toolStrip.Items, a_resourceManager);
            }
            if (a_control.ContextMenuStrip != null)
            {
                LocaliseControl(a_control.ContextMenuStrip, a_resourceManager);
            }
            foreach (Control child in a_control.Controls)
            {
                LocaliseControl(child, a_resourceManager);
            }
        }

        private static void LocaliseItems(ToolStripItemCollection a_items, ResourceManager a_resourceManager)
        {
            foreach (ToolStripItem item in a_items)
            {
                item.Text = Localise(item.Text, a_resourceManager);
                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null)
                {
                    LocaliseItems(dropDownItem.DropDownItems, a_resourceManager);
                }
            }
        }

        private static string Localise(string a_sText, ResourceManager a_resourceManager)
        {
            if (string.IsNullOrEmpty(a_sText))
            {
                return a_sText;
            }
            return a_resourceManager.GetString(a_sText) ?? a_sText;
        }
    }
}
