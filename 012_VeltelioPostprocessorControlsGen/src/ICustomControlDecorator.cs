/*
 * Declares two paint hooks, each taking a Graphics and any number of untyped arguments.
 */
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.GeneralControls {
	public interface ICustomControlDecorator {
		void PrePaint(Graphics a_gfx, params object[] a_params);
		void PostPaint(Graphics a_gfx, params object[] a_params);

	}
}
