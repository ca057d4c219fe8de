/*
 * A list of row controls that is itself a row control, so blocks nest into a tree, each tied to
 * one dbgParentElementBase. Line count and height are sums over the children; an empty list
 * reports one line and the height passed to its constructor. Draw fills the background and the
 * mouse-over highlight, then draws the children stacked at their running heights. Only when
 * ColumnWidths has an entry for the element's level does it go on to draw the selection frame, the
 * gray borders and a caption in that level's column. Accept walks the tree depth first between
 * VisitStart and VisitEnd.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Veltelio.Postprocessor.Controls.GeneralControls;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Controls.OutputView
{
    public class uicBlockList : List<IRowControl>, IRowControl, IDebugElementControl, IAcceptor<IDebugControlVisitor>
    {
        const int m_tabHorisontalOffset = 16;

        /// <summary>
        /// Used as Height only while the list has no children.
        /// </summary>
        int m_i_height = 0;

        dbgParentElementBase m_element;

        /// <summary>
        /// Compared with the view's selection range to decide whether Draw frames this block.
        /// </summary>
        uicDebugSelectionPosition m_position = uicDebugSelectionPosition.Empty;

        public uicBlockList(dbgParentElementBase a_element, uicDebugSelectionPosition a_position, int a_textLinePosition, int a_i_height)
        {
            this.m_element = a_element;
            this.m_position = a_position;
            this.TextLinePosition = a_textLinePosition;
            this.m_i_height = a_i_height;
        }

        public int TextLinePosition
        {
            get;
            protected set;
        }

        public uicDebugSelectionPosition Position
        {
            get { return this.m_position; }
        }

        IDebugElement IDebugElementControl.Element
        {
            get { return this.Element; }
        }

        public override string ToString()
        {
            return string.Empty;
        }

        /// <summary>
        /// An empty block counts as one line; otherwise this is the recursive sum of the children's
        /// line counts.
        /// </summary>
        public int LinesCount
        {
            get
            {
                if (this.Count == 0)
                {
                    return 1;
                }

                int i = 0;
                foreach (IRowControl x in this)
                {
                    i += x.LinesCount;
                }

                return i;
            }
        }

        public string Name
        {
            get
            {
                if (this.Element == null)
                {
                    return string.Empty;
                }

                return this.Element.Name;
            }
        }

        public int Height
        {
            get
            {
                if (this.Count == 0)
                {
                    return this.m_i_height;
                }

                int i = 0;
                foreach (IRowControl x in this)
                {
                    i += x.Height;
                }

                return i;
            }
        }

        /// <summary>
        /// Rows are gathered from the whole tree, but IndexOf searches only this list's direct
        /// items. A newline follows every row except one that is this list's last direct item. Rows
        /// inside nested lists are never direct items, so a newline always follows them.
        /// </summary>
        public string Text
        {
            get
            {
                string s = string.Empty;
                foreach (uicBlockRow x in this.AllRows)
                {
                    s += x.Text;
                    if (this.IndexOf(x) != this.Count - 1)
                    {
                        s += Environment.NewLine;
                    }
                }

                return s;
            }
        }

        public dbgParentElementBase Element { get { return this.m_element; } }

        /// <summary>
        /// Enumerates the whole tree on every call.
        /// </summary>
        public int AllRowsCount
        {
            get
            {
                return this.AllRows.Count();
            }
        }
        
        /// <summary>
        /// Flattens the tree by yielding each child's own AllRows in order, so rows come out depth
        /// first.
        /// </summary>
        public IEnumerable<uicBlockRow> AllRows
        {
            get
            {
                foreach (IRowControl x in this)
                {
                    foreach (uicBlockRow cell in x.AllRows)
                    {
                        yield return cell;
                    }
                }
            }
        }
        
        /// <summary>
        /// Checks only direct children that are not nested lists, so a cell inside a nested block
        /// is not found here. A null argument yields false; Draw relies on this when the hovered
        /// control is not a cell.
        /// </summary>
        public bool ContainsCell(uicCellBase a_cell)
        {
            if (a_cell == null)
            {
                return false;
            }
    
            foreach (IRowControl row in this)
            {
                if (!(row is uicBlockList) && row.ContainsCell(a_cell))
                {
                    return true;
                }
            }

            return false;
        }

        public void Draw(uicPaintArgument a_gfx, Point a_point)
        {
            // The flag is stored on the shared paint argument, so a nested list drawn later
            // overwrites it.
            a_gfx.IsHighlited = a_gfx.DebugOutputView.MouseOverControl == this || this.ContainsCell(a_gfx.DebugOutputView.MouseOverControl as uicCellBase);

            Point offset = a_point;

            // Indents the block by the border position of the previous level. Example:
            // ColumnWidths [100, 80, 60] give BorderPositions [100, 180, 240], and Level 2 adds
            // 180.
            if (this.Element.Level > 0 && a_gfx.DebugOutputView.Settings.BorderPositions.Count > this.Element.Level)
            {
                offset.X += a_gfx.DebugOutputView.Settings.BorderPositions[this.Element.Level - 1];
            }

            // A tinted brush in detailed mode, plain white otherwise.
            var brush = (a_gfx.IsDetailed) ? (new SolidBrush(Color.FromArgb(245, 246, 255))) : (Brushes.White);

            var width = a_gfx.DebugOutputView.ClientWidth;
            // Starts one pixel below offset.Y, which leaves the top border line drawn at offset.Y
            // uncovered.
            var r0 = new Rectangle(new Point(offset.X, offset.Y + 1), new Size(width, this.Height));
            if (a_gfx.DebugOutputView.Settings.ColumnWidths.Count > this.Element.Level)
            {
                a_gfx.Graphics.FillRectangle(brush, r0);
            }

            if (a_gfx.IsHighlited)
            {
                brush = new SolidBrush(Color.FromArgb(210, 216, 235));
                // With no text, the highlight is narrowed to CellsPanelHorizontalOffset, the sum
                // of all column widths, measured from the indented offset.
                if (string.IsNullOrEmpty(this.Text))
                {
                    r0.Size = new Size(a_gfx.DebugOutputView.Settings.CellsPanelHorizontalOffset, this.Height);
                }
                a_gfx.Graphics.FillRectangle(brush, r0);
            }

            int i = 0;
            foreach (IRowControl row in this)
            {
                // Children are drawn at the unindented a_point. Each child is placed below the
                // total height of the children before it; heights 16 and 32 put the third child at
                // Y + 48.
                row.Draw(a_gfx, new Point(a_point.X, a_point.Y + i));

                i += row.Height;

            }

            // Levels without a column get no selection frame, borders or caption.
            if (a_gfx.DebugOutputView.Settings.ColumnWidths.Count <= this.Element.Level)
            {
                return;
            }

            if (a_gfx.DebugOutputView.Selection != null && a_gfx.DebugOutputView.Selection.Start <= this.Position && a_gfx.DebugOutputView.Selection.End >= this.Position)
            {
   
                a_gfx.Graphics.DrawRectangle(new Pen(Color.Black, 1f), offset.X + 1, offset.Y + 1, width - 2, this.Height - 2);
            }

            Pen p = new Pen(Color.Gray, 1f);
            // The top and bottom lines run from the indented X to the full client width. The left
            // line closes the block at the indent.
            a_gfx.Graphics.DrawLine(p, offset.X, offset.Y, a_point.X + width, a_point.Y);
            a_gfx.Graphics.DrawLine(p, offset.X, offset.Y + this.Height, a_point.X + width, a_point.Y + this.Height);
            a_gfx.Graphics.DrawLine(p, offset.X, offset.Y, offset.X, offset.Y + this.Height);

            // The element's runtime type picks the caption. Tables and nested text use their
            // parent command's level plus one; nested commands use their own level and line count.
            dbgTable blockItem = this.Element as dbgTable;
            if (blockItem != null)
            {
                DrawBlockParentBaseCaption(blockItem, a_gfx, a_point);
            }

            dbgNestedText a_item = this.Element as dbgNestedText;
            if (a_item != null)
            {
                DrawBlockParentBaseCaption(a_item, a_gfx, a_point);
            }

            dbgNestedCommand command = this.Element as dbgNestedCommand;
            if (command != null)
            {
                DrawCommandCaption(a_gfx, a_point, command);
            }
        }

        private void DrawBlockParentBaseCaption(dbgParentElementBase a_item, uicPaintArgument a_gfx, Point a_point)
        {
            string sCaption = a_item.Name;

            int iLevel = a_item.ParentCommand.Level + 1;

            DrawBLockListCaption(a_gfx, a_point, sCaption, iLevel);
        }

        /// <summary>
        /// The caption is Name, or Name followed by AdvancedFunction in parentheses when that is
        /// set. sValue is always empty at this point. Example: Name "G1" with AdvancedFunction "X"
        /// gives "G1(X)".
        /// </summary>
        public static void DrawCommandCaption(uicPaintArgument a_gfx, Point a_point, dbgCommand a_command)
        {
            string sCaption = a_command.Name;

            string sValue = string.Empty;

            if (!string.IsNullOrEmpty(a_command.AdvancedFunction))
            {
                sCaption = string.Format("{0}{1}({2})", a_command.Name, sValue, a_command.AdvancedFunction);
            }

            DrawBLockListCaption(a_gfx, a_point, sCaption, a_command.Level, a_command.LinesCount);
        }

        /// <summary>
        /// Requires ColumnWidths to have index a_iLevel and, above level 0, BorderPositions to have
        /// index a_iLevel - 1. Text is laid out in a box one column wide and a_iLinesCount lines
        /// tall. Example: level 1 with widths [100, 80] draws at X + 100 in a box 80 wide.
        /// </summary>
        protected static void DrawBLockListCaption(uicPaintArgument a_gfx, Point a_point, string a_sCaption, int a_iLevel, int a_iLinesCount = 1)
        {
            int iOffset = 0;
            if (a_iLevel != 0)
            {
                iOffset = a_gfx.DebugOutputView.Settings.BorderPositions[a_iLevel - 1];
            }

            a_gfx.Graphics.DrawString(a_sCaption, a_gfx.CaptionsFont, Brushes.Black, new RectangleF(new Point(a_point.X + iOffset, a_point.Y + 1), new Size(a_gfx.DebugOutputView.Settings.ColumnWidths[a_iLevel], (a_iLinesCount) * a_gfx.DebugOutputView.LineHeight)), a_gfx.DebugOutputView.StringFormat);
        }

        /// <summary>
        /// When VisitStart returns false, both the children and VisitEnd are skipped.
        /// </summary>
        public void Accept(IDebugControlVisitor a_visitor)
        {
            if (a_visitor.VisitStart(this))
            {
                foreach (IRowControl control in this)
                {
                    control.Accept(a_visitor);
                }

                a_visitor.VisitEnd(this);
            }
        }
    }
}
