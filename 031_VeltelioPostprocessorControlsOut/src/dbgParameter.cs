/*
 * A named parameter value inside a block, carrying an id, a name, a state string, a block index, a
 * position, a text offset and a parent element, all set once by Create. ToString returns the value
 * text, and Accept routes the item to the visitor's parameter overload, which styles it as a
 * parameter cell.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class dbgParameter : dbgBlockItemSimple
  {
    #region Private fields

    private string m_id;
    protected string m_name;
    protected string m_state;

    #endregion

    #region Constructors
    dbgParameter()
      : base()
    {

    }
    #endregion

    #region Static methods

    public static dbgParameter Create(string a_id, string a_name, string a_value, int a_blockIndex, int a_position, string a_state, Int64 a_textStart, dbgParentElementBase a_parent)
    {
      return new dbgParameter()
      {
        m_id = a_id,
        m_name = a_name,
        m_value = a_value,
        m_blockIndex = a_blockIndex,
        m_position = a_position,
        m_state = a_state,
        TextStart = a_textStart,
        m_parentElement = a_parent
      };
    }

    #endregion

    #region Public methods

    public string Id
    {
      get { return m_id; }
    }

    public override string Name
    {
      get { return m_name; }
    }

    /// <summary>
    /// The state string is stored exactly as given to Create and is not interpreted in this class.
    /// </summary>
    public string State
    {
      get { return m_state; }
    }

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
