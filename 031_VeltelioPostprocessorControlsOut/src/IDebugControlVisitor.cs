/*
 * Visitor over debug controls: cells get a single Visit call, while rows, block lists and command
 * controls get paired VisitStart and VisitEnd calls.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    public interface IDebugControlVisitor
    {
        void Visit(uicCellBase a_obj);

        bool VisitStart(uicBlockRow a_obj);
        void VisitEnd(uicBlockRow a_obj);

        bool VisitStart(uicBlockList a_obj);
        void VisitEnd(uicBlockList a_obj);

        bool VisitStart(uicCommandControl a_obj);
        void VisitEnd(uicCommandControl a_obj);
    }
}
