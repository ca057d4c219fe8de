/*
 * Visitor over the debug data model, split into container and leaf nodes. The data model,
 * commands, blocks, nested commands and structures get VisitStart and VisitEnd pairs that bracket
 * their contents; static text, text, parameters, tables, nested text, comments and scripts each
 * get one Visit call.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    public interface IDebugModelVisitor
    {
        bool VisitStart(dbgDataModelDebug a_obj);
        void VisitEnd(dbgDataModelDebug a_obj);

        bool VisitStart(dbgCommand a_obj);
        void VisitEnd(dbgCommand a_obj);

        bool VisitStart(dbgBlock a_obj);
        void VisitEnd(dbgBlock a_obj);

        bool VisitStart(dbgNestedCommand a_obj);
        void VisitEnd(dbgNestedCommand a_obj);

        bool VisitStart(dbgStructure a_obj);
        void VisitEnd(dbgStructure a_obj);

        void Visit(dbgStaticText a_obj);
        void Visit(dbgText a_obj);
        void Visit(dbgParameter a_obj);
        void Visit(dbgTable a_obj);
        void Visit(dbgNestedText a_obj);
        void Visit(dbgComment a_obj);
        void Visit(dbgScript a_obj);
    }
}
