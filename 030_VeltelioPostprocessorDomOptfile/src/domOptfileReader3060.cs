/*
 * Reads revision 3060 on top of the 3050 reader, adding the XML access setting from the
 * performance configuration after the base general settings.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Fundamental;
    using System;
    using System.Xml;

    public class domOptfileReader3060 : domOptfileReader3050
    {
        public domOptfileReader3060(INotifierInteractive a_notifier) : base(a_notifier)
        {
        }

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);
            XmlElement element = this.SelectNode(a_root, "pmp:configuration/pmp:config-performance");
            // The attribute must hold an integer. A missing attribute reads as an empty string,
            // which Convert.ToInt32 rejects with a FormatException.
            base.m_optfile.General.AccessToXml = (eAccessToXml) Convert.ToInt32(element.GetAttribute("xmlAccess"));
        }
    }
}
