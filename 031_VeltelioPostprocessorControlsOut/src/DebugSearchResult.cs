/*
 * Pairs the kind of a search hit with the selection range where it was found in the debug output.
 */
using System;
using Veltelio.Postprocessor.Controls.GeneralControls;

namespace Veltelio.Postprocessor.Controls.OutputView {
	public struct DebugSearchResult {
		public eSearchResultType Type; // Type of result received
		public uicDebugSelection Result; // Location of result

		public DebugSearchResult(eSearchResultType a_type, uicDebugSelection a_result) {
			Type = a_type;
			Result = a_result;
		}
	}
}
