/*
 * Builds the view controls for a command by visiting its model. VisitStart for a command creates
 * the uicCommandControl and pushes its block list; each block opens a uicBlockRow, each simple
 * item becomes a measured, styled cell in the current row, and nested commands, tables and nested
 * text get child block lists. A stack tracks the list being filled, and a running selection
 * position moves through lines and item indexes as cells are added. Text is measured with a
 * Graphics created from the view and released by Dispose.
 */
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Fundamental;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Remoting.Contexts;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  [Synchronization]
  public class uicCommandControlFactory : dbgDebugModelVisitorBase, IDisposable
  {
    #region Private fields

    uicDebugView m_debugOutputView;
    dbgCommand m_cmd;
    Stack<uicBlockList> m_blockListStack = new Stack<uicBlockList>();
    dbgBlock m_currentBlock;
    uicBlockRow m_currentRow;
    uicDebugSelectionPosition m_currentPosition = uicDebugSelectionPosition.Empty;
    uicCommandControl m_commandControl;
    private Graphics m_gfx;
    private bool m_createForSearch;

    #endregion

    #region Constructors
    uicCommandControlFactory()
      : base()
    {
    }
    #endregion

    public uicCommandControlFactory(uicDebugView a_debugOutputView)
      : base()
    {
      m_debugOutputView = a_debugOutputView;
      // The Graphics created here is kept for measuring item text and is released by Dispose.
      m_gfx = m_debugOutputView.CreateGraphics();
    }

    uicBlockList CurrentBlockList
    {
      // Peek throws on an empty stack, so this is valid only between a command's VisitStart and
      // VisitEnd.
      get { return m_blockListStack.Peek(); }
    }

    void Clean()
    {
      m_currentRow = null;
      m_cmd = null;
      m_blockListStack.Clear();
    }

    public int GetCommandLineCount(dbgCommand a_cmd)
    {
      uicCommandControl cmd = CreateCommandControl(a_cmd);
      return cmd.BlockListControl.AllRowsCount;
    }

    public uicCommandControl CreateCommandControl(dbgCommand a_cmd)
    {
      return CreateCommandControl(a_cmd, 0);
    }

    public uicCommandControl CreateCommandControl(dbgCommand a_cmd, int a_startLine, bool a_createForSearch = false)
    {
      // The position starts at the requested line with item -1, and Clean then drops the row,
      // command and stack left by an earlier build.
      m_createForSearch = a_createForSearch;
      m_currentPosition = new uicDebugSelectionPosition(a_startLine, -1);
      Clean();
      m_cmd = a_cmd;
      if (m_cmd == null)
      {
        return uicCommandControl.Create(m_cmd, new uicDebugSelectionPosition(m_currentPosition.Line), 0,
          m_debugOutputView.LineHeight);
      }

      a_cmd.Accept(this);
      m_currentPosition = uicDebugSelectionPosition.Empty;
      return m_commandControl;
    }

    void InsertRow(dbgBlock a_block)
    {
      if (!m_currentPosition.IsEmpty)
      {
        // Each new row restarts item numbering at -1, so its first cell gets item 0.
        m_currentPosition.Item = -1;
      }
      uicBlockRow row = new uicBlockRow(a_block, m_currentPosition, a_block.TextLineNumber,
        m_debugOutputView.LineHeight);
      m_currentRow = row;
      CurrentBlockList.Add(row);
    }

    uicCellBase CreateBlockItemCell(IDebugBlockItem a_item, Size a_size, int a_textLinePosition)
    {
      // The item index is increased before the cell is built, and a cell of n lines moves the
      // position down n-1 lines, so the next cell continues on that cell's last line.
      m_currentPosition.Item++;
      uicCellBase toReturn = new uicBlockItemCell(a_item, a_size, m_currentPosition, a_textLinePosition);
      if (toReturn.LinesCount > 0)
      {
        m_currentPosition.Line += toReturn.LinesCount - 1;
      }
      return toReturn;
    }

    private Size GetItemSize(IValuate a_item)
    {
      if (m_createForSearch)
      {
        return Size.Empty;
      }
      int width = 0;
      int height = 0;
      int tabWidth = (int)m_debugOutputView.TabSize;
      foreach (uicTextLineInfo str in uicStringHelper.StringToLinesList(a_item.Value))
      {
        if (m_gfx == null)
          return Size.Empty;
        // Width is that of the widest line and height is one line height per line: three lines at
        // line height 15 give a height of 45.
        width = Math.Max(width,
          m_gfx.MeasureString(str.Text, m_debugOutputView.Font, 0, m_debugOutputView.StringFormat).ToSize().Width);
        height += m_debugOutputView.LineHeight;
      }
      return new Size(width, height);
    }

    public override bool VisitStart(dbgCommand a_obj)
    {
      m_cmd = a_obj;
      m_currentPosition.Item = -m_debugOutputView.NumberOfNestingLevels;
      int textLineNumber = -1;
      // The control's text line is taken from the first block, falling back to the command's own
      // when it has no blocks.
      if (a_obj.Blocks.Count > 0)
      {
        textLineNumber = a_obj.Blocks[0].TextLineNumber;
      }
      else
      {
        textLineNumber = a_obj.TextLineNumber;
      }
      m_commandControl = uicCommandControl.Create(m_cmd, new uicDebugSelectionPosition(m_currentPosition.Line,
        m_currentPosition.Item), textLineNumber, m_debugOutputView.LineHeight);
      m_blockListStack.Push(m_commandControl.BlockListControl);
      return true;
    }

    public override void VisitEnd(dbgCommand a_obj)
    {
      // A command that produced no rows still takes up one line.
      if (CurrentBlockList.Count == 0)
      {
        m_currentPosition.Line++;
      }
      m_blockListStack.Pop();
    }

    public override bool VisitStart(dbgBlock a_obj)
    {
      // Empty blocks with a source line are skipped unless they are the command's first block.
      if (a_obj.Count == 0 && a_obj.TextLineNumber > -1 && a_obj.ParentCommand.Blocks.IndexOf(a_obj) != 0)
        return false;
      m_currentBlock = a_obj;
      m_currentPosition.Item = -m_debugOutputView.NumberOfNestingLevels;
      // A block holding only a nested command with empty text is skipped entirely.
      if (a_obj.Count == 1 && a_obj[0] is dbgNestedCommand && string.IsNullOrEmpty(a_obj.ToString()))
      {
        return false;
      }
      // Blocks led by a nested command, a table or nested text get no row of their own, because
      // those visits add their own block lists; empty blocks still get a row.
      if (a_obj.Count == 0 ||
        (a_obj.Count > 0
        && !(a_obj[0] is dbgNestedCommand)
        && !(a_obj[0] is dbgTable)
        && !(a_obj[0] is dbgNestedText))
        )
      {
        InsertRow(a_obj);
      }
      return true;
    }

    public override bool VisitStart(dbgNestedCommand a_obj)
    {
      // When the current list's first row has empty text and the nested command has blocks, move
      // down a line so that they do not share that line.
      if (CurrentBlockList.Count >= 1 && string.IsNullOrEmpty(CurrentBlockList[0].Text) && a_obj.Blocks.Count > 0)
      {
        m_currentPosition.Line++;
      }
      int textLineNumber = -1;
      if (a_obj.Blocks.Count > 0)
      {
        textLineNumber = a_obj.Blocks[0].TextLineNumber;
      }
      // The starting item is minus the nesting levels plus the command's level: with 3 levels and
      // level 1 it starts at -2.
      uicBlockList blockList = new uicBlockList(a_obj,
        new uicDebugSelectionPosition(m_currentPosition.Line, -m_debugOutputView.NumberOfNestingLevels + a_obj.Level),
        textLineNumber,
        m_debugOutputView.LineHeight);
      CurrentBlockList.Add(blockList);
      m_blockListStack.Push(blockList);
      m_currentPosition.Item = -1;
      return true;
    }

    public override void VisitEnd(dbgNestedCommand a_obj)
    {
      m_blockListStack.Pop();
    }

    public override bool VisitStart(dbgStructure a_obj)
    {
      return true;
    }

    public override void VisitEnd(dbgStructure a_obj)
    {
    }

    public override void Visit(dbgStaticText a_obj)
    {
      uicCellBase cell = CreateBlockItemCell(a_obj, GetItemSize(a_obj), m_currentRow.TextLinePosition);
      cell.Style = uicVisualStyles.TextStyleNormal;
      m_currentRow.Cells.Add(cell);
    }

    public override void Visit(dbgText a_obj)
    {
      uicCellBase cell = CreateBlockItemCell(a_obj, GetItemSize(a_obj), m_currentRow.TextLinePosition);
      cell.Style = uicVisualStyles.TextItemStyle;
      m_currentRow.Cells.Add(cell);
    }

    public override void Visit(dbgParameter a_obj)
    {
      uicCellBase cell = CreateBlockItemCell(a_obj, GetItemSize(a_obj), m_currentRow.TextLinePosition);
      cell.Style = uicVisualStyles.ParameterItemStyle;
      m_currentRow.Cells.Add(cell);
    }

    public override void Visit(dbgComment a_obj)
    {
      uicCellBase cell = CreateBlockItemCell(a_obj, GetItemSize(a_obj), m_currentRow.TextLinePosition);
      cell.Style = uicVisualStyles.CommentItemStyle;
      m_currentRow.Cells.Add(cell);
    }

    public override void Visit(dbgScript a_obj)
    {
      uicCellBase cell = CreateBlockItemCell(a_obj, GetItemSize(a_obj), m_currentRow.TextLinePosition);
      cell.Style = uicVisualStyles.ScriptItemStyle;
      m_currentRow.Cells.Add(cell);
    }

    public override void Visit(dbgTable a_obj)
    {
      VisitParentElementBase(a_obj, uicVisualStyles.TableItemStyle);
    }

    public override void Visit(dbgNestedText a_obj)
    {
      VisitParentElementBase(a_obj, uicVisualStyles.NestedTextStyle);
    }

    protected void VisitParentElementBase(dbgParentElementBase a_obj, uicVisualStyle a_style)
    {
      // Same empty-first-row step as for nested commands, but only when that row is the list's
      // only entry.
      if (CurrentBlockList.Count == 1 && string.IsNullOrEmpty(CurrentBlockList[0].Text))
      {
        m_currentPosition.Line++;
      }
      int textLineNumber = a_obj.TextLineNumber;
      // The child list starts one line below; the position then advances a line, the element's
      // cell goes into the current row, and the child list is popped before returning.
      uicBlockList blockList = new uicBlockList(a_obj,
        new uicDebugSelectionPosition(m_currentPosition.Line + 1),
        textLineNumber,
        m_debugOutputView.LineHeight);
      CurrentBlockList.Add(blockList);
      m_blockListStack.Push(blockList);
      if (CurrentBlockList.Count == 0)
      {
        InsertRow(m_currentBlock);
      }
      m_currentPosition.Line++;
      uicCellBase cell = CreateBlockItemCell(a_obj, GetItemSize(a_obj), m_currentRow.TextLinePosition);
      cell.Style = a_style;
      m_currentRow.Cells.Add(cell);
      m_blockListStack.Pop();

    }

    public override void VisitEnd(dbgBlock a_obj)
    {
      base.VisitEnd(a_obj);
      // After a block with its own row, move to the next line; blocks led by nested commands,
      // tables or nested text skip this step.
      if (a_obj.Count > 0
        && !(a_obj[0] is dbgNestedCommand)
        && !(a_obj[0] is dbgTable)
        && !(a_obj[0] is dbgNestedText)
        )
      {
        m_currentPosition.Line++;
      }
    }

    public void Dispose()
    {
      m_gfx.Dispose();
      m_gfx = null;
    }
  }
}
