/*
 * Looks up five Edit menu items by name once, then acts as a visitor of the active comparison
 * view. Each visit that changes anything goes through one helper that sets Find together with Find
 * Next and Copy together with Select All.
 */
using System.Windows.Forms;
using Veltelio.Postprocessor.UI.ApplicationGui;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Enables the Edit menu items that the active view supports: the script view all of them,
    /// text and help-document views Find, Find Next and Go To, the command view Go To. Other views
    /// and no view leave them disabled.
    /// </summary>
    public class guiComparerMainMenuController : guiDocumentControllerBase, IComparisonDocumentVisitor
    {
        private ToolStripItem m_find;
        private ToolStripItem m_findNext;
        private ToolStripItem m_copy;
        private ToolStripItem m_selectAll;
        private ToolStripItem m_goToLine;

        /// <summary>
        /// The names are the items' Name properties, not their captions. The object initializer can
        /// fill the private fields because it runs inside the class.
        /// </summary>
        public static guiComparerMainMenuController Create(MenuStrip a_menu)
        {
            return new guiComparerMainMenuController
            {
                m_find = Find(a_menu, "m_menuItemFind"),
                m_findNext = Find(a_menu, "m_menuItemFindNext"),
                m_copy = Find(a_menu, "copyToolStripMenuItem"),
                m_selectAll = Find(a_menu, "selectAllToolStripMenuItem"),
                m_goToLine = Find(a_menu, "menuItemGoToLine"),
            };
        }

        private static ToolStripItem Find(MenuStrip a_menu, string a_sName)
        {
            return Find(a_menu.Items, a_sName);
        }

        /// <summary>
        /// Depth-first search: each item is checked before its drop-down children, and the first
        /// match in menu order wins.
        /// </summary>
        private static ToolStripItem Find(ToolStripItemCollection a_items, string a_sName)
        {
            foreach (ToolStripItem item in a_items)
            {
                if (item.Name == a_sName)
                    return item;

                // Only drop-down items have children. Other items, such as separators, give null
                // here and the loop moves on.
                var dropDownItem = item as ToolStripDropDownItem;
                ToolStripItem found = dropDownItem == null ? null : Find(dropDownItem.DropDownItems, a_sName);
                if (found != null)
                    return found;
            }
            // Null when no item at any depth has the name.
            return null;
        }

        /// <summary>
        /// For example, the text view's call (true, false, true) enables Find, Find Next and Go To
        /// and disables Copy and Select All.
        /// </summary>
        private void Enable(bool a_bFind, bool a_bCopy, bool a_bGoTo)
        {
            m_find.Enabled = m_findNext.Enabled = a_bFind;
            m_copy.Enabled = m_selectAll.Enabled = a_bCopy;
            m_goToLine.Enabled = a_bGoTo;
        }

        public override void Clear()
        {
            // Disables all five items.
            Enable(false, false, false);
        }

        /// <summary>
        /// Opt-file, structure and table visits leave the items as they are.
        /// </summary>
        public void Visit(guiComparisonOptFileView a_obj)
        {
        }

        public void Visit(guiComparisonCommandView a_obj)
        {
            Enable(false, false, true);
        }

        public void Visit(guiComparisonStructureView a_obj)
        {
        }

        public void Visit(guiComparisonTableView a_obj)
        {
        }

        public void Visit(guiComparisonScriptView a_obj)
        {
            Enable(true, true, true);
        }

        public void Visit(guiComparisonTextView a_obj)
        {
            Enable(true, false, true);
        }

        public void Visit(guiComparisonHelpDocumentView a_obj)
        {
            Enable(true, false, true);
        }
    }
}
