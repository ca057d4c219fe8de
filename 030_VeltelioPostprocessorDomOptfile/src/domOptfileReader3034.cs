using System;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	///<summary>
	/// Reads and extracts optfiles - derived from domOptfileReader3033:
	///     * now load the duration format
	///</summary>
	public class domOptfileReader3034 : domOptfileReader3033
	{
		#region construction
		public domOptfileReader3034(INotifierInteractive a_notifier):
			base(a_notifier)
		{
		}
		#endregion

		#region eDurationFormat
		///<summary>
		/// Duration formats as stored in the optfile
		///</summary>
		protected enum eDurationFormat
		{
			Numeric = 0,
			HoursMinSec = 1,
			MinSec = 2,
			Sec = 3,
		}
		#endregion

		#region ConvertDurationFormat
		///<summary>
		/// Convert the stored duration format into a format string
		///</summary>
		///<param name="a_value"></param>
		///<returns>The format string</returns>
		protected virtual string ConvertDurationFormat(string a_value)
		{
			// The stored value may be the number or the enum name; HoursMinSec and any unmatched
			// value fall back to the general default format.
			switch (uEnum<eDurationFormat>.Parse(a_value, true))
			{
				case eDurationFormat.MinSec:
					return "mm 'min' s 'sec'";
				case eDurationFormat.Numeric:
					return "Numeric";
				case eDurationFormat.Sec:
					return "ss 'sec'";
				default:
					return domGeneral.DefaultDurationFormat;
			}
		}
		#endregion

		#region LoadConfigGeneral
		///<summary>
		/// Process the General Setup page Section.
		///</summary>
		public override void LoadConfigGeneral(XmlNode a_modelRoot)
		{
			base.LoadConfigGeneral(a_modelRoot);
			XmlElement node = SelectNode(a_modelRoot, "pmp:configuration/pmp:config-duration-format");
			// The element is expected in every file of this version; a missing one makes node null
			// and the read throws.
			m_optfile.General.DurationFormat = ConvertDurationFormat(node.GetAttribute("value"));
		}
		#endregion
	}
}
