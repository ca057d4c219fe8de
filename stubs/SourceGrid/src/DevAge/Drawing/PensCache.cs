// Stand-in for DevAge.Drawing.PensCache (companion library of the vendored SourceGrid): pens by colour, width and
// dash style, created once per paint and disposed with the GraphicsCache.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevAge.Drawing
{
	public class PensCache : IDisposable
	{
		private readonly Dictionary<Tuple<Color, float, DashStyle>, Pen> m_pens = new Dictionary<Tuple<Color, float, DashStyle>, Pen>();

		public Pen GetPen(Color a_color, float a_width, DashStyle a_dashStyle)
		{
			Tuple<Color, float, DashStyle> l_key = Tuple.Create(a_color, a_width, a_dashStyle);
			Pen l_pen;
			if(!m_pens.TryGetValue(l_key, out l_pen))
			{
				l_pen = new Pen(a_color, a_width);
				l_pen.DashStyle = a_dashStyle;
				m_pens.Add(l_key, l_pen);
			}
			return l_pen;
		}

		public void Dispose()
		{
			foreach(Pen l_pen in m_pens.Values)
				l_pen.Dispose();
			m_pens.Clear();
		}
	}
}
