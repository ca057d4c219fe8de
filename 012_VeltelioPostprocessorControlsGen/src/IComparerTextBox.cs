/*
 * Declares what a text box must expose to take part in a side-by-side comparison: its scroll bars,
 * line geometry and visible range, its line list, and a settable list of block differences, plus
 * clearing and view refresh.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.GeneralControls {
	public interface IComparerTextBox {

		HScrollBar HScrollBar { get; }
		VScrollBar VScrollBar { get; }
		int TopVisibleLinePosition { get; }
		uicTextLineInfo TopVisibleLine { get; }
		uicOutputDataList<uicTextLineInfo> Lines { get; }
		int VisibleLinesCount { get; }
		List<uicComparisonTextBlockDiff> DiffItemList { get; set; }
		int LineHeight { get; }
		Padding Margin { get; set; }
		Rectangle ClientAreaRectangle { get; }
		Rectangle ClientRectangle { get; }

		void Clear();
		void UpdateView(bool a_needUpdateData);
	}

	
}
