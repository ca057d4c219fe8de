/*
 * Adds the general text case from the config-format element, set after every base general setting,
 * including the comments case.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domOptfileReader3083 : domOptfileReader3082 {
		public domOptfileReader3083(INotifierInteractive a_notifier) : base(a_notifier) {}

		public override void LoadConfigGeneral(XmlNode a_root) {
			base.LoadConfigGeneral(a_root);
			var node = SelectNode(a_root, "pmp:configuration/pmp:config-format");
			m_optfile.General.TextCase = uEnum<eTextCase>.Parse(node.GetAttribute("textCase"), true);
		}
	}
}
