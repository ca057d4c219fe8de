/*
 * Adds the helical and threading drill cycle expansion flags from pmp:config-drill-cycle-expansion
 * after the inherited drill settings load. Each flag is on only for the exact text "true".
 */
#region

using System.Xml;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3046 : domOptfileReader3044
    {
        #region Methods

        public override void LoadConfigDrill(XmlNode a_root)
        {
            base.LoadConfigDrill(a_root);

            XmlElement drillExpansionNode = SelectSingleNode(a_root, "pmp:configuration/pmp:config-drill-cycle-expansion");

            m_optfile.Drilling.HelicalExpansion = (drillExpansionNode.GetAttribute("helical") == "true");
            m_optfile.Drilling.ThreadingExpansion = (drillExpansionNode.GetAttribute("threading") == "true");
        }

        #endregion
    }
}
