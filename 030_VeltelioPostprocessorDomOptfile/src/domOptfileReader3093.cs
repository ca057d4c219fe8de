/*
 * Adds position type and value to parameter and text block items, and replaces the script
 * post-load fix-ups with a fixed sequence.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domOptfileReader3093 : domOptfileReader3091 {
        public domOptfileReader3093(INotifierInteractive a_notifier) : base(a_notifier) { }

		public override domBlockItemParameter LoadBlockItemParameter(XmlElement a_node) {
			var item = base.LoadBlockItemParameter(a_node);
			// posValue is read only when posType is present. Convert.ToInt32 turns "3" into 3 but
			// throws FormatException for "3.5".
			if (item != null && a_node.HasAttribute("posType")) {
				item.PositionType = uEnum<eBlockItemPosition>.Parse(a_node.GetAttribute("posType"), true);
				if (a_node.HasAttribute("posValue"))
					item.PositionValue = System.Convert.ToInt32(a_node.GetAttribute("posValue"));
			}
			return item;
		}

		public override domBlockItemBase LoadBlockItemText(XmlElement a_node) {
			var item = base.LoadBlockItemText(a_node);
			if (item != null && a_node.HasAttribute("posType")) {
				item.PositionType = uEnum<eBlockItemPosition>.Parse(a_node.GetAttribute("posType"), true);
				if (a_node.HasAttribute("posValue"))
					item.PositionValue = System.Convert.ToInt32(a_node.GetAttribute("posValue"));
			}
			return item;
		}

		/// <summary>
		/// Does not call the base PostLoadScript, so these seven fixes, in this order, are all that
		/// run.
		/// </summary>
		public override void PostLoadScript() {
			FixScriptUnreplacedNames();
			FixScriptAxisMode();
			FixScriptFeedRateType();
			FixScriptResetMachineCoordinates();
			FixScriptXml();
			FixScriptLicenceInfo();
			FixScriptMoveType();
		}

	}
}
