// Stand-in for DevAge.Drawing.GraphicsCache (companion library of the vendored SourceGrid): the Graphics of one
// paint of the grid together with the brushes and pens made during it.
using System;
using System.Drawing;

namespace DevAge.Drawing
{
	public class GraphicsCache : IDisposable
	{
		public GraphicsCache(Graphics a_graphics, Rectangle a_clipRectangle)
		{
			Graphics = a_graphics;
			ClipRectangle = a_clipRectangle;
			BrushsCache = new BrushsCache();
			PensCache = new PensCache();
		}

		public Graphics Graphics { get; private set; }
		public Rectangle ClipRectangle { get; private set; }
		public BrushsCache BrushsCache { get; private set; }
		public PensCache PensCache { get; private set; }

		public void Dispose()
		{
			BrushsCache.Dispose();
			PensCache.Dispose();
		}
	}
}
