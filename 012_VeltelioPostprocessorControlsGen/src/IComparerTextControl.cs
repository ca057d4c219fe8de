/*
 * Exposes two comparer text boxes of one type C, two diff rulers and a splitter.
 */
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls {
	public interface IComparerTextControl<C> where C:IComparerTextBox {

		C Control1 { get; }
		C Control2 { get; }
		uicDiffRuler DiffRuler1 { get; }
		uicDiffRuler DiffRuler2 { get; }
		uicComparerTextBoxSplitContainer TextBoxSplitter { get; }

	}
}
