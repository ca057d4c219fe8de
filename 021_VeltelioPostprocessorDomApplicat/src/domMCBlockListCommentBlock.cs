using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
    /// <summary>
    /// Abstract class to base functionality of adding of items to optfile blocks.
    /// </summary>
    public abstract class domMCBlockListBase : domMCBase
    {
        /// <summary>
        /// A block to add prefix command not yet modified.
        /// </summary>
        protected IBlockAggregator m_itemsNew;
        /// <summary>
        /// A block to add prefix command modified.
        /// </summary>
        protected IBlockAggregator m_itemsOld;
        /// <summary>
        /// A block to add prefix command.
        /// </summary>
        protected IBlockAggregator m_itemsModifying;

        /// <summary>
        /// Modifies <see cref="m_itemsNew"/>.
        /// </summary>
        protected abstract void Modify();

        /// <summary>Initializes a new instance of the <see cref="domMCBlockListBase"/> class</summary>
        /// <param name="a_id">An identifier of a new entity, that will be created from this prototype.</param>
        public domMCBlockListBase(string a_id)
            : base(a_id)
        {
            m_itemsOld = null;
            m_itemsNew = null;
        }

        /// <summary>
        /// Execute the functionality.
        /// </summary>
        public override void Execute()
        {
            // The original state is snapshotted only once, so redo after undo does not overwrite
            // it with the modified state.
            if(m_itemsOld == null)
            {
                m_itemsOld = m_itemsModifying.Clone() as Optfile.IBlockAggregator;
                m_itemsOld.Parent = m_itemsModifying.Parent;
                m_itemsOld.ReplaceItself(m_itemsModifying, false);
            }

            // Modify runs only on the first Execute; redo reinserts the same modified list so the
            // changes are not applied twice.
            if (m_itemsNew == null)
            {
                m_itemsNew = m_itemsModifying.Clone() as Optfile.IBlockAggregator;
                Modify();
                PostExecute();
                m_itemsNew.RemoveDeadLinks();
            }
            m_itemsModifying.ReplaceItself(m_itemsNew, true);
        }

        /// <summary>
        /// Executes auxiliary operations after executing the main operation.
        /// </summary>
        public virtual void PostExecute()
        {
            if (m_itemsNew is Optfile.domBlockList)
            {
                (m_itemsNew as Optfile.domBlockList).RemoveEmptyBlocks(m_itemsNew as Optfile.domBlockList);
            }
        }

        /// <summary>
        /// Unexcutes the functionality.
        /// </summary>
        public override void Unexecute()
        {
            // Requires a prior Execute, because m_itemsOld is set only there.
            m_itemsModifying.ReplaceItself(m_itemsOld, true);
        }
    }


    /// <summary>
    /// Implements functionality to insert a comment block to selected blocks.
    /// </summary>
    public class domMCBlockListCommentBlock : domMCBlockListBase
    {
        /// <summary>
        /// Blocks to inserting commend blocks.
        /// </summary>
        protected IEnumerable<domBlock> m_targetBlocks;

        /// <summary>
        /// Initializes a new instance of the <see cref="domMCBlockListCommentBlock"/> class.
        /// </summary>
        /// <param name="a_id">The identifier.</param>
        public domMCBlockListCommentBlock(string a_id)
            : base(a_id)
        {
        }

        /// <summary>
        /// Modifies block list.
        /// </summary>
        protected override void Modify()
        {
            foreach(var oneBlock in m_targetBlocks)
            {
                // The end marker is inserted first, after the last item of the block, so the
                // block's start position stays valid for inserting the start marker.
                var iLocation = m_itemsNew.CreateLocation(oneBlock.Position, oneBlock.Count);
                m_itemsNew.InsertRange(iLocation, (IBlockAggregator)domFactory<domBlockListFactory>.Instance.CreateBlockItemCommentEnd().CreateParentList<domBlock>().CreateBlockList());
                iLocation = iLocation.MoveToRowStart();
                // A leading block number stays outside the comment, so the start marker goes after
                // it.
                if (oneBlock[iLocation].IsBlockNumber)
                {
                    iLocation = iLocation.MoveBy(0, 1);
                }
                m_itemsNew.InsertRange(iLocation, (IBlockAggregator)domFactory<domBlockListFactory>.Instance.CreateBlockItemCommentStart().CreateParentList<domBlock>().CreateBlockList());
            }
        }
        
        /// <summary>
        /// Set parameters.
        /// </summary>
        public override System.Collections.IList Parameters
        {
            set 
            { 
                // Index 0 must hold the target blocks and index 1 the block list being modified.
                m_targetBlocks = value[0] as IEnumerable<domBlock>;
                m_itemsModifying = value[1] as IBlockAggregator;
            }
        }
    }
}
