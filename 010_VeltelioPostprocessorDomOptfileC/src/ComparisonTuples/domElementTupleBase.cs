/*
 * Adds visitor acceptance to the generic first/second pair. Each concrete tuple implements Accept
 * by calling its own Visit method, and T is limited to reference types.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public abstract class domElementTupleBase<T> : domComparisonTuple<T>, IAcceptor<IComparisonTupleVisitor> where T:class
  {
    public abstract void Accept(IComparisonTupleVisitor a_visitor);
    public domElementTupleBase(T a_first, T a_second) : base(a_first, a_second)
    {
    }
  }
}
