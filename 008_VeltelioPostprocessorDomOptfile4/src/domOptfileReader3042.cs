/*
 * Reads two 3+2 interpolation switches, one for WP and one for MXS. Each switch is applied to all
 * three of its plane flags: XY, XZ and YZ.
 */
#region

using System.Xml;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3042 : domOptfileReader3041
    {
        #region Methods

        public override void LoadConfigArcsSplines(XmlNode a_root)
        {
            base.LoadConfigArcsSplines(a_root);
            XmlElement arcNode = SelectSingleNode(a_root, "pmp:configuration/pmp:config-circular");
            // Only "1" enables a switch. Each plane flag is then ANDed with its switch: a flag
            // that is already false stays false, and a true flag takes the switch's value. For
            // example, XY true with interp_3p2_WP "0" gives false.
            bool wpEnabled = arcNode.GetAttribute("interp_3p2_WP") == "1";
            bool mxsEnabled = arcNode.GetAttribute("interp_3p2_MXS") == "1";

            // store on new setting, above enable flag must be true (which is default)

            m_optfile.ArcsSplines.Enabled3plus2WpXY = (!m_optfile.ArcsSplines.Enabled3plus2WpXY) ? false : wpEnabled;
            m_optfile.ArcsSplines.Enabled3plus2WpXZ = (!m_optfile.ArcsSplines.Enabled3plus2WpXZ) ? false : wpEnabled;
            m_optfile.ArcsSplines.Enabled3plus2WpYZ = (!m_optfile.ArcsSplines.Enabled3plus2WpYZ) ? false : wpEnabled;

            // The MXS flags follow the same rule, using the MXS switch.
            m_optfile.ArcsSplines.Enabled3plus2MxsXY = (!m_optfile.ArcsSplines.Enabled3plus2MxsXY) ? false : mxsEnabled;
            m_optfile.ArcsSplines.Enabled3plus2MxsXZ = (!m_optfile.ArcsSplines.Enabled3plus2MxsXZ) ? false : mxsEnabled;
            m_optfile.ArcsSplines.Enabled3plus2MxsYZ = (!m_optfile.ArcsSplines.Enabled3plus2MxsYZ) ? false : mxsEnabled;
        }

        #endregion
    }
}
