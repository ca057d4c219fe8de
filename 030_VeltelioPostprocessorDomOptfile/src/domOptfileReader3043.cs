using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	///<summary>
	/// Reads and extracts optfiles - derived from domOptfileReader3042:
	///     * now load separate 3+2 arc flags per plane, which replace the 3042 ones
	///</summary>
	public class domOptfileReader3043 : domOptfileReader3042
	{
		#region construction
		public domOptfileReader3043(INotifierInteractive a_notifier):
			base(a_notifier)
		{
		}
		#endregion

		#region LoadConfigArcsSplines
		///<summary>
		/// Process the Arcs and Splines Section.
		///</summary>
		public override void LoadConfigArcsSplines(XmlNode a_root)
		{
			base.LoadConfigArcsSplines(a_root);
			XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-circular");
			m_optfile.ArcsSplines.Enabled3plus2WpXY = node.GetAttribute("interp_3p2_wp_xy") == "1";
			m_optfile.ArcsSplines.Enabled3plus2WpXZ = node.GetAttribute("interp_3p2_wp_xz") == "1";
			m_optfile.ArcsSplines.Enabled3plus2WpYZ = node.GetAttribute("interp_3p2_wp_yz") == "1";
			m_optfile.ArcsSplines.Enabled3plus2MxsXY = node.GetAttribute("interp_3p2_mxs_xy") == "1";
			m_optfile.ArcsSplines.Enabled3plus2MxsXZ = node.GetAttribute("interp_3p2_mxs_xz") == "1";
			m_optfile.ArcsSplines.Enabled3plus2MxsYZ = node.GetAttribute("interp_3p2_mxs_yz") == "1";
		}
		#endregion
	}
}
