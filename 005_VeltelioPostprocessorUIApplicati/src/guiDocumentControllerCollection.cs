using System.Collections.Generic;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// The document controllers of a main window, updated together for the active document.
    /// </summary>
    public class guiDocumentControllerCollection
    {
        private List<IDocumentController> m_controllers = new List<IDocumentController>();
        private guiDocumentWindow m_document;

        public List<IDocumentController> Controllers
        {
            get { return m_controllers; }
        }

        /// <summary>
        /// Updates the controllers again for the document they were last updated for.
        /// </summary>
        public void Update()
        {
            Update(m_document);
        }

        public void Update(guiDocumentWindow a_document)
        {
            m_document = a_document;
            foreach (IDocumentController controller in m_controllers)
            {
                controller.Update(a_document);
            }
        }

        public void Clear()
        {
            m_document = null;
            foreach (IDocumentController controller in m_controllers)
            {
                controller.Clear();
            }
        }
    }
}
