/*
 * Holds a first and second help image for comparison. Accept hands the pair to
 * VisitHelpImageTuple, and all other behaviour comes from the base tuple.
 */
using Veltelio.Postprocessor.Dom.OptfileComparer;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public class domHelpImageTuple : domElementTupleBase<domHelpImage>
  {
    public domHelpImageTuple(domHelpImage a_first, domHelpImage a_second)
      : base(a_first, a_second)
    {

    }

    public override void Accept(IComparisonTupleVisitor a_visitor)
    {
      a_visitor.VisitHelpImageTuple(this);
    }
  } 
}
