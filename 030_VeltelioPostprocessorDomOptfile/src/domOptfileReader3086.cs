/*
 * Adds file-splitting settings to general configuration loading through a step that later readers
 * can override.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3086 : domOptfileReader3085
    {
		public domOptfileReader3086(INotifierInteractive a_notifier) : base(a_notifier) {}

		public override void LoadConfigGeneral(XmlNode a_root) {
			base.LoadConfigGeneral(a_root);
			LoadConfigGeneralSpliting(a_root);
		}

		/// <summary>
		/// Virtual, so a later reader can change splitting alone. The part postfix is always %part
		/// here rather than read from the file, and splitLength becomes the criterion threshold.
		/// </summary>
		protected virtual void LoadConfigGeneralSpliting(XmlNode a_root) {
			var node = SelectNode(a_root, "pmp:configuration/pmp:config-splitting");
			m_optfile.General.SplitCriterion = uEnum<eSplitCriterion>.Parse(node.GetAttribute("splitCriterion"), true);
			m_optfile.General.SplitMode = uEnum<eSplitMode>.Parse(node.GetAttribute("splitMode"), true);
			m_optfile.General.SplitCriterionThreshold = ParseDouble(node.GetAttribute("splitLength"));
			m_optfile.General.SplitPartPostfix = "%part";
		}
	}
}
