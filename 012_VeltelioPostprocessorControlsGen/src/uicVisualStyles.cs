/*
 * Holds a fixed palette of text and item styles, each built from a system text color and a second
 * color, behind static read-only properties. The styles are created once by the static field
 * initializers when the class is first used, so every read of a property returns the same shared
 * instance. The instance constructor adds nothing, and all members are static.
 */
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.GeneralControls {
	public class uicVisualStyles {
		/// <summary>
		/// Selected text uses the system highlight pair; the inactive variant below keeps
		/// HighlightText but moves the background to ControlDark.
		/// </summary>
		private static uicVisualStyle m_textStyleSelected
			= new uicVisualStyle(SystemColors.HighlightText, SystemColors.Highlight);
		private static uicVisualStyle m_textStyleSelectedInactive
			= new uicVisualStyle(SystemColors.HighlightText, SystemColors.ControlDark);
		private static uicVisualStyle m_textStyleNormal
			= new uicVisualStyle(SystemColors.WindowText, SystemColors.Window);
		/// <summary>
		/// The item styles all use WindowText with fixed RGB backgrounds; three-argument FromArgb
		/// gives them full alpha, 255.
		/// </summary>
		private static uicVisualStyle m_textItemStyle
			= new uicVisualStyle(SystemColors.WindowText, Color.FromArgb(163, 240, 170));
		private static uicVisualStyle m_parameterItemStyle
			= new uicVisualStyle(SystemColors.WindowText, Color.FromArgb(224, 226, 241));
		private static uicVisualStyle m_tableItemStyle
			= new uicVisualStyle(SystemColors.WindowText, Color.FromArgb(248, 146, 230));
		private static uicVisualStyle m_nestedTextItemStyle
			= new uicVisualStyle(SystemColors.WindowText, Color.FromArgb(227, 255, 175));
		private static uicVisualStyle m_commentItemStyle
			= new uicVisualStyle(SystemColors.WindowText, Color.FromArgb(168, 239, 239));
		/// <summary>
		/// The four-argument FromArgb puts alpha first, so this background has alpha 35 of 255 and
		/// is mostly transparent, unlike the other item styles.
		/// </summary>
		private static uicVisualStyle m_highlightedItemStyle
			= new uicVisualStyle(SystemColors.WindowText, Color.FromArgb(35, 10, 36, 106));
		private static uicVisualStyle m_scriptItemStyle
			= new uicVisualStyle(SystemColors.WindowText, Color.FromArgb(169, 168, 91));

		public static uicVisualStyle TextStyleSelected {
			get { return m_textStyleSelected; }
		}

		public static uicVisualStyle TextStyleSelectedInactive {
			get { return m_textStyleSelectedInactive; }
		}

		public static uicVisualStyle TextStyleNormal {
			get { return m_textStyleNormal; }
		}

		public static uicVisualStyle TextItemStyle {
			get { return m_textItemStyle; }
		}

		public static uicVisualStyle ParameterItemStyle {
			get { return m_parameterItemStyle; }
		}

		public static uicVisualStyle TableItemStyle {
			get { return m_tableItemStyle; }
		}

		public static uicVisualStyle NestedTextStyle {
			get { return m_nestedTextItemStyle; }
		}


		public static uicVisualStyle CommentItemStyle {
			get { return m_commentItemStyle; }
		}


		public static uicVisualStyle HighlightedItemStyle {
			get { return m_highlightedItemStyle; }
		}


		public static uicVisualStyle ScriptItemStyle {
			get { return m_scriptItemStyle; }
		}

		/// <summary>
		/// Nothing is set here, because all of the styles are static and shared rather than held by
		/// an instance.
		/// </summary>
		public uicVisualStyles() {
		}
	}	

}
