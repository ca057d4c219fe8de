/*
 * Pairs two block item lists, lines up their items with a sequence comparer and wraps each aligned
 * pair in a domBlockItemTuple. Recompare rebuilds the item list and the difference flag. It runs
 * from the constructor, so Items is filled as soon as the object exists. Accept reports the list
 * through a Start/End pair with the items visited in between, and domBlockTuple reuses all of this
 * for blocks.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public class domBlockItemListTuple : domElementTupleBase<domBlockItemList>, IBlockAggregatorTuple
  {
    private List<domBlockItemTuple> m_items;

    public domBlockItemListTuple(domBlockItemList a_first, domBlockItemList a_second)
      : base(a_first, a_second)
    {
      Recompare();
    }

    public override bool Recompare()
    {
      // Reset before rebuilding so that a repeated Recompare does not keep the result of an
      // earlier run.
      m_areDifferent = false;
      m_items = new List<domBlockItemTuple>();
      // Any aligned item pair that the comparer finds unequal marks the whole list as different.
      // The loop still continues so that every pair gets a tuple.
      foreach (var comparisonTuple in domSequenceComparor<IBlockItem>.Create().CreateComparerSequence((IList<IBlockItem>)First, (IList<IBlockItem>)Second))
      {
        m_items.Add(new domBlockItemTuple(comparisonTuple.First, comparisonTuple.Second));
        if (!domOptfileComparer.Create().Compare(comparisonTuple.First, comparisonTuple.Second))
        {
          m_areDifferent = true;
        }
      }
      // The lists themselves are compared only when all item pairs matched. One differing item
      // already decides the result.
      if (!m_areDifferent)
      {
        m_areDifferent = !domOptfileComparer.Create().Compare(First, Second);
      }
      return m_areDifferent;
    }

    public List<domBlockItemTuple> Items
    {
      get { return m_items; }
    }
 
    /// <summary>
    /// A single item list counts as one aggregated tuple. GetBlockItemListTuple returns this
    /// whatever the argument.
    /// </summary>
    public int BlockItemListTuplesCount
    {
      get { return 1; }
    }

  
    public domBlockItemListTuple GetBlockItemListTuple(object a_obj)
    {
      return this;
    }

    public override void Accept(IComparisonTupleVisitor a_visitor)
    {
      // If Start returns false, neither the items nor VisitBlockItemListTupleEnd are visited.
      if (a_visitor.VisitBlockItemListTupleStart(this))
      {
        m_items.ForEach(a_visitor.VisitBlockItemTuple);
        a_visitor.VisitBlockItemListTupleEnd(this);
      }
    }
  }

  /// <summary>
  /// Block variant of the item list tuple. The domBlock pair goes straight to the base constructor,
  /// so items are aligned and compared exactly as for any item list.
  /// </summary>
  public class domBlockTuple : domBlockItemListTuple
  {
    public domBlockTuple(domBlock a_first, domBlock a_second)
      : base(a_first, a_second)
    {
    }

    public override void Accept(IComparisonTupleVisitor a_visitor)
    {
      if (a_visitor.VisitBlockItemListTupleStart(this))
      {
        Items.ForEach(a_visitor.VisitBlockItemTuple);
        a_visitor.VisitBlockItemListTupleEnd(this);
      }
    }
  }
}
