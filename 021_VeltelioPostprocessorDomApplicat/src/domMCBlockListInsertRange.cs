/*
 * Inserts a clone of another block list into the list being modified at a given location, after a
 * cyclical-occurrence check on the two lists during parameter assignment.
 */
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  public class domMCBlockListInsertRange : domMCBlockListBase
  {
    protected IBlockAggregator m_itemsTarget;
    protected IBlockItemLocation m_targetLocation;

    public domMCBlockListInsertRange(string a_id) : base(a_id) {}

    protected override void Modify()
    {
      // A clone is inserted, not the list passed as value[1]; that original list is then given the
      // modified list's parent.
      m_itemsNew.InsertRange(
        m_targetLocation,
        m_itemsTarget.Clone() as IBlockAggregator);
      m_itemsTarget.Parent = m_itemsModifying.Parent;
    }

    public override System.Collections.IList Parameters
    {
      set
      {
        m_itemsModifying = value[0] as IBlockAggregator;
        m_itemsTarget = value[1] as IBlockAggregator;
        domBlockCyclicalOccurrenceChecker cyclicalChecker = new domBlockCyclicalOccurrenceChecker();
        cyclicalChecker.CheckCyclicalOccurrence(
          m_itemsModifying,
          m_itemsTarget);
        m_targetLocation = (IBlockItemLocation)value[2];
      }
    }
  }
}
