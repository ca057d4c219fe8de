/*
 * A referring block whose target is a domText, reporting itself as nested text and exposing that
 * target to read-only callers.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domBlockNestedText : domBlockReferringBase<domText>, IBlockNestedTextRO 
    {
        public override void Accept(IOptfileVisitorOfBlockList a_visitor)
        {
            a_visitor.VisitBlockNestedText(this);
        }

        public override bool IsNestedText { get { return true; } }

        /// <summary>
        /// The reference is cast to ITextRO, so a target that does not implement it reads as null
        /// here.
        /// </summary>
        ITextRO IBlockNestedTextRO.Reference { get { return m_oReference as ITextRO; } }
    }
}
