using System;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells;

namespace Veltelio.Postprocessor.Controls.BlockListView
{
	/// <summary>
	/// Grid cell of one block item. The factory puts the item in Tag; an empty cell (a gap or the
	/// rest of a row) has no Tag. Each cell has its own view, so its highlight is its own.
	/// </summary>
	public class ItemCell : Cell
	{
		public ItemCell(object a_value)
			: base(a_value)
		{
			View = new ItemCellView();
		}

		/// <summary>
		/// A cell whose value can be edited as a_type (a text editor for strings).
		/// </summary>
		public ItemCell(object a_value, Type a_type)
			: base(a_value, a_type)
		{
			View = new ItemCellView();
		}

		public new ItemCellView View
		{
			get { return base.View as ItemCellView; }
			set { base.View = value; }
		}
	}
}
