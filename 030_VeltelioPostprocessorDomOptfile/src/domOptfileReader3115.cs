/*
 * Builds blocks from a pmp:block element. When an item does not fit the current block, the items
 * are split over several consecutive blocks, and the earlier blocks go straight into the caller's
 * list.
 */
using System.Xml;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.15
    /// </summary>
    public class domOptfileReader3115 : domOptfileReader3114
    {
        #region Construction

        public domOptfileReader3115(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // nothing.
        }

        #endregion

        #region Загрузка данных

        #region Блоки

        public override domBlock LoadBlockMain(XmlElement a_node, domBlockList a_blockList)
        {
            domBlock result = domFactory<domBlockListFactory>.Instance.CreateBlock();

            // Disabled is set only when the attribute is present; otherwise the factory default
            // stays.
            if (a_node.HasAttribute("disabled"))
            {
                result.Disabled = ParseBool(a_node.GetAttribute("disabled"));
            }

            foreach (XmlElement child in a_node.ChildNodes)
            {
                IBlockItem resultItem = LoadBlockItem(child);

                if (resultItem == null)
                {
                    // A child that is not a block item is tried as a referring block. A resolved
                    // one is returned at once, which drops the block being built and any remaining
                    // children. Blocks already added to a_blockList stay there.
                    domBlock blockReferring = LoadBlockReferring(child);
                    if (blockReferring == null || blockReferring.IsNull)
                    {
                        continue;
                    }
                    else
                    {
                        return blockReferring;
                    }
                }

                // A null referring block is skipped above; resultItem is not null
                // at this point.
                if (!result.IsItemSuitable(resultItem))
                {
                    // When an item does not suit the current block, that block is added to
                    // a_blockList and a new block with the same Disabled flag takes the item.
                    // Example: for items A, B, C where C does not suit, [A, B] goes into the list
                    // and [C] is returned.
                    a_blockList.Add(result);
                    domBlock previous = result;
                    result = domFactory<domBlockListFactory>.Instance.CreateBlock();
                    result.Disabled = previous.Disabled;
                }
                result.Add(resultItem);
            } // for each child nodes

            // blockType is applied only to the returned last block, not to the blocks already
            // added to the list.
            if (a_node.HasAttribute("blockType"))
            {
                result.BlockType = uEnum<eBlockType>.Parse(a_node.GetAttribute("blockType"), true);
            }

            return result;
        }

        #endregion

        #endregion
    }
}
