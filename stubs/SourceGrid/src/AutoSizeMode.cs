// Stand-in for SourceGrid's AutoSizeMode (vendored grid library, no registry serves it): how a column's width may
// change: by the user's drag (EnableResize), by stretching to the grid's width (EnableStretch), by measuring its
// cells (EnableAutoSize), measuring only the displayed rows (DisplayedCells).
using System;

namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	[Flags]
	public enum AutoSizeMode
	{
		None = 0,
		EnableResize = 1,
		EnableStretch = 2,
		EnableAutoSize = 4,
		DisplayedCells = 8,
		Default = EnableResize | EnableStretch | EnableAutoSize
	}
}
