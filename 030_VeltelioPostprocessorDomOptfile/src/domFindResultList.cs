/*
 * Holds the hits of an element search and replays a visitor over them. Each Accept overload walks
 * the list in order and forwards the visitor to each entry through the first acceptor interface
 * that entry implements. domFindTextInfo entries are unwrapped to their Element first, and entries
 * that match no branch are skipped.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domFindResultList : List<object>
    {
        public bool IsEmpty { get { return Count == 0; } }

        /// <summary>
        /// Branch order matters: an entry that accepts the full IOptfileVisitor gets it before the
        /// narrower block-list and block-item interfaces are tried. With a null visitor the last
        /// two branches are skipped, while the first two still forward it.
        /// </summary>
        public void Accept(IOptfileVisitor a_visitor)
        {
            using (IEnumerator<object> enumerator = GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current is domFindTextInfo)
                    {
                        ((enumerator.Current as domFindTextInfo).Element as IAcceptor<IOptfileVisitor>).Accept(a_visitor);
                    }
                    else if (enumerator.Current is IAcceptor<IOptfileVisitor>)
                    {
                        (enumerator.Current as IAcceptor<IOptfileVisitor>).Accept(a_visitor);
                    }
                    else if (enumerator.Current is IAcceptor<IOptfileVisitorOfBlockList> && a_visitor != null)
                    {
                        (enumerator.Current as IAcceptor<IOptfileVisitorOfBlockList>).Accept(a_visitor);
                    }
                    else if (enumerator.Current is IAcceptor<IOptfileVisitorOfBlockItem> && a_visitor != null)
                    {
                        (enumerator.Current as IAcceptor<IOptfileVisitorOfBlockItem>).Accept(a_visitor);
                    }
                }
            }
        }
        /// <summary>
        /// Same walk for a block-list visitor, which can also be handed to block-item acceptors;
        /// block-list acceptors are tried first.
        /// </summary>
        public void Accept(IOptfileVisitorOfBlockList a_visitor)
        {
            using (IEnumerator<object> enumerator = GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current is IAcceptor<IOptfileVisitorOfBlockList>)
                    {
                        (enumerator.Current as IAcceptor<IOptfileVisitorOfBlockList>).Accept(a_visitor);
                    }
                    else if (enumerator.Current is IAcceptor<IOptfileVisitorOfBlockItem> && a_visitor != null)
                    {
                        (enumerator.Current as IAcceptor<IOptfileVisitorOfBlockItem>).Accept(a_visitor);
                    }
                }
            }
        }
        /// <summary>
        /// Only block-item acceptors are visited; every other entry is ignored.
        /// </summary>
        public void Accept(IOptfileVisitorOfBlockItem a_visitor)
        {
            using (IEnumerator<object> enumerator = GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current is IAcceptor<IOptfileVisitorOfBlockItem>)
                    {
                        (enumerator.Current as IAcceptor<IOptfileVisitorOfBlockItem>).Accept(a_visitor);
                    }
                }
            }
        }
    }
}
