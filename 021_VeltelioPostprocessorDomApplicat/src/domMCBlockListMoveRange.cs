/*
 * Moves a range of block items from one block list to a location in the same list or another, as
 * an undoable command. The first Execute builds clones: old copies kept for Unexecute, and new
 * copies holding the moved items. Every Execute then tidies the new copies and swaps them in with
 * ReplaceItself, and Unexecute swaps the old copies back. Setting Parameters clears all cached
 * copies so the next Execute recomputes them.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
  public class domMCBlockListMoveRange : domMCBase
  {
    protected IBlockAggregator m_sourceItems;
    protected IBlockAggregator m_targetItems;
    protected IBlockAggregator m_oldSource;
    protected IBlockAggregator m_oldTarget;
    protected IBlockAggregator m_newSource;
    protected IBlockAggregator m_newTarget;
    protected domBlockItemRange m_sourceRange;
    protected IBlockItemLocation m_targetLocation;

    public domMCBlockListMoveRange(string a_id) : base(a_id) {}

    public override void Execute()
    {
      // A null m_oldTarget means the copies are not built yet; on a redo after Unexecute the
      // cached new copies are reused as they are.
      if (m_oldTarget == null)
      {
        // cache-up old variables (for possibility to undo action)
        m_oldTarget = m_targetItems.Clone() as IBlockAggregator;
        // This is a reference comparison; when both parameters are the same list, m_oldSource and
        // m_newSource stay null and all work happens on m_newTarget.
        if (m_targetItems != m_sourceItems)
        {
          m_oldSource = m_sourceItems.Clone() as IBlockAggregator;
        }

        // create new items
        m_newTarget = m_targetItems.Clone() as IBlockAggregator;
        if (m_oldSource != null)
        {
          m_newSource = m_sourceItems.Clone() as IBlockAggregator;
        }

        // Selected element
        domBlockItemRange idr = m_sourceRange;
        int nStartPos = idr.Start.Index;
        int nTargetPos = m_targetLocation.Index;

        // The moved items are copied from the unedited source list, so the range indices still
        // match the items being moved.
        IBlockAggregator idrSource = m_sourceItems.CopyRange(idr);
        if (m_oldSource != null)
        {
          m_newSource.RemoveRange(idr);
          m_newTarget.InsertRange(m_targetLocation, idrSource);
        }
        else // m_oldSource == null
        {
          // The order keeps indices valid. With range 5..7 and target 2, removing first leaves
          // position 2 unchanged. With range 2..4 and target 7, inserting at 7 first leaves 2..4
          // in place, whereas removing first would shift position 7 back by three.
          if (nTargetPos < nStartPos) // target location begins earlier
          {
            m_newTarget.RemoveRange(idr);
            m_newTarget.InsertRange(m_targetLocation, idrSource);
          }
          else // target location starts later (or not later)
          {
            m_newTarget.InsertRange(m_targetLocation, idrSource);
            m_newTarget.RemoveRange(idr);
          }
        }
      }

      // Empty-block and dead-link cleanup runs on every Execute, including a redo; by default
      // PostExecute only acts on domBlockList instances.
      if (m_newSource != null)
      {
        PostExecute(m_newSource);
      }
      PostExecute(m_newTarget);

      // remove hardlinked (dead) items
      if (m_newSource != null)
      {
        m_newSource.RemoveDeadLinks();
      }
      m_newTarget.RemoveDeadLinks();
      // save updates
      if (m_newSource != null)
      {
        m_sourceItems.ReplaceItself(m_newSource, true);
      }
      m_targetItems.ReplaceItself(m_newTarget, true);
    }

    public virtual void PostExecute(IBlockAggregator a_list)
    {
      domBlockList list = a_list as domBlockList;
      if (list != null)
      {
        list.RemoveEmptyBlocks(list);
      }
    }

    public override void Unexecute()
    {
      if (m_oldSource != null)
      {
        m_sourceItems.ReplaceItself(m_oldSource, true);
      }
      m_targetItems.ReplaceItself(m_oldTarget, true);
    }

    public override System.Collections.IList Parameters
    {
      set
      {
        m_sourceItems = value[0] as IBlockAggregator;
        m_targetItems = value[1] as IBlockAggregator;
        m_sourceRange = (domBlockItemRange)value[2];
        m_targetLocation = value[3] as IBlockItemLocation;

        m_oldTarget = null;
        m_oldSource = null;
        m_newSource = null;
        m_newTarget = null;
      }
    }
  }
}
