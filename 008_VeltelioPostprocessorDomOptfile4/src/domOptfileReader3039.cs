/*
 * Adds the minimum arc height after the inherited arc and spline settings load. StringToDouble
 * parses it from the minHeight attribute of pmp:config-circular.
 */
#region

using System.Xml;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    // minHeight xml attribute added to config-circular tag.

    public class domOptfileReader3039 : domOptfileReader3038
    {
        #region Methods

        public override void LoadConfigArcsSplines(XmlNode a_node)
        {
            base.LoadConfigArcsSplines(a_node);

            m_optfile.ArcsSplines.MinHeight = StringToDouble(SelectSingleNode(a_node, "pmp:configuration/pmp:config-circular").GetAttribute("minHeight"));
        }

        #endregion
    }
}
