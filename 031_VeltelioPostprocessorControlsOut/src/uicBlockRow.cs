/*
 * One drawable row of the debug view for a single block, made of a list of cells, a selection
 * position and the block's source line number. Height and LinesCount come from the cells and Text
 * is their concatenation. Draw paints the cells from left to right, returning to the panel's left
 * edge after multi-line cells, then paints line numbers in the gutter; a row whose command is
 * inactive draws only an "[Inactive]" label. Accept walks the cells for control visitors.
 */
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Fundamental;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class uicBlockRow : IRowControl, IDebugElementControl, IAcceptor<IDebugControlVisitor>
  {
    #region Private fields

    private int m_i_height;
    private dbgBlock m_block;
    private uicVisualStyle m_style;
    private uicDebugSelectionPosition m_position = uicDebugSelectionPosition.Empty;
    private List<uicCellBase> m_cells = new List<uicCellBase>();

    #endregion

    public uicBlockRow(dbgBlock a_block, uicDebugSelectionPosition a_position, int a_textLinePosition, int a_i_height)
    {
      m_block = a_block;
      m_position = a_position;
      TextLinePosition = a_textLinePosition;
      m_i_height = a_i_height;
    }

    #region Public properties

    public int TextLinePosition { get; protected set; }

    public override string ToString()
    {
      return Text;
    }

    public uicDebugSelectionPosition Position { get { return m_position; } }

    IDebugElement IDebugElementControl.Element
    {
      get { return Block; }
    }

    public IEnumerable<uicBlockRow> AllRows
    {
      get
      {
        yield return this;
      }
    }

    public bool IsNull
    {
      get { return m_block == null; }
    }

    public int Height
    {
      get
      {
        if (Cells.Count == 0)
        {
          return m_i_height;
        }
        // Each multi-line cell adds its extra lines times the line height to a running total,
        // which is then raised to the cell's own height if larger: with line height 15, a 3-line
        // cell of height 45 gives 30, then 45.
        int toReturn = 0;
        foreach (uicCellBase cell in Cells)
        {
          if (cell.LinesCount > 1)
          {
            toReturn += (cell.LinesCount - 1) * m_i_height;
          }
          toReturn = Math.Max(cell.Size.Height, toReturn);
        }
        return toReturn;
      }
    }

    public dbgBlock Block
    {
      get { return m_block; }
    }

    internal uicVisualStyle Style { get => m_style; set => m_style = value; }

    public List<uicCellBase> Cells { get => m_cells; set => m_cells = value; }

    public string Text
    {
      get
      {
        string toReturn = string.Empty;
        foreach (uicCellBase c in this.Cells)
        {
          toReturn += c.Text;
        }
        return toReturn;
      }
    }

    public string Name
    {
      get { return string.Empty; }
    }

    public int LinesCount
    {
      get
      {
        // Counts the newline characters in the joined cell text and adds one, so text with no
        // newline, including an empty row, is one line.
        return this.Text.Count(ch => ch == '\n') + 1;
      }
    }

    #endregion

    #region Public Methods

    public bool ContainsCell(uicCellBase a_cell)
    {
      if (a_cell == null)
      {
        return false;
      }
      return Cells.Contains(a_cell);
    }

    public void Draw(uicPaintArgument a_gfx, Point a_point)
    {
      Point point = a_point;
      if (m_block != null && this.m_block.ParentCommand.CommandState == Postprocessor.Dom.Optfile.eCommandState.Inactive)
      {
        point.Offset(a_gfx.DebugOutputView.Settings.CellsPanelHorizontalOffset, 1);
        a_gfx.Graphics.DrawString("[Inactive]", a_gfx.Font,
          new SolidBrush(Color.Gray), point);
      }
      else
      {
        point.X += a_gfx.DebugOutputView.Settings.CellsPanelHorizontalOffset;
        Point start = point;
        foreach (uicCellBase cell in this.m_cells)
        {
          cell.Draw(a_gfx, point, start);
          if (cell.LinesCount > 1)
          {
            // After a multi-line cell, the next cell continues on that cell's last line, starting
            // again at the panel's left edge shifted by the drawing offset.
            point.X = a_gfx.DebugOutputView.ClientAreaRectangle.Location.X +
              a_gfx.DebugOutputView.Settings.CellsPanelHorizontalOffset + a_gfx.DebugOutputView.DrawingOffset.X;
            point.Y += (cell.Size.Height - a_gfx.DebugOutputView.LineHeight);
          }
          // X advances only when the cell has no lines or its last line has text; a cell ending in
          // a newline leaves X at the start of the line.
          if (cell.LinesCount == 0 || !string.IsNullOrEmpty(cell.Lines[cell.LinesCount - 1].Text))  //Comparison "" = null
          {
            point.X += cell.Size.Width;
          }
        }
        DrawLineNumber(a_gfx);
      }
    }

    private void DrawLineNumber(uicPaintArgument a_gfx)
    {
      if (!a_gfx.DebugOutputView.ShowLineNumbers || m_block == null || m_block.LinesCount == 0 || m_block.TextLineNumber < 0)
      {
        return;
      }
      if (this.Block.Count == 0 || string.IsNullOrEmpty(this.Block.ToString()))
      {
        return;
      }
      // Rows that start with a nested command, and rows with no cells, get no line numbers.
      if (this.Block.Count != 0 && (this.Block[0] is dbgNestedCommand) || this.Cells.Count == 0)
      {
        return;
      }
      // The clip is reset so the numbers can be painted in the gutter outside the cell area, and
      // it is restored afterwards.
      RectangleF rect = a_gfx.Graphics.ClipBounds;
      a_gfx.Graphics.ResetClip();
      StringFormat format = new StringFormat();
      format.Alignment = StringAlignment.Far;
      int vScroll = 0;
      if(a_gfx.DebugOutputView.VScrollBarLeftAlign)
      {
        vScroll = a_gfx.DebugOutputView.VScrollBar.Width;
      }
      for (int i = 1; i <= this.LinesCount; i++)
      {
        int y = a_gfx.DebugOutputView.LineHeight * (this.Position.Line - a_gfx.DebugOutputView.TopVisibleLinePosition + i) + a_gfx.DebugOutputView.Margin.Top;
        if (y < a_gfx.DebugOutputView.LineHeight)
        {
          continue;
        }
        a_gfx.Graphics.DrawString(Convert.ToString(m_block.TextLineNumber + i), a_gfx.Font,
          SystemBrushes.ControlDark, new Rectangle(0, y, a_gfx.DebugOutputView.LineNumbersBarWidth + vScroll - 10, a_gfx.DebugOutputView.LineHeight), format);
      }
      a_gfx.Graphics.SetClip(rect);
    }
    #endregion

    #region IDebugElementControl Members

    public void Accept(IDebugControlVisitor a_visitor)
    {
      if (a_visitor.VisitStart(this))
      {
        foreach (uicCellBase cell in this.Cells)
        {
          cell.Accept(a_visitor);
        }
        a_visitor.VisitEnd(this);
      }
    }

    #endregion
  }
}
