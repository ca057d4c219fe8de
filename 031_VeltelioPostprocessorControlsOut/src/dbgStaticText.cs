/*
 * A fixed piece of text in a block, created with its value, parent element and start offset but no
 * block index or position; Accept passes it to the visitor's static-text overload.
 */
using System;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class dbgStaticText : dbgBlockItemSimple
  {
    #region Constructors
    dbgStaticText()
      : base()
    {
    }
    #endregion

    public static dbgStaticText Create(string a_value, dbgParentElementBase a_parent, Int64 a_textStart)
    {
      return new dbgStaticText()
      {
        m_value = a_value,
        m_parentElement = a_parent,
        TextStart = a_textStart
      };
    }

    public override string ToString()
    {
      return m_value;
    }

    public override void Accept(IDebugModelVisitor a_visitor)
    {
      a_visitor.Visit(this);
    }

  }
}
