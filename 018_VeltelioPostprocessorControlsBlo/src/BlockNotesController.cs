/*
 * Subclasses the grid's button cell controller without adding behavior, and offers one shared
 * instance.
 */
using Veltelio.Postprocessor.Controls.SourceGrid;

namespace Veltelio.Postprocessor.Controls.BlockListView
{
	public class BlockNotesController : Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers.Button	
	{
		public BlockNotesController() : base()
		{
		}

		/// <summary>
		/// Shared instance, created when the class is first initialized.
		/// </summary>
		public static BlockNotesController Default = new BlockNotesController();

	}
}
