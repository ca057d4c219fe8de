// Stand-in for SourceGrid's Cells.ICell (vendored grid library, no registry serves it): a cell placed in a Grid, with
// its value, spans and place.
namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells
{
	public interface ICell : ICellVirtual
	{
		object Value { get; set; }
		object Tag { get; set; }
		System.Drawing.Image Image { get; set; }
		int RowSpan { get; set; }
		int ColumnSpan { get; set; }
		RowInfo Row { get; }
		ColumnInfo Column { get; }
		Range Range { get; }
		Grid Grid { get; }
	}
}
