/*
 * Acts as a visitor over comparison document views and configures the shared search toolbar for
 * whichever view is visited. Option file, command, structure and table views leave the toolbar
 * untouched. Script, text and help document views all go through VisitTextView, which does three
 * things. It seeds the search box from the view's selection, or restores the previous text. It
 * shows or hides the toolbar for the view's dock page. It then hides the combo box, its label and
 * a separator. DisplaySearchToolbar reads the application setting that governs visibility.
 */
using System.Windows.Forms;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.UI.ApplicationGui;
using Veltelio.Postprocessor.UI.ComparerGui.Properties;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public class guiComparerSearchToolbarController : guiDocumentSearchToolbarController, IComparisonDocumentVisitor
    {
        public static guiComparerSearchToolbarController Create (uicSearchToolBar a_control)
        {
            // The control is assigned in an object initializer, after the parameterless
            // constructor has run.
            return new guiComparerSearchToolbarController { m_control = a_control };
        }

        protected override bool DisplaySearchToolbar
        {
            get { return Settings.Default.DisplaySearchToolbar; }
        }

        public void Visit (guiComparisonOptFileView a_obj)
        {            
        }

        public void Visit (guiComparisonCommandView a_obj)
        {            
        }

        public void Visit (guiComparisonStructureView a_obj)
        {            
        }

        public void Visit (guiComparisonTableView a_obj)
        {            
        }

        public void Visit (guiComparisonScriptView a_obj)
        {
            VisitTextView(a_obj);
        }

        public void Visit (guiComparisonTextView a_obj)
        {
            VisitTextView(a_obj);
        }

        public void Visit (guiComparisonHelpDocumentView a_obj)
        {
            VisitTextView(a_obj);
        }

        public void VisitTextView (guiComparisonTextBasedView a_obj)
        {
            // An empty selection restores the earlier search text instead of clearing the box.
            if (!string.IsNullOrEmpty(a_obj.SelectedText))
            {
                m_control.Text = a_obj.SelectedText;
            }
            else
            {
                m_control.ResetTextToPreviousValue();
            }

            DisplayControl(a_obj.DockPage);
            // The item tweaks below apply only when the toolbar ended up shown for this dock page.
            if (!m_control.Visible)
            {
                return;
            }

            // The string indexer of ToolStripItemCollection returns null for an unknown key, so
            // these three names must exist in the toolbar's items or the assignment throws.
            m_control.Items["SearchToolSeparator3"].Visible = false;
            m_control.Items["SearchToolCombo"].Visible = false;
            m_control.Items["SearchToolLabel"].Visible = false;
        }
    }
}
