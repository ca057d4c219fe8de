/*
 * Removes a range of block items from the list being modified; Parameters expects the list at
 * index 0 and the range at index 1.
 */
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  public class domMCBlockListRemoveRange : domMCBlockListBase
  {
    protected domBlockItemRange m_targetRange;

    public domMCBlockListRemoveRange(string a_id) : base(a_id) {}

    public override System.Collections.IList Parameters
    {
      set
      {
        m_itemsModifying = value[0] as IBlockAggregator;
        m_targetRange = (domBlockItemRange)value[1];
      }
    }

    protected override void Modify()
    {
      m_itemsNew.RemoveRange(m_targetRange);
    }
  }
}
