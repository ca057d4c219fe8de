/*
 * Minimal output text view: enabled state, loading from a path, refresh and clear.
 */
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls {
	public interface IOutputTextControl {

		bool Enabled { get; set; }

		void LoadFile(string a_sPath);
		void Refresh();
		void Clear();
	}
}
