namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Visitor of the document views (guiDocumentWindow.Accept). Each view that joins the build
    /// adds its Visit here and in guiDocumentControllerBase.
    /// </summary>
    public interface IDocumentVisitor
    {
    }
}
