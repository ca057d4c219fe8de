/*
 * Outcome of a search; Failed and Canceled take the implicit values 1 and 2.
 */
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls {
	public enum eSearchResultType {
		Successful = 0,
		Failed,
		Canceled
	}
}
