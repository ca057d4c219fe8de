using Veltelio.Postprocessor.Controls.GeneralControls;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Shows the search toolbar (Find, Find next) on the page of the active text document while it
    /// is switched on; other documents hide it.
    /// </summary>
    public class guiSearchToolbarController : guiDocumentSearchToolbarController
    {
        public static guiSearchToolbarController Create(uicSearchToolBar a_control)
        {
            return new guiSearchToolbarController { m_control = a_control };
        }

        /// <summary>
        /// Switched on by Find and off when the toolbar is closed.
        /// </summary>
        public bool Shown { get; set; }

        /// <summary>
        /// Whether the active document is one the toolbar searches (Find and Find next are enabled).
        /// </summary>
        public bool CanSearch { get; private set; }

        protected override bool DisplaySearchToolbar
        {
            get { return Shown; }
        }

        public override void Visit(guiScriptView a_obj)
        {
            VisitTextView(a_obj);
        }

        public override void Visit(guiTextView a_obj)
        {
            VisitTextView(a_obj);
        }

        public override void Visit(guiHelpDocumentView a_obj)
        {
            VisitTextView(a_obj);
        }

        public override void Visit(guiPTCommandView a_obj)
        {
            VisitTextView(a_obj);
        }

        public override void Visit(guiPTOptfileView a_obj)
        {
            VisitTextView(a_obj);
        }

        public override void Clear()
        {
            base.Clear();
            CanSearch = false;
        }

        private void VisitTextView(guiDocumentWindow a_obj)
        {
            CanSearch = true;
            // Selected text seeds the search box; otherwise the previous search text comes back.
            if (!string.IsNullOrEmpty(a_obj.SelectedText))
            {
                m_control.Text = a_obj.SelectedText;
            }
            else
            {
                m_control.ResetTextToPreviousValue();
            }

            DisplayControl(a_obj.DockPage);
            if (!m_control.Visible)
            {
                return;
            }

            // A text is searched as a whole: the look-in choice of the block lists is hidden.
            m_control.Items["SearchToolSeparator3"].Visible = false;
            m_control.Items["SearchToolCombo"].Visible = false;
            m_control.Items["SearchToolLabel"].Visible = false;
        }
    }
}
