/*
 * Top-level pair of two optfiles. Visiting it calls only VisitOptfileTuple and does not reach any
 * nested tuple.
 */
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public class domOptfileTuple : domElementTupleBase<domOptfile>
  {
    public domOptfileTuple(domOptfile a_first, domOptfile a_second)
      : base(a_first, a_second)
    {
      
    }
    public override void Accept(IComparisonTupleVisitor a_visitor)
    {
      a_visitor.VisitOptfileTuple(this);
    }
  }
}
