/*
 * A named script item within a block, holding its name, text and start offset; Create sets no
 * block index, position or parent element. ToString returns the text, and Accept calls the
 * visitor's script overload.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class dbgScript : dbgBlockItemSimple
  {
    #region Private fields
    private string m_name;
    #endregion

    #region Constructors
    dbgScript()
      : base()
    {
    }
    #endregion

    public static dbgScript Create(string a_name, string a_value, Int64 a_textStart)
    {
      return new dbgScript()
      {
        m_name = a_name,
        m_value = a_value,
        TextStart = a_textStart
      };
    }

    public override string Name
    {
      get
      {
        return m_name;
      }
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
