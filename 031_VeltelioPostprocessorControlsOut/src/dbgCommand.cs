/*
 * Models a top-level command in the debug output as an ordered list of blocks, each a list of
 * block items, plus tooltip states, graph info, an advanced-function name and an activity state.
 * Items flattens blocks, block items and their items into one sequence, which GetItemByAbsPosition
 * indexes and TextStart reads its first element from. ToString joins the block texts with line
 * breaks, and Accept walks the blocks for a visitor, stopping after the first one when the command
 * is folded.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class dbgCommand : dbgParentElementBase, IFoldable
  {
    #region Private fields
    protected List<dbgBlock> m_blocks = new List<dbgBlock>();
    protected Dictionary<string, string> m_toolTipStates = new Dictionary<string, string>();
    protected string m_advancedFunction = string.Empty;
    protected eCommandState m_commandState = eCommandState.Inactive;
    protected int m_linesCount;
    int m_RowId;
    #endregion

    public dbgCommand()
    {
      // -1 means no first line number has been assigned.
      FirstLineNumber = -1;
      GraphInfo = new GraphInfoList();
    }

    /// <summary>
    /// The command reports itself here, so asking a command for its owning command yields the
    /// command itself.
    /// </summary>
    public override dbgCommand ParentCommand
    {
      get
      {
        return this;
      }
    }

    public static dbgCommand Create(string a_id, string a_name, int a_textLineNumber)
    {
      return new dbgCommand()
      {
        m_id = a_id,
        m_name = a_name,
        TextLineNumber = a_textLineNumber
      };
    }

    /// <summary>
    /// Returns -1 when Value is null or empty, otherwise the start offset of the first flattened
    /// item.
    /// </summary>
    public override long TextStart { get { if (string.IsNullOrEmpty(Value)) { return -1; } return this.Items.First().TextStart; } protected set { } }

    public List<dbgBlock> Blocks
    {
      get { return m_blocks; }
    }

    public Postprocessor.Dom.Optfile.domOptfile Optfile { get; set; }

    public int LinesCount { get => m_linesCount; set { m_linesCount = value; } }

    public int FirstLineNumber { get; set; }

    public int RowId { get => m_RowId; set => m_RowId = value; }

    [Comparable]
    public override IEnumerable<IDebugElement> Items
    {
      get
      {
        foreach (dbgBlock block in Blocks)
        {
          foreach (IDebugBlockItem blockItem in block)
          {
            foreach (IDebugElement item in blockItem.Items)
            {
              yield return item;
            }
          }
        }
      }
    }

    /// <summary>
    /// Linear scan counting flattened items from 0: position 2 returns the third item, while a
    /// negative or too-large position returns null.
    /// </summary>
    public IDebugElement GetItemByAbsPosition(int a_pos)
    {
      int last = 0;
      foreach (IDebugElement item in this.Items)
      {
        if (last == a_pos)
        {
          return item;
        }
        last++;
      }
      return null;
    }

    public GraphInfoList GraphInfo { get; set; }

    public Dictionary<string, string> ToolTipStates
    {
      get
      {
        return m_toolTipStates;
      }
      set
      {
        m_toolTipStates = value;
      }
    }

    [Comparable]
    public string AdvancedFunction
    {
      get { return m_advancedFunction; }
      set { m_advancedFunction = value; }
    }

    [Comparable]
    public eCommandState CommandState
    {
      get
      {
        return m_commandState;
      }
      set
      {
        m_commandState = value;
      }
    }
    #region Public methods

    public override string ToString()
    {
      string toReturn = string.Empty;
      foreach (dbgBlock block in Blocks)
      {
        toReturn = toReturn + block.ToString();
        // A line break goes between blocks but not after the last one, nor after a block whose
        // text is empty.
        if (block != Blocks[Blocks.Count - 1] && !string.IsNullOrEmpty(block.ToString()))
        {
          toReturn = toReturn + Environment.NewLine;
        }
      }
      return toReturn;
    }

    #endregion
    public override void Accept(IDebugModelVisitor a_visitor)
    {
      if (a_visitor.VisitStart(this))
      {
        foreach (dbgBlock block in Blocks)
        {
          block.Accept(a_visitor);
          // When folded, only the first block is visited before VisitEnd.
          if (Folded)
          {
            break;
          }
        }
        a_visitor.VisitEnd(this);
      }
    }

    #region Abstract dbgParentElementBase implementation

    /// <summary>
    /// Top-level commands sit at nesting level 0; nested commands compute their own depth.
    /// </summary>
    public override int Level
    {
      get { return 0; }
    }

    #endregion
  }
}
