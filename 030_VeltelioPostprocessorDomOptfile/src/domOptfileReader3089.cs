/*
 * Replaces the post-load fix-ups with a fixed sequence and adds drill setup and join-up settings
 * to general loading.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domOptfileReader3089 : domOptfileReader3088 {
		public domOptfileReader3089(INotifierInteractive a_notifier) : base(a_notifier) {}

		/// <summary>
		/// Does not call the base PostLoad, so this list is the complete set of fix-ups, and they
		/// run in the order written.
		/// </summary>
		public override void PostLoad() {
			FixLastBlockCrLf();
			FixWPRotaryAxes();
			FixArcCommandsState();
			FixOldFeedRateAfterCycles();
			FixJoinupWorkplane();
			FixSupportedCycles();
			FixRenamedCycleTypes();

			FixBug2630Backward();
			FixWorkplaneSource();

			FixPlaneModeReset();	//#2770
			FixProbingSupport();	//#2768
			FixRRStartEndCommands();
			FixToolLengthBlockItems();
			FixACCForToolLengthCompensation();
			FixNotInitialisableParams();
		}

		public override void LoadConfigGeneral(XmlNode a_root) {
			base.LoadConfigGeneral(a_root);
			var node = SelectNode(a_root, "pmp:configuration/pmp:config-drill-setup");
			// The drill setup position is stored on the canned-cycle settings, not on the general
			// ones.
			m_optfile.CannedCycles.SetupPosition = uEnum<eDrillingSetupPosition>.Parse(node.GetAttribute("position"), true);

			node = SelectNode("pmp:configuration/pmp:config-joinup");
			// Join-up without a tool change is read from the config-joinup element.
			m_optfile.General.JoinUpNoToolChange = ParseBool(node.GetAttribute("enableJoinupMovesNoTC"));
		}
	}
}
