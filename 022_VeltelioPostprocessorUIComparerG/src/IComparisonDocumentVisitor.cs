/*
 * Declares one Visit overload per comparison view type, letting each view call back to the handler
 * matching its own concrete type.
 */
namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public interface IComparisonDocumentVisitor
    {
        void Visit(guiComparisonOptFileView a_obj);
        void Visit(guiComparisonCommandView a_obj);
        void Visit(guiComparisonStructureView a_obj);
        void Visit(guiComparisonTableView a_obj);
        void Visit(guiComparisonScriptView a_obj);
        void Visit(guiComparisonTextView a_obj);
        void Visit(guiComparisonHelpDocumentView a_obj);
    }
}
