/*
 * Wraps a range of block items in a comment by inserting a comment-end block just after the range
 * and a comment-start block at its start, each built as a one-item block list.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  public class domMCBlockListInsertComment : domMCBlockListBase
  {
    protected domBlockItemRange m_targetRange;

    public domMCBlockListInsertComment(string a_id) : base(a_id)
    {}

    protected override void Modify()
    {
      // The end marker goes in first, one position past the range end, so the insertion happens
      // after everything Start refers to; inserting the start marker first would shift the range
      // end by one.
      m_itemsNew.InsertRange(
        m_targetRange.End.MoveBy(0, 1),
        ((domBlockItemBase)domFactory<domBlockListFactory>.Instance.CreateBlockItemCommentEnd()).CreateParentList<domBlock>().CreateBlockList());
      m_itemsNew.InsertRange(
        m_targetRange.Start,
        ((domBlockItemBase)domFactory<domBlockListFactory>.Instance.CreateBlockItemCommentStart()).CreateParentList<domBlock>().CreateBlockList());
    }

    public override System.Collections.IList Parameters
    {
      set
      {
        m_itemsModifying = value[0] as IBlockAggregator;
        m_targetRange = (domBlockItemRange)value[1];
      }
    }
  }
}
