// domCommandGeneric.cs
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  /// <summary>
  /// A command defined in Data.xml, whose Index is its position inside its XML category.
  /// </summary>
  public class domCommandGeneric : domCommandBase, ICommandGenericRO
  {
    int m_Index = int.MaxValue;

    public domCommandGeneric(string a_sId, string a_sName,
      eCommandCategory a_eCatId, string a_sHelp, int a_iIndex)
      : base(a_sId, a_sName, a_eCatId, a_sHelp)
    {
      m_Index = a_iIndex;
    }
    /// <summary>
    /// The start callback decides whether the blocks are visited; the end callback runs only when
    /// start returned true.
    /// </summary>
    public override void Accept(IOptfileVisitor a_visitor)
    {
      if(a_visitor.VisitCommandGenericStart(this))
      {
        m_Blocks.Accept(a_visitor);
        a_visitor.VisitCommandGenericEnd(this);
      }
    }
    public bool ItemExists(string a_itemId)
    {
      return false;
    }

    public override bool IsGeneric
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// The clone gets its own copy of the block list, assigned through the setter, so the copy's
    /// Parent is the clone.
    /// </summary>
    public override object Clone()
    {
      domCommandGeneric generic = base.Clone<domCommandGeneric>();
      generic.Blocks = m_Blocks.Clone() as domBlockList;
      return generic;
    }

    public override int Index { get { return this.m_Index; } }
  } // class domCommandGeneric
} // namespace Veltelio.Postprocessor.Dom.Optfile
