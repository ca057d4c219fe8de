using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  /// <summary>
  /// Shared by block lists and single block item lists, so both can be asked for the item list
  /// tuple that holds an object.
  /// </summary>
  public interface IBlockAggregatorTuple : IComparisonTuple, IAcceptor<IComparisonTupleVisitor>
  {
    /// <summary>
    /// Counter for tuples included this tuple 
    /// </summary>
    int BlockItemListTuplesCount { get; }
    /// <summary>
    /// Gets specific block item list tuple for object. For domBlockItemListTuple always 
    /// can return this but computation cost too high. 
    /// </summary>
    domBlockItemListTuple GetBlockItemListTuple(object a_obj);
  }
}
