// Stand-in for SourceGrid's CellContext (vendored grid library, no registry serves it): a cell with the grid and the
// position it is used at; controllers receive it as the sender of their events.
using Veltelio.Postprocessor.Controls.SourceGrid.Cells;

namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public class CellContext
	{
		public CellContext(GridVirtual a_grid, Position a_position)
			: this(a_grid, a_position, a_grid.GetCell(a_position))
		{
		}

		public CellContext(GridVirtual a_grid, Position a_position, ICellVirtual a_cell)
		{
			Grid = a_grid;
			Position = a_position;
			Cell = a_cell;
		}

		public GridVirtual Grid { get; private set; }
		public Position Position { get; private set; }
		public ICellVirtual Cell { get; private set; }
	}
}
