/*
 * Implements IOptfileVisitorOfBlockItem with virtual members that do nothing, so a visitor of
 * block items, parameter value holders, columns and links can derive from it and override only the
 * members it needs. Each Visit and VisitEnd body is empty, and each VisitStart returns false. The
 * class keeps no fields, so instances share no state.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileVisitorOfBlockItem : IOptfileVisitorOfBlockItem
    {
        #region Constructors

        /// <summary>
        /// Default constructor. Initializes a new instance of <see cref="domOptfileVisitorOfBlockItem"/> class.
        /// </summary>
        public domOptfileVisitorOfBlockItem()
        {
        }

        #endregion

        #region IOptfileVisitorOfBlockItem Members

        public virtual void Visit(domBlockItemNestedCommand a_item)
        {
        }

        public virtual void Visit(domBlockItemNull a_item)
        {
        }

        public virtual void VisitEnd(domBlockItemParameter a_item)
        {
        }

        /// <summary>
        /// Returns false unless a subclass overrides it. Overriding the matching VisitEnd does not
        /// change this answer.
        /// </summary>
        public virtual bool VisitStart(domBlockItemParameter a_item)
        {
            return false;
        }

        /// <summary>
        /// Each kind of value holder has its own overload. C# picks among them at compile time by
        /// the argument's static type.
        /// </summary>
        public virtual void Visit(domParameterValueHolderExplicit a_holder)
        {
        }

        public virtual void Visit(domParameterValueHolderExpression a_holder)
        {
        }

        public virtual void Visit(domParameterValueHolderFunction a_holder)
        {
        }

        public virtual void Visit(domParameterValueHolderNull a_holder)
        {
        }

        public virtual void Visit(domParameterValueHolderParameter a_holder)
        {
        }

        public virtual void Visit(domBlockItemStructure a_item)
        {
        }

        public virtual void Visit(domBlockItemTable a_item)
        {
        }

        public virtual void VisitEnd(domBlockItemText a_item)
        {
        }

        /// <summary>
        /// Like the other VisitStart members here, it returns false by default.
        /// </summary>
        public virtual bool VisitStart(domBlockItemText a_item)
        {
            return false;
        }

        public virtual void Visit(domColumn a_item)
        {
        }

        public virtual void Visit(domLink a_link)
        {
        }

        public virtual void VisitEnd(domLinkList a_links)
        {
        }

        /// <summary>
        /// Returns false by default for link lists. Visit(domLink) and VisitEnd(domLinkList) stay
        /// empty unless they are overridden on their own.
        /// </summary>
        public virtual bool VisitStart(domLinkList a_links)
        {
            return false;
        }

        public virtual void Visit(domBlockItemCommentStart a_commentStart)
        {
        }

        public virtual void Visit(domBlockItemCommentEnd a_commentEnd)
        {
        }

        #endregion
    }
}
