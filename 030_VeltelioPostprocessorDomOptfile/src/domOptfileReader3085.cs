/*
 * Adds full-circle support to arc and spline loading.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3085 : domOptfileReader3083
    {
		public domOptfileReader3085(INotifierInteractive a_notifier) : base(a_notifier) {}

		public override void LoadConfigArcsSplines(XmlNode a_root) {
			base.LoadConfigArcsSplines(a_root);
			var node = SelectNode(a_root, "pmp:configuration/pmp:config-circular");
			// Convert.ToBoolean accepts only true or false, in any letter case, and throws
			// FormatException for other text, including an empty value.
			m_optfile.ArcsSplines.FullCircleSupport = System.Convert.ToBoolean(node.GetAttribute("fullCircleSupport"));
		}
	}
}
