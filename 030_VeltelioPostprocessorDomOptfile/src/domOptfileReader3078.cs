/*
 * Extends basic multi-axis loading with the axis-reset attribute and two fixed defaults.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;
using Newtonsoft.Json.Linq;

namespace Veltelio.Postprocessor.Dom.Optfile {
	public class domOptfileReader3078 : domOptfileReader3077 {
        public domOptfileReader3078(INotifierInteractive a_notifier)	: base(a_notifier) {}


		public override void LoadConfigMultiaxisBasic(XmlElement a_node)
		{
			base.LoadConfigMultiaxisBasic(a_node);
			// Any value that ParseBool reads as false gives Never, and the two assignments that
			// follow overwrite whatever the base call set.
			m_optfile.Multiaxis.ResetAxes = ParseBool(a_node.GetAttribute("resetAxesBeforePure3Axis")) ? eResetAxes.BeforePure3Axis : eResetAxes.Never;
			m_optfile.Multiaxis.MaximumMachinesAngleChange = 360.0;
			m_optfile.Multiaxis.UseRotaryAxesForPositioning = true;
		}

	}

}
