/*
 * Marks the end of a conditional inside a block list, dispatching visitors to their end-if
 * handler.
 */
namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domBlockConditionMarkerEndIf : domBlockConditionMarkerBase, IBlockConditionMarkerEndIfRO
    {
        public override void Accept(IOptfileVisitorOfBlockList a_visitor)
        {
            a_visitor.VisitBlockConditionMarkerEndIf(this);
        }

        public override string ToString()
        {
            return "end if";
        }
    }
}
