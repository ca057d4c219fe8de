/*
 * Extends the do-nothing block-item visitor with empty virtual members for blocks, block lists,
 * item lists and column lists. Every VisitStart in this class returns false by default.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileVisitorOfBlockList : domOptfileVisitorOfBlockItem, IOptfileVisitorOfBlockList
    {
        #region Constructors

        /// <summary>
        /// Default constructor. Initializes a new instance of <see cref="domOptfileVisitorOfBlockList"/> class.
        /// </summary>
        public domOptfileVisitorOfBlockList()
        {
        }

        #endregion

        #region IOptfileVisitorOfBlockList Members

        public virtual void VisitEnd(domBlock a_optfile)
        {
        }

        public virtual void VisitEnd(domBlockList a_blockList)
        {
        }

        public virtual bool VisitStart(domBlockList a_blockList)
        {
            return false;
        }

        #endregion

        #region IOptfileVisitorOfBlockItem Members

        public virtual void VisitEnd(domBlockItemList a_list)
        {
        }

        /// <summary>
        /// The cast makes the compiler call the domBlockItemList overload rather than this one
        /// again. As a result, overriding VisitStart(domBlockItemList) also sets the answer for
        /// column lists.
        /// </summary>
        public virtual bool VisitStart(domColumnList a_list)
        {
            return VisitStart((domBlockItemList)a_list);
        }

        /// <summary>
        /// This member does not forward the way VisitStart does, so it stays empty even when
        /// VisitEnd(domBlockItemList) is overridden.
        /// </summary>
        public virtual void VisitEnd(domColumnList a_list)
        {
        }

        public virtual bool VisitStart(domBlockItemList a_list)
        {
            return false;
        }

        public virtual bool VisitStart(domBlock a_block)
        {
            return false;
        }

        public virtual void Visit(domBlockNull a_list)
        {
        }

        #endregion
    }
}
