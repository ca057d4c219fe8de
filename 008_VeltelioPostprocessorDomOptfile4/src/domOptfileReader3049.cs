/*
 * Adds the multiaxis ITV convention, read from the work plane definition, once the inherited
 * multiaxis load succeeds. It also empties the post-kinematics hook, so nothing runs there.
 */
#region

using System.Xml;
using Veltelio.Postprocessor.Dom.Kinematics48;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3049 : domOptfileReader3046
    {
        #region Methods

        public override bool LoadConfigMultiaxis(XmlNode a_root)
        {
            // When the inherited load fails, the convention is not read and false is returned.
            if (!base.LoadConfigMultiaxis(a_root))
            {
                return false;
            }


            // Multiaxis ITV convention 
            XmlElement workPlaneNode = (XmlElement)SelectSingleNode(a_root, "pmp:configuration/pmp:config-wp-definition");
            
            // Only "traditional" selects Traditional. "heid", any other text, or a missing
            // attribute all give Heid.
            switch (workPlaneNode.GetAttribute("itvConvention"))
            {
              case "traditional":
                m_optfile.Multiaxis.ItvConvention = eItvConventions.Traditional;
                break;

              case "heid":
              default:
                m_optfile.Multiaxis.ItvConvention = eItvConventions.Heid;
                break;
            }
            return true;
        }
        /// <summary>
        /// For 4.8E, the RtcpWithTooltip property belongs to the relative machine. So we can't move these files.
        /// </summary>
        public override void PostLoadKinematics()
        {
          // blank method
        }        

        #endregion
    }
}
