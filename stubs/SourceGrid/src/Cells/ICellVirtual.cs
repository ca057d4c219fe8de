// Stand-in for SourceGrid's Cells.ICellVirtual (vendored grid library, no registry serves it): what every cell has:
// the view that draws it, its controllers and its editor.
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Editors;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Views;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells
{
	public interface ICellVirtual
	{
		IView View { get; set; }
		ControllerContainer Controller { get; }
		EditorBase Editor { get; set; }
	}
}
