/*
 * Tuple for two tables. Accept calls VisitTableTuple, and every other member comes from
 * domElementTupleBase.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;


namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public class domTableTuple : domElementTupleBase<domTable>
  {
    public domTableTuple(domTable a_first, domTable a_second)
      : base(a_first, a_second)
    {
    }

    public override void Accept(IComparisonTupleVisitor a_visitor)
    {
      a_visitor.VisitTableTuple(this);
    }
  }
}
