/*
 * Reads revision 3061 on top of the 3060 reader. Vertical drilling comes from an integer
 * attribute, and the general settings add the linear unit used inside the optfile.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Fundamental;
    using System;
    using System.Xml;

    public class domOptfileReader3061 : domOptfileReader3060
    {
        public domOptfileReader3061(INotifierInteractive a_notifier) : base(a_notifier)
        {
        }

        public override void LoadConfigDrillVerticalDrilling(XmlElement a_node)
        {
            // Replaces the inherited logic: the integer attribute becomes the vertical drilling
            // axis mode, and polar drilling is given the same mode.
            base.m_optfile.CannedCycles.VerticalDrilling = (eAxisMode) Convert.ToInt32(a_node.GetAttribute("mxsVerticalDrilling"));
            base.m_optfile.CannedCycles.PolarDrillingMode = base.m_optfile.CannedCycles.VerticalDrilling;
        }

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);
            XmlElement element = this.SelectNode(a_root, "pmp:configuration/pmp:config-units");
            // Without the attribute, or with any value other than THE SAME, MM or INCH, the unit
            // setting keeps whatever the base load left.
            if (element.HasAttribute("inner-linear"))
            {
                string attribute = element.GetAttribute("inner-linear");
                if (attribute == "THE SAME")
                {
                    base.m_optfile.General.OptfileUnitsLinear = eOptfileUnitsLinear.AsOutput;
                }
                else if (attribute == "MM")
                {
                    base.m_optfile.General.OptfileUnitsLinear = eOptfileUnitsLinear.Metric;
                }
                else if (attribute == "INCH")
                {
                    base.m_optfile.General.OptfileUnitsLinear = eOptfileUnitsLinear.Imperial;
                }
            }
        }
    }
}
