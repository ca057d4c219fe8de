/*
 * Finds the status bar's progress bar and Cancel button once, including items nested in other
 * items. Every visit hands the document to Show, which ties both items to whether the document's
 * update has completed. Clear hides both.
 */
using System.Windows.Forms;
using Veltelio.Postprocessor.UI.ApplicationGui;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    /// <summary>
    /// Shows the status bar's progress bar and Cancel button while the active view is still being
    /// updated.
    /// </summary>
    public class guiComparerProgressBarController : guiDocumentControllerBase, IComparisonDocumentVisitor
    {
        private ToolStripItem m_progressBar;
        private ToolStripItem m_cancel;

        public static guiComparerProgressBarController Create(StatusStrip a_statusBar)
        {
            // Find returns an empty array when no item has the name, so indexing [0] throws if
            // either item is absent.
            return new guiComparerProgressBarController
            {
                m_progressBar = a_statusBar.Items.Find("m_progressBar", true)[0],
                m_cancel = a_statusBar.Items.Find("toolStripButtonCancel", true)[0],
            };
        }

        /// <summary>
        /// For example, a document whose IsUpdateCompleted is false makes both items visible. Show
        /// and Clear always set the two items together.
        /// </summary>
        private void Show(guiComparerDocumentBase a_document)
        {
            m_progressBar.Visible = m_cancel.Visible = !a_document.IsUpdateCompleted;
        }

        public override void Clear()
        {
            m_progressBar.Visible = m_cancel.Visible = false;
        }

        /// <summary>
        /// All seven visit overloads do the same thing.
        /// </summary>
        public void Visit(guiComparisonOptFileView a_obj)
        {
            Show(a_obj);
        }

        public void Visit(guiComparisonCommandView a_obj)
        {
            Show(a_obj);
        }

        public void Visit(guiComparisonStructureView a_obj)
        {
            Show(a_obj);
        }

        public void Visit(guiComparisonTableView a_obj)
        {
            Show(a_obj);
        }

        public void Visit(guiComparisonScriptView a_obj)
        {
            Show(a_obj);
        }

        public void Visit(guiComparisonTextView a_obj)
        {
            Show(a_obj);
        }

        public void Visit(guiComparisonHelpDocumentView a_obj)
        {
            Show(a_obj);
        }
    }
}
