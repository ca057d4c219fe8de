/*
 * Inserts an array of block items at a target location in a block list as a modification command.
 * Its Parameters carry the aggregator, the location and the items, in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.Application
{
    public class domMCBlockListInsertBlock : domMCBlockListBase
    {
        protected IBlockItemLocation m_targetLocation;
        private IBlockItem[] m_items;

        public domMCBlockListInsertBlock(string a_id) : base(a_id) {}

        protected override void Modify()
        {
            // Only a domBlockList can insert blocks; any other kind of new item list stops the
            // command with an exception.
            if (!(m_itemsNew is domBlockList))
                throw new Exception("Parameter type is wrong!");
            (m_itemsNew as domBlockList).InsertNewBlock(m_targetLocation, m_items);
        }

        public override IList Parameters
        {
            set
            {
                m_itemsModifying = value[0] as IBlockAggregator;
                m_targetLocation = value[1] as IBlockItemLocation;
                m_items = value[2] as IBlockItem[];
            }
        }

        public override void PostExecute()
        {
        }

    }
}
