/*
 * Extends the inherited reader with three things: it reads the multiaxis feedrate calculation flag
 * before the multiaxis section loads, it leaves the post-load hook empty, and it adds the machine
 * attach point and its 3-axis tool-tip flag to the ACC settings after the inherited ACC loading.
 */
#region

using System;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics48;
using Veltelio.Postprocessor.Dom.Optfile48.Factories;
using Veltelio.Postprocessor.Fundamental;

#endregion

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public class domOptfileReader3020 : domOptfileReader3018
    {
        // sections

        public override bool PreLoadConfigMultiaxis(XmlNode a_root)
        {
            XmlElement configMa = SelectSingleNode(a_root, "pmp:configuration/pmp:config-multiaxis-feedrate");

            // Only the exact text "1" turns constant surface speed on. "0", any other value, or a
            // missing attribute (which gives an empty string) leaves it off.
            m_optfile.Multiaxis.UseConstantSurfaceSpeed = (configMa.GetAttribute("calculation").Equals("1"));

            return true;
        }

        public override void AuxPostLoadOperations()
        {
        }

        public override void LoadConfigAcc(XmlNode a_modelRoot)
        {
            base.LoadConfigAcc(a_modelRoot);

            XmlElement mapoPointNode = SelectSingleNode(a_modelRoot, "pmp:configuration/pmp:config-machine-attach-point");

            // Any value other than gauge_face or pivot falls back to ToolTip, including a missing
            // attribute.
            switch (mapoPointNode.GetAttribute("mapoPointType"))
            {
                case "gauge_face":
                    m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.GaugeFace;
                    break;

                case "pivot":
                    m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
                    break;

                default:
                    m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
                    break;
            }

            // Only "ON" in this exact case enables it, so "on" gives false.
            m_optfile.ACC.Mapo3AxisToolTip = ((mapoPointNode.GetAttribute("mapo3AxisTT") == "ON") ? true : false);
        }
    }
}
