/*
 * Reads the multiaxis workplane source from the configuration's workplane definition element for
 * this file version.
 */
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3133 : domOptfileReader3132
    {
        public domOptfileReader3133(INotifierInteractive a_notifier) : base(a_notifier)
        {
        }
        protected override void LoadConfigMultiaxisWorkplaneSource(XmlNode a_root)
        {
            XmlElement config_wp = SelectNode(a_root, @"pmp:configuration/pmp:config-wp-definition");
            // The attribute text is parsed into eWorkplaneSource and stored on the option file's
            // multiaxis settings.
            m_optfile.Multiaxis.WorkplaneSource = uEnum<eWorkplaneSource>.Parse(config_wp.GetAttribute("workplaneSource"), true);
        }
    }
}
