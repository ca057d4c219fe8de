// Stand-in for DevAge.Drawing.BrushsCache (companion library of the vendored SourceGrid): solid brushes by colour,
// created once per paint and disposed with the GraphicsCache.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevAge.Drawing
{
	public class BrushsCache : IDisposable
	{
		private readonly Dictionary<Color, SolidBrush> m_brushes = new Dictionary<Color, SolidBrush>();

		public Brush GetBrush(Color a_color)
		{
			SolidBrush l_brush;
			if(!m_brushes.TryGetValue(a_color, out l_brush))
			{
				l_brush = new SolidBrush(a_color);
				m_brushes.Add(a_color, l_brush);
			}
			return l_brush;
		}

		public void Dispose()
		{
			foreach(SolidBrush l_brush in m_brushes.Values)
				l_brush.Dispose();
			m_brushes.Clear();
		}
	}
}
