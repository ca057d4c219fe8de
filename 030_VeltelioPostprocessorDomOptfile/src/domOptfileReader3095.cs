/*
 * Adds smart axis mode detection to automatic coordinate control loading, read from its own
 * configuration element after the base settings.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3095 : domOptfileReader3094
	{
        public domOptfileReader3095(INotifierInteractive a_notifier) : base(a_notifier) { }

		#region Config

		public override void LoadConfigAcc(XmlNode a_root) {
			base.LoadConfigAcc(a_root);

			var node = SelectNode("pmp:configuration/pmp:config-automatic-coordinate-control");
			m_optfile.ACC.SmartAxisModeDetection = ParseBool(node.GetAttribute("smartAxisModeDetection"));
		}

		#endregion
	}
}
