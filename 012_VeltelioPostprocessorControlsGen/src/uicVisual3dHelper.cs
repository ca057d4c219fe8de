/*
 * Declares a per-character record of integer and float fields, a flags enum for choosing mouse
 * buttons, and an enum of transformation kinds.
 */
using System;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls {
	public struct uicCharacter {
		public int w, h;
		public float tx, ty, tw, th;
		public int m_i_a, m_i_c;
	}

	[Flags]
	public enum MouseScrollMode {
		None = 0,
		ByLeftButton = 1,
		ByMiddleButton = 2,
		ByRightButton = 4,
		/// <summary>
		/// ByAnyButton is 1 | 2 | 4 = 7, and Default is the same value as ByMiddleButton (2).
		/// </summary>
		ByAnyButton = ByLeftButton | ByMiddleButton | ByRightButton,
		Default = ByMiddleButton,
	}

	public enum Transformation {
		None = 0,
		Zoom,
		Rotate,
		Move,
	};
}
