/*
 * Adds optional script hooks to script loading, one run before postprocessing and one after.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domOptfileReader3079 : domOptfileReader3078 {
        public domOptfileReader3079(INotifierInteractive a_notifier) : base(a_notifier) { }

        public override void LoadScript(XmlNode a_modelRoot) {
			base.LoadScript(a_modelRoot);

			var node = SelectNode(a_modelRoot, "pmp:script");
			// Without a script element, the base result stands unchanged.
			if(node == null)
				return;

			string value = node.GetAttribute("beforePostprocessing");
			// An empty attribute keeps the value already on the script rather than clearing it.
			if (!string.IsNullOrEmpty(value))
				m_optfile.Script.OnBeforePostprocessing = value;

			value = node.GetAttribute("afterPostprocessing");
			if (!string.IsNullOrEmpty(value))
				m_optfile.Script.OnAfterPostprocessing = value;
		}
	}
}
