/*
 * Repoints every reference from an old object to a new one. Replace stores both objects, lets the
 * finder collect the elements that refer to the old one, then visits that list with itself. Each
 * override assigns the new object only if it is the kind that slot holds; otherwise the element is
 * left as it was. Script text is rewritten token by token.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
public class domElementReplacer : domOptfileVisitor
{
  /// <summary>
  /// Held between Replace and the visits it triggers, on the single shared instance.
  /// </summary>
  private object m_newObject;
  private object m_oldObject;

  private static domElementReplacer m_instance = new domElementReplacer();
  public static domElementReplacer Instance{get{return m_instance;}}

  public void Replace(object a_oldObject, object a_newObject, IAcceptor<IOptfileVisitor> a_source)
  {
    m_oldObject = a_oldObject;
    m_newObject = a_newObject;
    domElementFinder.Instance.Find(a_oldObject, (object)a_source).Accept((IOptfileVisitor)this);
  }

  public void Replace(object a_oldObject, object a_newObject, System.Collections.Generic.IEnumerable<IAcceptor<IOptfileVisitor>> a_sources)
  {
    m_oldObject = a_oldObject;
    m_newObject = a_newObject;
    // IEnumerable is covariant, so the sequence of acceptors can be passed on as a sequence of
    // objects.
    domElementFinder.Instance.Find(a_oldObject, (System.Collections.Generic.IEnumerable<object>)a_sources).Accept((IOptfileVisitor)this);
  }

  #region IOptfileVisitorOfBlockItem Members
  public override bool VisitStart(domBlockItemParameter a_item)
  {
      if (m_newObject is domParameterBase)
      {
          a_item.Reference = m_newObject as domParameterBase;
      }
      return false;
  }

  public override void Visit(domBlockItemNestedCommand a_item)
  {
      if (m_newObject is domCommandBase)
      {
        a_item.Reference = m_newObject as domCommandBase;
      }
  }

  public override void Visit(domBlockItemStructure a_item)
  {
      if (m_newObject is domStructure)
      {
          a_item.Reference = m_newObject as domStructure;
      }
  }

  public override void Visit(domBlockItemTable a_item)
  {
      if (m_newObject is domTable)
      {
          a_item.Reference = m_newObject as domTable;
      }
  }

  public override void Visit(domColumn a_item)
  {
      if (m_newObject is domParameterBase)
      {
          a_item.Reference = m_newObject as domParameterBase;
      }
  }

  public override void Visit(domLink a_link)
  {
      if (m_newObject is domParameterBase)
      {
          a_link.Reference = m_newObject as domParameterBase;
      }
  }

  public override void Visit(domParameterValueHolderParameter a_holder)
  {
      if (m_newObject is domParameterBase)
      {
          a_holder.Reference = m_newObject as domParameterBase;
      }
  }
  #endregion

  /// <summary>
  /// Tokens are rewritten only when old and new are the same kind. With old parameter Id A and new
  /// Id B, oldID is %pr(A)% and newID is %pr(B)%, and every occurrence in the script text is
  /// replaced; a mixed pair leaves the text alone.
  /// </summary>
  public override bool VisitStart(domScript a_script)
  {
    const string prStr = "%pr(";
    const string brStr = "%br(";

    string oldID = string.Empty;
    string newID = string.Empty;

    if (m_oldObject is domParameterBase && m_newObject is domParameterBase)
    {
      oldID = prStr + (m_oldObject as domParameterBase).Id + ")%";
      newID = oldID.Replace((m_oldObject as domParameterBase).Id,(m_newObject as domParameterBase).Id);
    }
    else if (m_oldObject is domCommandBase && m_newObject is domCommandBase)
    {
      oldID = brStr + (m_oldObject as domCommandBase).Id + ")%";
      newID = oldID.Replace((m_oldObject as domCommandBase).Id,(m_newObject as domCommandBase).Id);
    }
    else
    {
      return false;
    }

    a_script.Text = a_script.Text.Replace(oldID, newID);
    return false;
  }

  /// <summary>
  /// Answers true for block item lists where the inherited default answers false.
  /// </summary>
  public override bool VisitStart(domBlockItemList a_blockList)
  {
    return true;
  }


}

}
