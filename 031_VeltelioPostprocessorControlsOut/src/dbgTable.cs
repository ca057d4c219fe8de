/*
 * A table element shown inside a command block: it is a parent element but yields only itself
 * through Items, so flattening a command returns the table as a single item.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class dbgTable : dbgParentElementBase, IDebugElement, IFoldable
  {
    private string m_value;
    dbgTable()
  : base()
    {
    }

    public static dbgTable Create(string a_id, string a_name, string a_value, int a_blockIndex, int a_position,
      int a_textLineNumber, dbgParentElementBase a_parent)
    {
      return new dbgTable()
      {
        m_name = a_name,
        m_id = a_id,
        m_value = a_value,
        m_blockIndex = a_blockIndex,
        m_position = a_position,
        m_parentElement = a_parent,
        TextLineNumber = a_textLineNumber
      };

    }

    /// <summary>
    /// The stored table text, which the control factory measures when sizing the table's cell.
    /// </summary>
    public override string Value => m_value;

    public override string ToString()
    {
      return m_value;
    }

    public override void Accept(IDebugModelVisitor a_visitor)
    {
      a_visitor.Visit(this);
    }

    public override IEnumerable<IDebugElement> Items
    {
      get
      {
        yield return this;
      }
    }
  }
}
