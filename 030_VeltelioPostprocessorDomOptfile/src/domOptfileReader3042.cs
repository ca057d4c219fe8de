using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	///<summary>
	/// Reads and extracts optfiles - derived from domOptfileReader3041:
	///     * now load one 3+2 workplane and one 3+2 multiaxis arc flag for all planes
	///</summary>
	public class domOptfileReader3042 : domOptfileReader3041
	{
		#region construction
		public domOptfileReader3042(INotifierInteractive a_notifier):
			base(a_notifier)
		{
		}
		#endregion

		#region LoadConfigArcsSplines
		///<summary>
		/// Process the Arcs and Splines Section. A plane the base left off stays off; the file flag
		/// can only clear a plane, never enable it.
		///</summary>
		public override void LoadConfigArcsSplines(XmlNode a_root)
		{
			base.LoadConfigArcsSplines(a_root);
			XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-circular");
			bool wpEnabled = node.GetAttribute("interp_3p2_WP") == "1";
			bool mxsEnabled = node.GetAttribute("interp_3p2_MXS") == "1";
			m_optfile.ArcsSplines.Enabled3plus2WpXY = m_optfile.ArcsSplines.Enabled3plus2WpXY && wpEnabled;
			m_optfile.ArcsSplines.Enabled3plus2WpXZ = m_optfile.ArcsSplines.Enabled3plus2WpXZ && wpEnabled;
			m_optfile.ArcsSplines.Enabled3plus2WpYZ = m_optfile.ArcsSplines.Enabled3plus2WpYZ && wpEnabled;
			m_optfile.ArcsSplines.Enabled3plus2MxsXY = m_optfile.ArcsSplines.Enabled3plus2MxsXY && mxsEnabled;
			m_optfile.ArcsSplines.Enabled3plus2MxsXZ = m_optfile.ArcsSplines.Enabled3plus2MxsXZ && mxsEnabled;
			m_optfile.ArcsSplines.Enabled3plus2MxsYZ = m_optfile.ArcsSplines.Enabled3plus2MxsYZ && mxsEnabled;
		}
		#endregion
	}
}
