/*
 * Pairs two text elements. Visiting it calls VisitTextTuple with this tuple and nothing else.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public class domTextTuple : domElementTupleBase<domText>
  {
    public domTextTuple(domText a_first, domText a_second)
      : base(a_first, a_second)
    {

    }

    public override void Accept(IComparisonTupleVisitor a_visitor)
    {
      a_visitor.VisitTextTuple(this);
    }
  }
}
