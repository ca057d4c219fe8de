/*
 * Marks the else branch of a conditional inside a block list, dispatching visitors to their else
 * handler.
 */
namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domBlockConditionMarkerElse : domBlockConditionMarkerBase, IBlockConditionMarkerElseRO
    {
        public override void Accept(IOptfileVisitorOfBlockList a_visitor)
        {
            a_visitor.VisitBlockConditionMarkerElse(this);
        }

        public override string ToString()
        {
            return "else";
        }
    }
}
