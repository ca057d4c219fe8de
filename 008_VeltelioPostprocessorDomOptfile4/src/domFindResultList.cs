/*
 * Holds the objects a search found and replays a visitor over them, sending each item through
 * whichever acceptor interface it implements.
 */
using System.Collections.Generic;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
public class domFindResultList : List<object>
{
  public bool IsEmpty{get{return Count == 0;}}

  /// <summary>
  /// When an item only accepts the block-list or block-item interface, the visitor is cast down to
  /// that interface. domOptfileVisitor implements all three, but a visitor lacking one throws
  /// InvalidCastException on such an item. Items accepting none are skipped.
  /// </summary>
  public void Accept(IOptfileVisitor a_visitor)
  {
    IEnumerator<object> en = GetEnumerator();
    while (en.MoveNext())
    {
      if ((en.Current) is IAcceptor<IOptfileVisitor>)
      {
        (en.Current as IAcceptor<IOptfileVisitor>).Accept(a_visitor);
      }
      else if ((en.Current) is IAcceptor<IOptfileVisitorOfBlockList> && a_visitor != null)
      {
        (en.Current as IAcceptor<IOptfileVisitorOfBlockList>).Accept((IOptfileVisitorOfBlockList)a_visitor);
      }
      else if ((en.Current) is IAcceptor<IOptfileVisitorOfBlockItem> && a_visitor != null)
      {
        (en.Current as IAcceptor<IOptfileVisitorOfBlockItem>).Accept((IOptfileVisitorOfBlockItem)a_visitor);
      }
    }
  }

  public void Accept(IOptfileVisitorOfBlockList a_visitor)
  {
    IEnumerator<object> en = GetEnumerator();
    while (en.MoveNext())
    {
      if ((en.Current) is IAcceptor<IOptfileVisitorOfBlockList>)
      {
        (en.Current as IAcceptor<IOptfileVisitorOfBlockList>).Accept(a_visitor);
      }
      else if ((en.Current) is IAcceptor<IOptfileVisitorOfBlockItem> && a_visitor != null)
      {
        (en.Current as IAcceptor<IOptfileVisitorOfBlockItem>).Accept((IOptfileVisitorOfBlockItem)a_visitor);
      }
    }
  }

  /// <summary>
  /// Only block-item acceptors are visited; everything else in the list is passed over.
  /// </summary>
  public void Accept(IOptfileVisitorOfBlockItem a_visitor)
  {
    IEnumerator<object> en = GetEnumerator();
    while (en.MoveNext())
    {
      if ((en.Current) is IAcceptor<IOptfileVisitorOfBlockItem>)
      {
        (en.Current as IAcceptor<IOptfileVisitorOfBlockItem>).Accept(a_visitor);
      }
    }
  }
}

}
