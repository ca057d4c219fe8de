// Stand-in for SourceGrid's Cells.Controllers.Resizable (vendored grid library, no registry serves it): lets the
// user drag the right edge of a header cell to resize a column that allows it (AutoSizeMode.EnableResize); the
// columns then raise ColumnWidthChanged.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers
{
	public class Resizable : ControllerBase
	{
		private const int c_edge = 3;

		public static readonly Resizable ResizeWidth = new Resizable();

		private ColumnInfo m_column;
		private int m_startX;
		private int m_startWidth;
		private bool m_cursorSet;

		public override void OnMouseMove(CellContext sender, MouseEventArgs e)
		{
			base.OnMouseMove(sender, e);
			GridVirtual l_grid = sender.Grid;
			if(m_column != null && e.Button == MouseButtons.Left)
			{
				int l_width = Math.Max(l_grid.MinimumWidth, m_startWidth + e.X - m_startX);
				if(l_width != m_column.Width)
				{
					m_column.Width = l_width;
					m_column.Owner.OnColumnWidthChanged(m_column);
				}
				return;
			}
			bool l_onEdge = EdgeColumn(sender, e.Location) != null;
			if(l_onEdge)
			{
				l_grid.Cursor = Cursors.VSplit;
				m_cursorSet = true;
			}
			else if(m_cursorSet)
			{
				l_grid.Cursor = l_grid.NormalCursor;
				m_cursorSet = false;
			}
		}

		public override void OnMouseLeave(CellContext sender, EventArgs e)
		{
			base.OnMouseLeave(sender, e);
			if(m_cursorSet && m_column == null)
			{
				sender.Grid.Cursor = sender.Grid.NormalCursor;
				m_cursorSet = false;
			}
		}

		public override void OnMouseDown(CellContext sender, MouseEventArgs e)
		{
			base.OnMouseDown(sender, e);
			if(e.Button != MouseButtons.Left)
				return;
			m_column = EdgeColumn(sender, e.Location);
			if(m_column == null)
				return;
			m_startX = e.X;
			m_startWidth = m_column.Width;
		}

		public override void OnMouseUp(CellContext sender, MouseEventArgs e)
		{
			base.OnMouseUp(sender, e);
			m_column = null;
		}

		/// <summary>The column whose right edge is under the mouse, if it may be resized.</summary>
		private static ColumnInfo EdgeColumn(CellContext a_context, Point a_point)
		{
			Rectangle l_rect = a_context.Grid.PositionToRectangle(a_context.Position);
			if(l_rect == Rectangle.Empty || Math.Abs(a_point.X - l_rect.Right) > c_edge)
				return null;
			Range l_range = a_context.Grid.PositionToCellRange(a_context.Position);
			ColumnInfo l_column = a_context.Grid.Columns[Math.Min(l_range.End.Column, a_context.Grid.Columns.Count - 1)];
			return (l_column.AutoSizeMode & AutoSizeMode.EnableResize) != 0 ? l_column : null;
		}
	}
}
