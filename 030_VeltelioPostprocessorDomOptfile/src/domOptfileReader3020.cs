/*
 * Extends the 3018 reader with a multiaxis feed-rate flag and the machine attach point settings.
 * It also fixes the order in which PostLoad applies the shared fix-ups after an option file is
 * read.
 */
using System;
using System.IO;
using System.Xml;
using Veltelio.Postprocessor.Dom.Fundamental;
using Path = System.IO.Path;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3020 : domOptfileReader3018
    {
        public domOptfileReader3020(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        public override bool PreLoadConfigMultiaxis(XmlNode a_root)
        {
            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-multiaxis-feedrate");

            // Constant surface speed is on only when the calculation attribute is exactly "1"; any
            // other value, an absent attribute included, turns it off.
            m_optfile.Multiaxis.UseConstantSurfaceSpeed = node.GetAttribute("calculation").Equals("1");

            return true;
        }
        /// <summary>
        /// The fixes run in this fixed sequence on the loaded m_optfile; FixNotInitialisableParams
        /// runs after all of them, so it sees every change they made.
        /// </summary>
        public override void PostLoad()
        {
            FixInnerLinearUnits();
            FixKinematicsForImperalOptfile();
            FixLastBlockCrLf();
            Fix3AxisAcc();
            FixToolpathEndAxisModeBefore3060();
            FixWPRotaryAxes();
            FixJoinupSegmentCommands();
            FixArcCommandsState();
            FixOldFeedRateAfterCycles();
            FixJoinupWorkplane();
            FixSupportedCycles();
            FixRenamedCycleTypes();

            FixBug2630Backward();
            FixWorkplaneSource();

            FixPlaneModeReset();
            FixProbingSupport();
            FixRRStartEndCommands();
            FixToolLengthBlockItems();
            FixACCForToolLengthCompensation();

            FixNotInitialisableParams();
        }

        public override void LoadConfigAcc(XmlNode a_modelRoot)
        {
            // The base settings load first; the attach point is then read from its own
            // configuration element.
            base.LoadConfigAcc(a_modelRoot);

            XmlElement node = SelectNode(a_modelRoot, "pmp:configuration/pmp:config-machine-attach-point");

            // "gauge_face" and "pivot" select those points; any other value, an absent attribute
            // included, falls back to ToolTip.
            switch(node.GetAttribute("mapoPointType"))
            {
                case "gauge_face":
                    {
                        m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.GaugeFace;
                        break;
                    }
                case "pivot":
                    {
                        m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
                        break;
                    }
                default:
                    {
                        m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
                        break;
                    }
            }

            // Only the exact text "ON" sets the 3-axis tool-tip flag.
            m_optfile.ACC.Mapo3AxisToolTip = node.GetAttribute("mapo3AxisTT") == "ON";
        }
    }
}
