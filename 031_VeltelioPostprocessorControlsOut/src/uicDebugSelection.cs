/*
 * Holds the start and end positions of a selection in the debug output. The single-position
 * constructor makes a zero-width selection at that point, and the parameterless one makes an empty
 * selection.
 */
namespace Veltelio.Postprocessor.Controls.OutputView {
	public class uicDebugSelection {


		public uicDebugSelection() : this(uicDebugSelectionPosition.Empty) { }
		public uicDebugSelection(uicDebugSelectionPosition a_start) : this(a_start, a_start) { }


		private uicDebugSelectionPosition m_start = uicDebugSelectionPosition.Empty;
		private uicDebugSelectionPosition m_end = uicDebugSelectionPosition.Empty;
		public uicDebugSelection(uicDebugSelectionPosition a_start, uicDebugSelectionPosition a_end) {
			Start = a_start;
			End = a_end;
		}


		/// <summary>
		/// Builds a new instance on each access, so changing one returned selection never alters
		/// another.
		/// </summary>
		public static uicDebugSelection Empty => new uicDebugSelection();


		/// <summary>
		/// Counts as empty only when both ends are Empty, so a selection with just one end set is
		/// not empty.
		/// </summary>
		public bool IsEmpty => Start == uicDebugSelectionPosition.Empty && End == uicDebugSelectionPosition.Empty;


		public uicDebugSelectionPosition Start {
			get => m_start;
			set => m_start = value;
		}
		public uicDebugSelectionPosition End {
			get => m_end;
			set => m_end = value;
		}
	}
}
