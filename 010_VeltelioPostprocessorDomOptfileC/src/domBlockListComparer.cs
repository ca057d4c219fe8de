/*
 * Aligns two sequences of blocks and decides when two blocks count as the same block. Both blocks
 * must have the same runtime type. If both are IBlockItem, their references must also match by
 * name. Finally, their item lists are aligned, and the share of one-sided entries must stay below
 * DIFFIRENCE_COEFFICIENT.
 */
using System;
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.OptfileComparer
{
    public class domBlockListComparer : domSequenceComparor<domBlock>
    {
        /// <summary>
        /// Example: if 10 pairs are aligned and 4 of them are one-sided, the ratio is 0.4, which is
        /// not below the threshold, so the blocks do not match. With 3 one-sided pairs the ratio is
        /// 0.3 and they do match.
        /// </summary>
        private const float DIFFIRENCE_COEFFICIENT = 0.4f;
        protected domBlockListComparer()
        {
        }
        public static domBlockListComparer Create()
        {
            return new domBlockListComparer();
        }
        /// <summary>
        /// Fills the progress and continue-work fields of the base sequence comparer.
        /// </summary>
        public static domBlockListComparer Create(Action<float> a_progressCallBack, ContinueWorkCallBack a_contimueWorkCallBack)
        {
            return new domBlockListComparer()
            {
                m_progressCallBack = a_progressCallBack,
                m_continueWorkCallBack = a_contimueWorkCallBack
            };
        }
        protected override bool CompareIdentifier(domBlock a_first, domBlock a_second)
        {
            if (a_first.GetType() != a_second.GetType())
            {
                return false;
            }
            var a = a_first as IBlockItem;
            var b = a_second as IBlockItem;
            if (a != null && b != null)
            {
                if (!domComparerByName.Create().Compare(a.Reference, b.Reference))
                {
                    return false;
                }
            }
            domBlockWrapper firstWrapper = domWrapperFactory.Instance.CreateWrapper(a_first) as domBlockWrapper;
            domBlockWrapper secondWrapper = domWrapperFactory.Instance.CreateWrapper(a_second) as domBlockWrapper;
            IList<domWrapperBase> firstItems = firstWrapper.Items;
            IList<domWrapperBase> secondItems = secondWrapper.Items;
            // A block with no items matches any block of the same type and reference. This return
            // also comes before any division by totalItem.
            if (firstItems.Count == 0 || secondItems.Count == 0)
            {
                return true;
            }
            float totalItem = 0;
            float diffItem = 0;
            foreach (var item in domSequenceComparor<domWrapperBase>.Create().CreateComparerSequence(firstItems, secondItems))
            {
                // XOR counts only the pairs where exactly one side is present. Pairs with both
                // sides present count toward the total only.
                if (item.First == null ^ item.Second == null)
                {
                    diffItem++;
                }
                totalItem++;
            }
            return diffItem / totalItem < DIFFIRENCE_COEFFICIENT;
        }
    }
}
