/*
 * Deletes every element that refers to a target: it asks the finder for matches, then visits that
 * list with itself, detaching block items, columns and links from their parents and giving a
 * matching value holder a null value instead.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
public class domElementRemover : domOptfileVisitor
{
  private static domElementRemover m_instance = new domElementRemover();
  public static domElementRemover Instance{get{return m_instance;}}

  public void Remove(object a_target, object a_source)
  {
    // No filter is passed, so every Reference match is removed; scripts found by text go to the
    // inherited VisitStart and are left unchanged.
    domElementFinder.Instance.Find(a_target, a_source).Accept((IOptfileVisitor)this);
  }
  public void Remove(object a_target, System.Collections.Generic.IEnumerable<object> a_sources)
  {
    domElementFinder.Instance.Find(a_target, a_sources).Accept((IOptfileVisitor)this);
  }

  #region IOptfileVisitorOfBlockItem Members
  public override bool VisitStart(domBlockItemParameter a_item)
  {
    a_item.Parent.Remove(a_item);
    return false;
  }

  public override bool VisitStart(domBlockItemList a_blockList)
  {
    return true;
  }

  public override void Visit(domBlockItemNestedCommand a_item)
  {
    a_item.Parent.Remove(a_item);
  }

  public override void Visit(domBlockItemStructure a_item)
  {
    a_item.Parent.Remove(a_item);
  }

  public override void Visit(domBlockItemTable a_item)
  {
    a_item.Parent.Remove(a_item);
  }

  public override void Visit(domColumn a_item)
  {
    a_item.Parent.Remove(a_item);
  }

  /// <summary>
  /// The link list is keyed by Id, so removal needs the pair of the link's Id and the link itself.
  /// </summary>
  public override void Visit(domLink a_link)
  {
    (a_link.Parent as domLinkList).Remove(new System.Collections.Generic.KeyValuePair<string, domLink>(a_link.Id, a_link));
  }

  public override void Visit(domParameterValueHolderParameter a_holder)
  {
    a_holder.Value = domBlockListFactory.Instance.CreateParameterValueHolderNull();
  }
  #endregion
}

}
