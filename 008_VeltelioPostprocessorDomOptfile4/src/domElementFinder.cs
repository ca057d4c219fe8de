/*
 * Collects every element in one or more option trees whose Reference is a given target, plus
 * scripts whose text names the target with a %pr(Id)% or %br(Id)% token. Find stores the target,
 * clears the shared result list and hands itself as visitor to each source; the per-type overrides
 * then test Reference against the target and the optional filter and append matches. The remover
 * and replacer call Find and then visit the returned list, so each of their edits runs on one
 * fresh search.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
public class domElementFinder : domOptfileVisitor
{
  /// <summary>
  /// Reused by every search: Find clears and refills this same instance and returns it, so a list
  /// from an earlier call is emptied by the next one.
  /// </summary>
  private domFindResultList m_result = new domFindResultList();
  private object m_target;
  /// <summary>
  /// Set only by the three-argument overloads and reset to null at the end of every Find, so a
  /// filter applies to one search and the two-argument overloads run unfiltered.
  /// </summary>
  private System.Predicate<object> m_filter;

  /// <summary>
  /// One shared instance holds m_target, m_filter and m_result, so two searches on it must not
  /// overlap.
  /// </summary>
  private static domElementFinder m_instance = new domElementFinder();
  public static domElementFinder Instance{get{return m_instance;}}

  public domFindResultList Find(object a_target, object a_source, System.Predicate<object> a_filter)
  {
    m_filter = a_filter;
    return Find(a_target, new object[] { a_source });
  }

  public domFindResultList Find(object a_target, IEnumerable<object> a_sources, System.Predicate<object> a_filter)
  {
    m_filter = a_filter;
    return Find(a_target, a_sources);
  }



  public domFindResultList Find(object a_target, object a_source)
  {
    return Find(a_target, new object []{a_source});
  }
  public domFindResultList Find(object a_target, IEnumerable<object> a_sources)
  {
    m_target = a_target;
    m_result.Clear();
    // Each source is tried as a full option acceptor first, then as a block-list acceptor, then as
    // a block-item acceptor; a source implementing none of the three is skipped without error.
    IEnumerator<object> en = a_sources.GetEnumerator();
    while(en.MoveNext())
    {
      if((en.Current) is IAcceptor<IOptfileVisitor>)
      {
        (en.Current as IAcceptor<IOptfileVisitor>).Accept(this); 
      }
      else if ((en.Current) is IAcceptor<IOptfileVisitorOfBlockList>)
      {
        (en.Current as IAcceptor<IOptfileVisitorOfBlockList>).Accept(this); 
      }
      else if ((en.Current) is IAcceptor<IOptfileVisitorOfBlockItem>)
      {
        (en.Current as IAcceptor<IOptfileVisitorOfBlockItem>).Accept(this); 
      }

    }

    // Clearing here keeps a filter from leaking into the next unfiltered call.
    m_filter    = null;
    return m_result;
  }

  private bool CheckFilter(object a_obj)
  {
    if(m_filter == null)
      return true;
    return m_filter(a_obj);
  }

  #region IOptfileVisitorOfBlockItem Members
  public override bool VisitStart(domBlockItemParameter a_item)
  {
    if(a_item.Reference == m_target && CheckFilter(a_item))
      m_result.Add(a_item);
    return true;
  }

  public override void Visit(domBlockItemNestedCommand a_item)
  {
    if (a_item.Reference == m_target && CheckFilter(a_item))
      m_result.Add(a_item);
  }

  public override void Visit(domBlockItemStructure a_item)
  {
    if (a_item.Reference == m_target && CheckFilter(a_item))
      m_result.Add(a_item);
  }

  public override void Visit(domBlockItemTable a_item)
  {
    if (a_item.Reference == m_target && CheckFilter(a_item))
      m_result.Add(a_item);
  }

  public override void Visit(domColumn a_item)
  {
    if (a_item.Reference == m_target && CheckFilter(a_item))
      m_result.Add(a_item);
  }

  public override void Visit(domLink a_link)
  {
    if(a_link.Reference == m_target && CheckFilter(a_link))
      m_result.Add(a_link);
  }

  public override void Visit(domParameterValueHolderParameter a_holder)
  {
    if(a_holder.Reference == m_target && CheckFilter(a_holder))
      m_result.Add(a_holder);
  }

  /// <summary>
  /// For a parameter target with Id FEED the token is %pr(FEED)%, and for a command target it is
  /// %br(FEED)%; any other target kind matches no script. The text test is a plain substring
  /// search, and false is returned in every case.
  /// </summary>
  public override bool VisitStart(domScript a_script)
  {
    const string prStr = "%pr(";
    const string brStr = "%br(";

    string id;
    if (m_target is domParameterBase)
    {
      id = prStr + ((m_target as domParameterBase)).Id + ")%";
    }
    else if (m_target is domCommandBase)
    {
      id = brStr + ((m_target as domCommandBase)).Id + ")%";
    }
    else
    {
      return false;
    }

    if( a_script.Text.Contains(id) && CheckFilter(a_script))
      m_result.Add(a_script);
    return false;
  }
  #endregion

  #region IOptfileVisitorOfBlockList Members

  /// <summary>
  /// These overrides answer true where the inherited defaults answer false, for the lists,
  /// commands, blocks, structures and tables met on the way.
  /// </summary>
  public override bool VisitStart(domCommandList a_list)
  {
    return true;
  }

  public override bool VisitStart(domCommandGeneric a_cmd)
  {
    return true;
  }

  public override bool VisitStart(domCommandUser a_cmd)
  {
    return true;
  }

  public override bool VisitStart(domBlockList a_blockList)
  {
    return true;
  }

  public override bool VisitStart(domBlockItemList a_blockList)
  {
    return true;
  }

  public override bool VisitStart(domBlock a_optfile)
  {
    return true;
  }

  public override bool VisitStart(domLinkList a_links)
  {
    return true;
  }

  public override bool VisitStart(domBlockItemText a_item)
  {
    return true;
  }

  public override bool VisitStart(domStructureList a_list)
  {
    return true;
  }

  public override bool VisitStart(domStructure a_list)
  {
    return true;
  }

  public override bool VisitStart(domTableList a_list)
  {
    return true;
  }

  public override bool VisitStart(domTable a_list)
  {
    return true;
  }

  #endregion
}
}
