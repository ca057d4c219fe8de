/*
 * A command that appears as an item inside another command's block, so it is both a command owning
 * blocks and a block item.
 */
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class dbgNestedCommand : dbgCommand, IDebugBlockItem, IValuate
  {
    #region Constructors
    dbgNestedCommand()
      : base()
    {
    }
    #endregion

    #region Abstract dbgParentElementBase implementation

    public override int Level
    {
      get
      {
        // Level counts one per dbgCommand ancestor reached through ParentElement, stopping at the
        // first parent that is null or not a command; a nested command whose parent command has no
        // command above it has level 1.
        int toReturn = 0;
        dbgCommand parent = this.ParentElement as dbgCommand;
        while(parent != null)
        {
          toReturn++;
          parent = parent.ParentElement as dbgCommand;
        }
        return toReturn;
      }
    }

    #endregion

    #region Public Static Methods

    public static dbgNestedCommand Create(string a_id, string a_name, int a_position, int a_textPosition)
    {
      return new dbgNestedCommand()
      {
        m_id = a_id,
        m_name = a_name,
        m_position = a_position
      };
    }

    #endregion

    #region IDebugElement Members

    public new void Accept(IDebugModelVisitor a_visitor)
    {
      // Same traversal as the base Accept: blocks in order, stopping after the first one when
      // folded, then VisitEnd.
      if (a_visitor.VisitStart(this))
      {
        foreach (dbgBlock block in Blocks)
        {
          block.Accept(a_visitor);
          if (Folded)
          {
            break;
          }
        }
        a_visitor.VisitEnd(this);
      }
    }

    #endregion

  }
}
