/*
 * A plain text item inside a block, created with its value, block index, position, start offset
 * and parent. ToString returns the value, and Accept sends the item to the visitor's text
 * overload, which styles it as text.
 */
using System;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class dbgText : dbgBlockItemSimple
  {
    #region Constructors
    dbgText()
      : base()
    {
    }
    #endregion

    public static dbgText Create(string a_value, int a_blockIndex, int a_position, Int64 a_textStart,
      dbgParentElementBase a_parent)
    {
      return new dbgText()
      {
        m_value = a_value,
        m_blockIndex = a_blockIndex,
        m_position = a_position,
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
