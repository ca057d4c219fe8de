/*
 * Adds angle-style settings for arcs and for workplane Euler angles.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domOptfileReader3082 : domOptfileReader3081 {
		public domOptfileReader3082(INotifierInteractive a_notifier) : base(a_notifier) {}

		public override void LoadConfigArcsSplines(XmlNode a_root) {
			base.LoadConfigArcsSplines(a_root);
			var node = SelectNode(a_root, "pmp:configuration/pmp:config-circular");
			// Sets the arc angle style, which is kept separate from the Euler style read in
			// LoadConfigMultiaxis.
			m_optfile.ArcsSplines.ArcAngleStyle = uEnum<eAngleStyles>.Parse(node.GetAttribute("angleStyle"), true);
		}

		public override bool LoadConfigMultiaxis(XmlNode a_root) {
			// When the base reports that multi-axis configuration did not load, this returns false
			// before reading the workplane element.
			if (!base.LoadConfigMultiaxis(a_root))
				return false;

			var node = SelectNode(a_root, "pmp:configuration/pmp:config-wp-definition");
			m_optfile.Multiaxis.EulerAngleStyle = uEnum<eAngleStyles>.Parse(node.GetAttribute("angleStyle"), true);
			return true;
		}
	}
}
