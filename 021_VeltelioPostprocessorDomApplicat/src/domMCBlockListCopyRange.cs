/*
 * Copies a range of block items out of one block list and inserts the copy into the list being
 * modified at a given location. The Parameters setter reads the source list, the modified list,
 * the range and the target location, and Modify uses them later.
 */
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  public class domMCBlockListCopyRange : domMCBlockListBase
  {
    private IBlockAggregator m_itemsCopied;
    private IBlockItemLocation m_targetLocation;
    private domBlockItemRange m_sourceRange;

    public domMCBlockListCopyRange(string a_id) : base(a_id)
    {}

    protected override void Modify()
    {
      m_itemsNew.InsertRange(
        m_targetLocation,
        m_itemsCopied.CopyRange(m_sourceRange));
    }

    public override System.Collections.IList Parameters
    {
      set
      {
        m_itemsCopied = value[0] as IBlockAggregator;
        m_itemsModifying = value[1] as IBlockAggregator;
        m_sourceRange = (domBlockItemRange)value[2];
        m_targetLocation = (IBlockItemLocation)value[3];
      }
    }
  }
}
