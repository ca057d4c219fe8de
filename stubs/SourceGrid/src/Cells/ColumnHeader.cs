// Stand-in for SourceGrid's Cells.ColumnHeader (vendored grid library, no registry serves it): a header cell whose
// right edge the user can drag to resize the column. Rows are never sorted from the header: every caller switches
// AutomaticSortEnabled off.
using DevAge.Drawing;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells
{
	public class ColumnHeader : Cell
	{
		private bool m_resizeEnabled;

		public ColumnHeader(object a_value)
			: base(a_value)
		{
			View = new Views.ColumnHeader();
			ResizeEnabled = true;
		}

		public bool ResizeEnabled
		{
			get { return m_resizeEnabled; }
			set
			{
				m_resizeEnabled = value;
				if(value)
					AddController(Resizable.ResizeWidth);
				else
					RemoveController(Resizable.ResizeWidth);
			}
		}

		public bool AutomaticSortEnabled { get; set; }

		public HeaderSortStyle SortStyle { get; set; }
	}
}
