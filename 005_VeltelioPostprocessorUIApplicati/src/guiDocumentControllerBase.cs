/*
 * Base of controllers that follow the active document by double dispatch. Update calls Clear, then
 * the document's Accept calls back the Visit overload for its own view type. A subclass overrides
 * only the Visit methods for the views it handles; every other type falls to an empty method.
 * Because Clear runs first, what the previous document set is dropped even when the new document
 * is null or has no matching override.
 */
namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Document controller that visits the active document: Update clears what the previous
    /// document set, then lets the new one accept the controller.
    /// </summary>
    public class guiDocumentControllerBase : IDocumentController, IDocumentVisitor
    {
        public void Update(guiDocumentWindow a_document)
        {
            Clear();
            if (a_document != null)
            {
                a_document.Accept(this);
            }
        }

        public virtual void Clear()
        {
        }

        /// <summary>
        /// guiDocumentWindow's own Accept calls no Visit, so a plain window only gets the Clear.
        /// </summary>
        public virtual void Visit(guiCommandView a_obj)
        {
        }

        public virtual void Visit(guiStructureView a_obj)
        {
        }

        public virtual void Visit(guiTableView a_obj)
        {
        }

        public virtual void Visit(guiFormatView a_obj)
        {
        }

        public virtual void Visit(guiScriptView a_obj)
        {
        }

        public virtual void Visit(guiTextView a_obj)
        {
        }

        public virtual void Visit(guiHelpDocumentView a_obj)
        {
        }

        public virtual void Visit(guiHelpDocumentWebBrowserView a_obj)
        {
        }

        public virtual void Visit(guiPTCommandView a_obj)
        {
        }

        public virtual void Visit(guiPTOptfileView a_obj)
        {
        }

        public virtual void Visit(guiOutputView a_obj)
        {
        }

        public virtual void Visit(guiDebugOutputView a_obj)
        {
        }

        public virtual void Visit(guiDebugGraphicalView a_obj)
        {
        }

        public virtual void Visit(guiComparisonOutputView a_obj)
        {
        }

        public virtual void Visit(guiComparisonDebugOutputView a_obj)
        {
        }
    }
}
