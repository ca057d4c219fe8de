/*
 * Models one block of a command's debug output as an ordered list of block items linked back to
 * its owning command. Its text is the concatenation of its items, and its line span is that of its
 * tallest item. Visitors walk it depth-first: when VisitStart returns false the items and VisitEnd
 * are both skipped.
 */
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Fundamental;
using System;
using System.Linq;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class dbgBlock : dbgBlockItemList, IDebugElement, IAcceptor<IDebugModelVisitor>
  {
    #region Private members
    /// <summary>
    /// Containing command
    /// </summary>
    private dbgCommand m_ParentCommand;

    /// <summary>
    /// -1 marks a block with no source text line; the line-number painter skips values below 0 and
    /// the control factory tests for values above -1.
    /// </summary>
    private int m_textLineNumber = -1;
    #endregion

    #region Constructors
    dbgBlock(int a_textLineNumber)
      : base()
    {
      m_textLineNumber = a_textLineNumber;
    }
    #endregion
    #region Public Properties

    /// <summary>
    /// An empty block reports -1, otherwise the start offset of its first item; values given to the
    /// setter are discarded.
    /// </summary>
    public long TextStart { get { if (Count == 0) return -1; return this.First().TextStart; } protected set { } }

    public int TextLineNumber { get => m_textLineNumber; set => m_textLineNumber = value; }

    [Comparable]
    public int LinesCount
    {
      get
      {
        int count = 0;
        foreach (IDebugBlockItem block in this)
        {
          // The block spans as many lines as its tallest item: items of 1, 3 and 2 lines give 3.
          count = Math.Max(count, uicStringHelper.StringToLinesList(block.ToString()).Count);
        }
        return count;
      }
    }
    #endregion

    #region Static Methods

    public static dbgBlock Create(dbgCommand a_ParentCommand)
    {
      return Create(a_ParentCommand, 0);
    }

    public static dbgBlock Create(dbgCommand a_ParentCommand, int a_position)
    {
      return new dbgBlock(a_position)
      {
        m_ParentCommand = a_ParentCommand
      };
    }

    #endregion

    #region Public properties

    public dbgCommand ParentCommand
    {
      get { return m_ParentCommand; }
    }

    #endregion

    #region Public Methods

    public override string ToString()
    {
      string toReturn = string.Empty;
      foreach (IDebugBlockItem element in this)
      {
        toReturn = toReturn + element.ToString();
      }
      return toReturn;
    }

    #endregion

    #region IDebugElement Members

    public void Accept(IDebugModelVisitor a_visitor)
    {
      if (a_visitor.VisitStart(this))
      {
        foreach (IDebugBlockItem blockItem in this)
        {
          blockItem.Accept(a_visitor);
        }
        a_visitor.VisitEnd(this);
      }
    }

    #endregion

    public dbgParentElementBase ParentElement
    {
      get { return ParentCommand; }
    }
  }
}
