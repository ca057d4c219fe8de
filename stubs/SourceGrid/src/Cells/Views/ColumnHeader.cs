// Stand-in for SourceGrid's Cells.Views.ColumnHeader (vendored grid library, no registry serves it): the header look:
// control colour with a raised edge.
using System.Drawing;
using DevAge.Drawing;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells.Views
{
	public class ColumnHeader : Cell
	{
		public ColumnHeader()
		{
			BackColor = SystemColors.Control;
			ForeColor = SystemColors.ControlText;
			Border = new RectangleBorder(new BorderLine(SystemColors.ControlLightLight, 1), new BorderLine(SystemColors.ControlDark, 1),
				new BorderLine(SystemColors.ControlDark, 1), new BorderLine(SystemColors.ControlLightLight, 1));
		}
	}
}
