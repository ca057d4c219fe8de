// Stand-in for SourceGrid's RangePaintEventArgs (vendored grid library, no registry serves it): what a decorator
// draws with: the grid, the graphics of the paint and the range on screen.
using System;
using DevAge.Drawing;

namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public class RangePaintEventArgs : EventArgs
	{
		public RangePaintEventArgs(GridVirtual a_grid, GraphicsCache a_graphicsCache, Range a_drawingRange)
		{
			Grid = a_grid;
			GraphicsCache = a_graphicsCache;
			DrawingRange = a_drawingRange;
		}

		public GridVirtual Grid { get; private set; }
		public GraphicsCache GraphicsCache { get; private set; }
		public Range DrawingRange { get; private set; }
	}
}
