/*
 * Pairs two block lists and holds one item list tuple per paired block in BlockTuples. The list
 * starts empty and is filled by whoever holds the list reference. AreDifferent is recomputed from
 * the children on every call, so an empty list reports no difference. Accept visits the children
 * only when VisitBlockListStart returns true.
 */
using System.Collections.Generic;
using System.Linq;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.ComparisonTuples
{
  public class domBlockListTuple : domElementTupleBase<domBlockList>, IBlockAggregatorTuple
  {
    private List<domBlockItemListTuple> m_blockTuples = new List<domBlockItemListTuple>();

    public domBlockListTuple(domBlockList a_first, domBlockList a_second)
      : base(a_first, a_second)
    {
    }

    public List<domBlockItemListTuple> BlockTuples
    {
      get { return m_blockTuples; }
    }

    public override bool AreDifferent()
    {
      return BlockTuples.Any(o=>o.AreDifferent());
    }


    public int BlockItemListTuplesCount
    {
      get { return BlockTuples.Count; }
    }

    public domBlockItemListTuple GetBlockItemListTuple(object a_obj)
    {
      // Matches by reference on either side and returns null when no child holds a_obj.
      return BlockTuples.FirstOrDefault(o=>(object)o.First==a_obj || (object)o.Second==a_obj);
    }

    public override void Accept(IComparisonTupleVisitor a_visitor)
    {
      if (a_visitor.VisitBlockListStart(this))
      {
        foreach (var tuple in BlockTuples)
        {
          tuple.Accept(a_visitor);
        }

        a_visitor.VisitBlockListEnd(this);
      }
    }
  }
}
