/*
 * A comment item inside a block: a fixed text value with its block index, position, text offset
 * and parent element, created only through Create. ToString returns the raw value, and Accept
 * hands the item to the visitor's Visit overload for comments.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class dbgComment : dbgBlockItemSimple
  {    
    #region Constructors
    dbgComment()
      : base()
    {
    }
    #endregion
    #region Public static functions

    public static dbgComment Create(string a_value, int a_blockIndex, int a_position, Int64 a_textStart, dbgParentElementBase a_parent)
    {
      return new dbgComment()
      {
        m_value = a_value,
        m_blockIndex = a_blockIndex,
        m_position = a_position,
        TextStart = a_textStart,
        m_parentElement = a_parent
      };
    }

    #endregion

    #region Public Methods

    public override string ToString()
    {
      return m_value;
    }

    public override void Accept(IDebugModelVisitor a_visitor)
    {
      a_visitor.Visit(this);
    }

    #endregion
  }
}
