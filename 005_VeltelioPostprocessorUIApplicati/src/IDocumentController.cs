namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Adapts a part of the main window (toolbar, menu, status) to the active document.
    /// </summary>
    public interface IDocumentController
    {
        void Update(guiDocumentWindow a_document);

        void Clear();
    }
}
