/*
 * Lists mouse, keyboard and drag-enter handlers in the Windows Forms sender-and-args shape, so one
 * object can take in a control's input events.
 */
using System;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls {
	public interface IController {
		void OnMouseMove(object sender, MouseEventArgs e);

		void OnMouseEnter(object sender, EventArgs e);

		void OnMouseHover(object sender, EventArgs e);

		void OnMouseLeave(object sender, EventArgs e);

		void OnMouseDown(object sender, MouseEventArgs e);

		void OnMouseUp(object sender, MouseEventArgs e);

		void OnMouseClick(object sender, MouseEventArgs e);

		void OnMouseDoubleClick(object sender, MouseEventArgs e);

		void OnMouseWheel(object sender, MouseEventArgs e);

		void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e);

		/// <summary>
		/// OnKeyDown and OnKeyUp take KeyPressEventArgs, not KeyEventArgs, so these methods cannot
		/// be attached directly to a control's KeyDown or KeyUp events.
		/// </summary>
		void OnKeyDown(object sender, KeyPressEventArgs e);

		void OnKeyPress(object sender, KeyPressEventArgs e);

		void OnKeyUp(object sender, KeyPressEventArgs e);

		void OnDragEnter(object sender, DragEventArgs drgevent);

	}

}
