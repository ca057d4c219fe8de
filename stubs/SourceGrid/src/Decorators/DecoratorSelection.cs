// Stand-in for SourceGrid's Decorators.DecoratorSelection (vendored grid library, no registry serves it): draws a
// selection: its ranges filled with BackColor and outlined with Border.Top, and the focused cell in FocusBackColor
// (unless its FocusStyle is None).
using System.Drawing;
using DevAge.Drawing;
using Veltelio.Postprocessor.Controls.SourceGrid.Selection;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Decorators
{
	public class DecoratorSelection : DecoratorBase
	{
		private readonly SelectionBase m_selection;

		public DecoratorSelection(SelectionBase a_selection)
		{
			m_selection = a_selection;
		}

		public override bool IntersectWith(Range range)
		{
			return m_selection.IntersectsWith(range) || range.Contains(m_selection.ActivePosition);
		}

		public override void Draw(RangePaintEventArgs e)
		{
			Graphics l_graphics = e.GraphicsCache.Graphics;
			BorderLine l_line = m_selection.Border.Top;
			foreach(Range l_range in m_selection.GetSelectionRegion().GetRanges())
			{
				Rectangle l_rect = e.Grid.RangeToRectangle(l_range);
				if(l_rect == Rectangle.Empty)
					continue;
				l_graphics.FillRectangle(e.GraphicsCache.BrushsCache.GetBrush(m_selection.BackColor), l_rect);
				if(l_line.Width > 0)
					l_graphics.DrawRectangle(e.GraphicsCache.PensCache.GetPen(l_line.Color, l_line.Width, l_line.DashStyle),
						l_rect.X, l_rect.Y, l_rect.Width - 1, l_rect.Height - 1);
			}
			if(m_selection.FocusStyle == FocusStyle.None || m_selection.ActivePosition.IsEmpty())
				return;
			Rectangle l_focus = e.Grid.PositionToRectangle(m_selection.ActivePosition);
			if(l_focus != Rectangle.Empty)
				l_graphics.FillRectangle(e.GraphicsCache.BrushsCache.GetBrush(m_selection.FocusBackColor), l_focus);
		}
	}
}
