/*
 * Stands for an empty block: it reports IsNull, has an empty description, sends itself to the
 * block-list visitor and clones by asking the shared block-list factory for a new null block.
 */
using Veltelio.Postprocessor.Dom.Fundamental;


namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domBlockNull : domBlock
    {
        public domBlockNull()
        { 
        }

        public override void Accept(IOptfileVisitorOfBlockList a_visitor)
        {
            a_visitor.Visit(this);
        }

        [Comparable]
        public override string Description { get { return string.Empty; } }

        public override bool IsNull { get { return true; } }

        public override object Clone()
        {
            return domFactory<domBlockListFactory>.Instance.CreateBlockNull();
        }
    }
}
