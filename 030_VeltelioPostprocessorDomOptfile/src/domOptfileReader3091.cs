/*
 * Adds angle rollover handling for rotary axis parameters.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile {
    public class domOptfileReader3091 : domOptfileReader3090 {
        public domOptfileReader3091(INotifierInteractive a_notifier) : base(a_notifier) { }

		public override domParameterBase LoadParameterAxis(XmlElement a_node, string a_id, domFormat a_format) {
			var parameter = base.LoadParameterAxis(a_node, a_id, a_format);
			string value = a_node.GetAttribute("rollover");
			var rotary = parameter as domParameterRotaryAxis;
			// The attribute is ignored for non-rotary axes and when it is empty, which leaves the
			// parameter as the base loaded it.
			if (!string.IsNullOrEmpty(value) && rotary != null)
				rotary.AngleRollOver = uEnum<eAngleRollOver>.Parse(value, true);
			return parameter;
		}
	}
}
