/*
 * Adds whether repeated tool changes are allowed, read from the config-toolchange element after
 * all base general settings.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domOptfileReader3088: domOptfileReader3087 {
		public domOptfileReader3088(INotifierInteractive a_notifier) : base(a_notifier) {}

		public override void LoadConfigGeneral(XmlNode a_root) {
			base.LoadConfigGeneral(a_root);
			var node = SelectNode(a_root, "pmp:configuration/pmp:config-toolchange");
			m_optfile.General.AllowRepeatedToolChange = ParseBool(node.GetAttribute("allowRepeatedToolChange"));
		}

	}
}
