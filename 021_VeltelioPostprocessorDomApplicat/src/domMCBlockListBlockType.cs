/*
 * Records a block-type change for one block of a block list and applies it by index when Modify
 * runs.
 */
namespace Veltelio.Postprocessor.Dom.Application
{
    using Veltelio.Postprocessor.Dom.Optfile;
    using System.Collections;

    public class domMCBlockListBlockType : domMCBlockListBase
    {
        private int m_blockIndex;
        private eBlockType m_value;

        public domMCBlockListBlockType(string a_id) : base(a_id)
        {
        }

        protected override void Modify()
        {
            (((object) this.m_itemsNew) as domBlockList)[this.m_blockIndex].BlockType = this.m_value;
        }

        public override IList Parameters
        {
            set
            {
                // Parameters are the block, the new eBlockType and an IBlockAggregator; only the
                // block's Position is kept, so Modify addresses the block at that position in
                // m_itemsNew.
                this.m_blockIndex = (value[0] as domBlock).Position;
                this.m_value = (eBlockType) value[1];
                this.m_itemsModifying = value[2] as IBlockAggregator;
            }
        }
    }
}
