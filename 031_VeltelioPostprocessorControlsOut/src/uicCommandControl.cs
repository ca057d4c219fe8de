/*
 * Wraps a command for the debug view. Create builds a uicBlockList for the command, and this
 * control delegates text, line count, height and painting to it. Draw marks the paint as detailed,
 * draws the block list, frames it with black lines across the client width at its top and bottom,
 * then draws the command caption. Accept passes control visitors on to the block list.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.OutputView
{
  public class uicCommandControl : IDebugElementControl, IAcceptor<IDebugControlVisitor>
  {
    #region Private fields
    dbgCommand m_cmd;
    uicBlockList m_blockListControl;
    uicDebugSelectionPosition m_position = uicDebugSelectionPosition.Empty;
    #endregion

    public uicCommandControl()
    {
      this.TextLinePosition = -1;
    }

    public dbgCommand Command
    {
      get { return m_cmd; }
    }

    public int TextLinePosition { get; protected set; }

    IDebugElement IDebugElementControl.Element
    {
      get { return this.Command; }
    }

    public override string ToString()
    {
      return Command.ToString();
    }

    public uicBlockList BlockListControl
    {
      get { return m_blockListControl; }
    }

    public static uicCommandControl Create(dbgCommand a_cmd, uicDebugSelectionPosition a_position,
      int a_textLinePosition, int a_i_height)
    {
      return new uicCommandControl()
      {
        TextLinePosition = a_textLinePosition,
        m_cmd = a_cmd,
        m_position = a_position,
        m_blockListControl = new uicBlockList(a_cmd, a_position, a_textLinePosition, a_i_height)
      };
    }

    public int LinesCount
    {
      get { return m_blockListControl.LinesCount; }
    }

    public string Name
    {
      // Gives an empty name when no command is attached, which happens when the factory is given a
      // null command.
      get { return Command == null ? string.Empty : Command.Name; }
    }

    public uicDebugSelectionPosition Position
    {
      get { return m_position; }
    }

    public string Text
    {
      get { return BlockListControl.Text; }
    }

    public int Height
    {
      get
      {
        // Create always builds a block list, so the zero height only covers instances made with
        // the public constructor.
        if (BlockListControl == null)
        {
          return 0;
        }
        return BlockListControl.Height;
      }
    }

    public void Draw(uicPaintArgument a_gfx, Point a_point)
    {
      a_gfx.IsDetailed = true;
      BlockListControl.Draw(a_gfx, a_point);
      // The bottom line is placed at the control's full height below the top, so it follows the
      // block list's current height.
      a_gfx.Graphics.DrawLine(new Pen(Color.Black, 1), new Point(a_point.X, a_point.Y), new Point(a_point.X + a_gfx.DebugOutputView.ClientWidth, a_point.Y));
      a_gfx.Graphics.DrawLine(new Pen(Color.Black, 1), new Point(a_point.X, a_point.Y + this.Height), new Point(a_point.X + a_gfx.DebugOutputView.ClientWidth, a_point.Y + this.Height));
      uicBlockList.DrawCommandCaption(a_gfx, a_point, this.Command);
    }
    #region IDebugElementControl Members
    public void Accept(IDebugControlVisitor a_visitor)
    {
      if (a_visitor.VisitStart(this))
      {
        this.BlockListControl.Accept(a_visitor);
        a_visitor.VisitEnd(this);
      }
    }

    #endregion
  }
}
