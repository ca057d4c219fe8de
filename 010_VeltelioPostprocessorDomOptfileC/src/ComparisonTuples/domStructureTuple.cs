/*
 * Pairs two structures for comparison. Accept sends the pair to VisitStructureTuple, and the
 * first/second handling comes from the base class.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public class domStructureTuple : domElementTupleBase<domStructure>
  {
    public domStructureTuple(domStructure a_first, domStructure a_second)
      : base(a_first, a_second)
    {
    }

    public override void Accept(IComparisonTupleVisitor a_visitor)
    {
      a_visitor.VisitStructureTuple(this);
    }
  }
}
