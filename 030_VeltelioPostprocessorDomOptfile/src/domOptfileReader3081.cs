/*
 * Adds text-case settings: one for comments in the general configuration and one for each format.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domOptfileReader3081 : domOptfileReader3080 {
        public domOptfileReader3081(INotifierInteractive a_notifier) : base(a_notifier) { }

		public override void LoadConfigGeneral(XmlNode a_root) {
			base.LoadConfigGeneral(a_root);
			var node = SelectNode(a_root, "pmp:configuration/pmp:config-comments");
			// Runs after base general loading and reads the comments element below the
			// configuration root.
			m_optfile.General.CommentsCase = uEnum<eTextCase>.Parse(node.GetAttribute("commentsCase"), true);
		}

		public override domFormat LoadFormat(XmlElement a_node, domFormatList a_list) {
			var a_format = base.LoadFormat(a_node, a_list);
			// The format returned by the base is updated in place and returned.
			a_format.TextCase = uEnum<eTextCase>.Parse(a_node.GetAttribute("textCase"), true);
			return a_format;
		}
	}
}
