/*
 * Wraps one aligned pair of block items. It computes the difference flag once in the constructor
 * with domOptfileComparer, and Accept dispatches to VisitBlockItemTuple.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public class domBlockItemTuple : domElementTupleBase<IBlockItem>
  {
    public domBlockItemTuple(IBlockItem a_first, IBlockItem a_second)
      : base(a_first, a_second)
    {
      m_areDifferent = !domOptfileComparer.Create().Compare(a_first, a_second) ;
    }

    public override void Accept(IComparisonTupleVisitor a_visitor)
    {
      a_visitor.VisitBlockItemTuple(this);
    }
  }
}
