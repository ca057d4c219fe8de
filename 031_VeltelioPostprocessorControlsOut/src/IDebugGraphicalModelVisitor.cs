/*
 * Visitor over the graphical debug model, split into containers and leaves. The model itself, move
 * lists and linear, rapid and circular moves get VisitStart and VisitEnd pairs around their
 * contents, while surfaces get a single Visit call.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    using Veltelio.Postprocessor.Dom.Fundamental;

    public interface IDebugGraphicalModelVisitor
    {
        bool VisitStart(domDebugGraphicalModel a_obj);
        void VisitEnd(domDebugGraphicalModel a_obj);

        bool VisitStart(domGraphMoveList a_obj);
        void VisitEnd(domGraphMoveList a_obj);

        bool VisitStart(domGraphMoveLinear a_obj);
        void VisitEnd(domGraphMoveLinear a_obj);

        bool VisitStart(domGraphMoveRapid a_obj);
        void VisitEnd(domGraphMoveRapid a_obj);

        bool VisitStart(domGraphMoveCircular a_obj);
        void VisitEnd(domGraphMoveCircular a_obj);

        void Visit(domSurface a_obj);
    }
}
