using System.Windows.Forms;
using Veltelio.Postprocessor.UI.ApplicationGui;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// The main toolbar's controller. No comparison view adds items to the toolbar, so every
    /// visit leaves it as it is.
    /// </summary>
    public class guiComparerMainToolBarController : guiDocumentControllerBase, IComparisonDocumentVisitor
    {
        public static guiComparerMainToolBarController Create(ToolStrip a_toolBar)
        {
            return new guiComparerMainToolBarController();
        }

        public void Visit(guiComparisonOptFileView a_obj)
        {
        }

        public void Visit(guiComparisonCommandView a_obj)
        {
        }

        public void Visit(guiComparisonStructureView a_obj)
        {
        }

        public void Visit(guiComparisonTableView a_obj)
        {
        }

        public void Visit(guiComparisonScriptView a_obj)
        {
        }

        public void Visit(guiComparisonTextView a_obj)
        {
        }

        public void Visit(guiComparisonHelpDocumentView a_obj)
        {
        }
    }
}
