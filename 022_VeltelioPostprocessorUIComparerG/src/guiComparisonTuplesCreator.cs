/*
 * Delegate building a comparison tuple acceptor from two values of one type.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

using Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public delegate IAcceptor<IComparisonTupleVisitor> ComparisonTuplesCreator<T>(T a_first, T a_second);
}
