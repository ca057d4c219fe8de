/*
 * Adds the last user's name, from the lastuser attribute of pmp:header/pmp:history, to the info
 * object built by the inherited LoadInfo.
 */
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3023 : domOptfileReader3022
    {
        // Add history section

        public override domInfo LoadInfo(XmlNode a_root)
        {
            domInfo info = base.LoadInfo(a_root);

            XmlElement historyNode = SelectSingleNode(a_root, "./pmp:header/pmp:history");

            info.LastUser = historyNode.GetAttribute("lastuser");

            return (info);
        }

    }
}
