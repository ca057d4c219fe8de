/*
 * Reads each of the six 3+2 interpolation plane flags from its own attribute of
 * pmp:config-circular, after the inherited arc and spline loading.
 */
#region

using System.Xml;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3043 : domOptfileReader3042
    {
        // separate 3+2 circle and splines configuration options

        #region Methods

        public override void LoadConfigArcsSplines(XmlNode a_root)
        {
            base.LoadConfigArcsSplines(a_root);
            XmlElement arcNode = SelectSingleNode(a_root, "pmp:configuration/pmp:config-circular");

            // These direct assignments replace whatever the inherited method set, including the
            // values it combined from the two shared switches. Only "1" enables a plane.
            m_optfile.ArcsSplines.Enabled3plus2WpXY = (arcNode.GetAttribute("interp_3p2_wp_xy") == "1");
            m_optfile.ArcsSplines.Enabled3plus2WpXZ = (arcNode.GetAttribute("interp_3p2_wp_xz") == "1");
            m_optfile.ArcsSplines.Enabled3plus2WpYZ = (arcNode.GetAttribute("interp_3p2_wp_yz") == "1");
            m_optfile.ArcsSplines.Enabled3plus2MxsXY = (arcNode.GetAttribute("interp_3p2_mxs_xy") == "1");
            m_optfile.ArcsSplines.Enabled3plus2MxsXZ = (arcNode.GetAttribute("interp_3p2_mxs_xz") == "1");
            m_optfile.ArcsSplines.Enabled3plus2MxsYZ = (arcNode.GetAttribute("interp_3p2_mxs_yz") == "1");
        }

        #endregion
    }
}
