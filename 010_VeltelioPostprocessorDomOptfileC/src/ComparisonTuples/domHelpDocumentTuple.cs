/*
 * Pairs two help documents and passes them to VisitHelpDocumentTuple. Any difference check comes
 * from the base tuple, since nothing is overridden here.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public class domHelpDocumentTuple : domElementTupleBase<domHelpDocument>
  {
    public domHelpDocumentTuple(domHelpDocument a_first, domHelpDocument a_second)
      : base(a_first, a_second)
    {      
    }

    public override void Accept(IComparisonTupleVisitor a_visitor)
    {
      a_visitor.VisitHelpDocumentTuple(this);
    }
  }
}
