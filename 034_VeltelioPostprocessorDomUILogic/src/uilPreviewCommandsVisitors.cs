/*
 * Seeds a preview storage with the parameters each command family needs and a preview value for
 * each one. Every visitor overrides AddCompulsoryItems and looks up optfile parameters by Id
 * through its parent. It then hands each parameter and a text value to the storage's
 * AddCompulsoryItem. The cycles visitor also keeps the command it was built for and picks extra
 * items and a cycle-type string from that command's Id. In uilPrvStorage, AddCompulsoryItem
 * overwrites the value of a parameter already present, so the later calls in a method win over
 * earlier ones for the same Id.
 */
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.UILogic
{
    /// <summary>
    /// Visitor для работы с командами настройки системы координат
    /// </summary>
    public class uilPrvCommandCIVisitor : uilPrvCommandsVisitor
    {
        public uilPrvCommandCIVisitor(uilPrvStorageFiller a_parent) : base(a_parent) { }

        /// <summary>
        /// Gives the coordinate-system command a full set of values so the preview can be drawn:
        /// plane "XY", point A (0, 0, 1), point B (10, 0, 10), vector I/J/K (10, 0, 0) and RD 10.
        /// The two-argument overload marks each item Standard in uilPrvStorage.
        /// </summary>
        public override void AddCompulsoryItems()
        {
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["PL"], "XY");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["XA"], "0.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["YA"], "0.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["ZA"], "1.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["XB"], "10.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["YB"], "0.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["ZB"], "10.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["I"], "10.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["J"], "0.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["K"], "0.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["RD"], "10.0");
        }
    }
    /// <summary>
    /// Supplies fixed preview values for the OT command: the DA, DR, DC, DO and DM values plus a B
    /// point at (0, 0, -100), each added as a Standard item.
    /// </summary>
    public class uilPrvCommandOTVisitor : uilPrvCommandsVisitor
    {
        public uilPrvCommandOTVisitor(uilPrvStorageFiller a_parent) : base(a_parent) { }
        public override void AddCompulsoryItems()
		{
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DA"], "50.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DR"], "100.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DC"], "50.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DO"], "7.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DM"], "50.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["BX"], "0.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["BY"], "0.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["BZ"], "-100.0");
		}
	}
    /// <summary>
    /// Uses the same DA to DM values and B point as the OT visitor. It adds a V vector pointing
    /// down the negative axis (0, 0, -1) and a C point at (0, 0, -50).
    /// </summary>
    public class uilPrvCommandOCVisitor : uilPrvCommandsVisitor
    {
        public uilPrvCommandOCVisitor(uilPrvStorageFiller a_parent) : base(a_parent) { }
        public override void AddCompulsoryItems()
		{
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DA"], "50.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DR"], "100.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DC"], "50.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DO"], "7.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DM"], "50.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["VI"], "0.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["VJ"], "0.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["VK"], "-1.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["BX"], "0.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["BY"], "0.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["BZ"], "-100.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["CX"], "0.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["CY"], "0.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["CZ"], "-50.0");
		}
	}
    public class uilPrvToolChangeCommandsVisitor : uilPrvCommandsVisitor
    {
        public uilPrvToolChangeCommandsVisitor(uilPrvStorageFiller a_parent) : base(a_parent) { }
        public override void AddCompulsoryItems()
		{
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["TN"], "1.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["TL"], "50.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["TD"], "10.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["TS"], "preview_tool");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["TI"], "5.0");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["TT"], "BALLNOSED");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["TO"], "CENTRE");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["TB"], "1");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["TR"], "1");
			m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["TX"], "0");
		}
    }
    /// <summary>
    /// Fills the items for the drilling, boring and thread-milling cycle commands. Which items are
    /// added, and the value of SJ, depend on the Id of the command passed to the constructor.
    /// </summary>
    public class uilPrvCyclesSetupCommandsVisitor : uilPrvCommandsVisitor
    {
        /// <summary>
        /// Keeps the command so that AddCompulsoryItems can branch on its Id; the base constructor
        /// handles the parent.
        /// </summary>
        public uilPrvCyclesSetupCommandsVisitor(uilPrvStorageFiller a_parent, domCommandBase a_command)
            : base(a_parent)
        {
            m_command = a_command;
        }
        public override void AddCompulsoryItems()
        {
            // These eight items are added for every command Id, before any Id-specific ones.
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DT"], "120.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["CP"], "5.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["CF"], "500.0");


            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["BT"], "20.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DW"], "0.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["HD"], "10.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["RT"], "5.0");
            m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["Z"], "0.0");


            // For "CS", SJ is added first with "SINGLE_PECKING" as a Subset item, because the
            // false flag picks Subset rather than Fictive. "CS" has no case in the switch below,
            // so this value stays.
            if (m_command.Id == "CS")
            {
                m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["SJ"], "SINGLE_PECKING", false);
                m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["FD"], "40.0");
                m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DI"], "20.0");
                m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DQ"], "5");
            }
            else
            {
                m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["FD"], "40.0");
                m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DI"], "20.0");
                m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["DQ"], "5");
            }

            // localStr stays empty for any Id the switch does not list. The check at the end then
            // leaves SJ alone, or, outside the CS case, never adds it.
            var localStr = string.Empty;
            // Maps each cycle Id to the cycle-type text written into SJ. For example, "CT" gives
            // "TAPPING" and "DCF" gives "EXTERNAL_THREAD_MILL_RIGHT_CLIMB"; the Id "SJ" itself
            // maps to "CYCLE_3".
            switch (m_command.Id)
            {
                case "CD":
                    localStr = "DEEP_DRILL";
                    break;
                case "CE":
                    localStr = "DEEP_DRILL_2";
                    break;
                case "CB":
                    localStr = "BREAK_CHIP";
                    break;
                case "CT":
                    localStr = "TAPPING";
                    break;
                case "CA":
                    localStr = "RIGID_TAPPING";
                    break;
                case "CTL":
                    localStr = "TAPPING_CCW";
                    break;
                case "CAL":
                    localStr = "RIGID_TAPPING_CCW";
                    break;
                case "CH":
                    localStr = "HELICAL";
                    break;
                case "CG":
                    localStr = "REVERSE_HELICAL";
                    break;
                case "BA":
                    localStr = "REAM";
                    break;
                case "BB":
                    localStr = "COUNTER_BORE";
                    break;
                case "BC":
                    localStr = "BORE_3";
                    break;
                case "BD":
                    localStr = "BORE_4";
                    break;
                case "BE":
                    localStr = "BORE_5";
                    break;
                case "SA":
                    localStr = "HELICAL_CLOCKWISE";
                    break;
                case "SC":
                    localStr = "REVERSE_HELICAL_CW";
                    break;
                case "SD":
                    localStr = "PROFILE";
                    break;
                case "SF":
                    localStr = "PROFILE_CW";
                    break;
                case "SG":
                    localStr = "FINE_BORING";
                    break;
                case "SH":
                    localStr = "CYCLE_1";
                    break;
                case "SI":
                    localStr = "CYCLE_2";
                    break;
                case "SJ":
                    localStr = "CYCLE_3";
                    break;
                case "SK":
                    localStr = "CYCLE_4";
                    break;
                case "SL":
                    localStr = "CYCLE_5";
                    break;
                case "UCC":
                    localStr = "THREAD_MILL_RIGHT_CLIMB";
                    break;
                case "UCW":
                    localStr = "THREAD_MILL_LEFT_CONVENTIONAL";
                    break;
                case "DCC":
                    localStr = "THREAD_MILL_LEFT_CLIMB";
                    break;
                case "DCW":
                    localStr = "THREAD_MILL_RIGHT_CONVENTIONAL";
                    break;
                case "DCA":
                    localStr = "EXTERNAL_THREAD_MILL_RIGHT_CONVENTIONAL";
                    break;
                case "DCB":
                    localStr = "EXTERNAL_THREAD_MILL_LEFT_CLIMB";
                    break;
                case "DCE":
                    localStr = "EXTERNAL_THREAD_MILL_LEFT_CONVENTIONAL";
                    break;
                case "DCF":
                    localStr = "EXTERNAL_THREAD_MILL_RIGHT_CLIMB";
                    break;
            }
            // Only tapping, helical and thread-mill Ids get the PT item.
            if (m_command.Id == "CT" || m_command.Id == "CA" ||
                m_command.Id == "CTL" || m_command.Id == "CAL" ||
                m_command.Id == "CH" || m_command.Id == "CG" ||
                m_command.Id == "SA" || m_command.Id == "SC" ||
                m_command.Id == "UCC" || m_command.Id == "UCW" || m_command.Id == "DCC" || m_command.Id == "DCW" ||
                m_command.Id == "DCA" || m_command.Id == "DCB" || m_command.Id == "DCE" || m_command.Id == "DCF")
            {
                // The value is a plain "5" stored as a Standard item, whatever the parameter's
                // value type.
                m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["PT"], "5");
            }
            // This step overwrites any earlier SJ value and marks it Subset. For example, "CT"
            // ends with the eight common items, FD, DI, DQ, PT "5" and SJ "TAPPING". "CS" keeps SJ
            // "SINGLE_PECKING" and gets no PT.
            if (!string.IsNullOrEmpty(localStr))
            {
                m_storage.AddCompulsoryItem(m_parent.Optfile.Parameters["SJ"], localStr, false);
            }
        }
    }
}
