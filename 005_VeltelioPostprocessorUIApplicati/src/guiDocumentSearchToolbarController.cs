using Veltelio.Postprocessor.Controls.GeneralControls;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Shows the search toolbar on the page of a searchable document while the toolbar is switched
    /// on; hides it for any other document.
    /// </summary>
    public abstract class guiDocumentSearchToolbarController : guiDocumentControllerBase
    {
        protected uicSearchToolBar m_control;

        protected abstract bool DisplaySearchToolbar { get; }

        protected void DisplayControl(guiControlPageBase a_page)
        {
            if (DisplaySearchToolbar && a_page != null)
            {
                a_page.ShowTopStrip(m_control);
            }
            else
            {
                m_control.Visible = false;
            }
        }

        public override void Clear()
        {
            base.Clear();
            m_control.Visible = false;
        }
    }
}
