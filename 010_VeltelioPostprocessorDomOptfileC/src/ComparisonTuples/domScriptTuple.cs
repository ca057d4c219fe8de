/*
 * Pairs two scripts. Its only added behaviour is the Accept dispatch to VisitScriptTuple.
 */
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public class domScriptTuple : domElementTupleBase<domScript>
  {
    public domScriptTuple(domScript a_first, domScript a_second)
      : base(a_first, a_second)
    {

    }
    public override void Accept(IComparisonTupleVisitor a_visitor)
    {
      a_visitor.VisitScriptTuple(this);
    }
  }
}
