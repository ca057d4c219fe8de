/*
 * Pairs two commands for comparison. It adds only Accept to the base tuple, sending the pair to
 * VisitCommandTuple.
 */
using Veltelio.Postprocessor.Dom.OptfileComparer;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public class domCommandTuple : domElementTupleBase<domCommandBase>
  {
    public domCommandTuple(domCommandBase a_first, domCommandBase a_second)
      : base(a_first, a_second)
    {
    }

    public override void Accept(IComparisonTupleVisitor a_visitor)
    {
      a_visitor.VisitCommandTuple(this);
    }
  } 
}
