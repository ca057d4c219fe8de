// Stand-in for SourceGrid's Cells.Views.Link (vendored grid library, no registry serves it): text in the link
// colour, underlined.
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Views
{
	public class Link : Cell
	{
		private Font m_baseFont;
		private Font m_linkFont;

		public Link()
		{
			ForeColor = Color.Blue;
		}

		public override Font GetDrawingFont(GridVirtual a_grid)
		{
			Font l_font = base.GetDrawingFont(a_grid);
			if(l_font != m_baseFont)
			{
				m_baseFont = l_font;
				m_linkFont = new Font(l_font, l_font.Style | FontStyle.Underline);
			}
			return m_linkFont;
		}
	}
}
