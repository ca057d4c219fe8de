/*
 * Marks where a comment starts inside a block's item list: visitors are sent to their
 * comment-start handler, and the item reports itself in the block-item context.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Fundamental;

    public class domBlockItemCommentStart : domBlockItemBase, IBlockItemCommentStartRO, IBlockItemRO, IChildRO
    {
        public override void Accept(IOptfileVisitorOfBlockList a_visitor)
        {
            a_visitor.VisitBlockItemCommentStart(this);
        }

        /// <summary>
        /// The base class's generic clone does the copying, so the copy keeps this exact type.
        /// </summary>
        public override object Clone()
        {
            return base.Clone<domBlockItemCommentStart>();
        }

        public override eContext Context
        {
            get
            {
                return eContext.BlockItem;
            }
        }
    }
}
