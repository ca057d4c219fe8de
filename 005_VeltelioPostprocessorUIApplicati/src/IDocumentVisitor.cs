namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Visitor of the document views (guiDocumentWindow.Accept). Each view that joins the build
    /// adds its Visit here and in guiDocumentControllerBase.
    /// </summary>
    public interface IDocumentVisitor
    {
        void Visit(guiCommandView a_obj);
        void Visit(guiStructureView a_obj);
        void Visit(guiTableView a_obj);
        void Visit(guiFormatView a_obj);
        void Visit(guiScriptView a_obj);

        void Visit(guiTextView a_obj);

        void Visit(guiHelpDocumentView a_obj);

        void Visit(guiHelpDocumentWebBrowserView a_obj);

        void Visit(guiPTCommandView a_obj);

        void Visit(guiPTOptfileView a_obj);

        void Visit(guiOutputView a_obj);

        void Visit(guiDebugOutputView a_obj);

        void Visit(guiDebugGraphicalView a_obj);

        void Visit(guiComparisonOutputView a_obj);

        void Visit(guiComparisonDebugOutputView a_obj);
    }
}
