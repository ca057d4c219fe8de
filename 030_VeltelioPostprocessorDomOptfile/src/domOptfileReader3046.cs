/*
 * Reads revision 3046 of the optfile format on top of the 3044 reader, adding helical and
 * thread-milling canned cycles. LoadConfigDrill reads their support flags from the drill cycle
 * expansion settings. FixSupportedCycles then recomputes each of the eight flags from one
 * command's state and the flag's previous value, except while clipboard content is loading.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Fundamental;
    using System.Xml;

    public class domOptfileReader3046 : domOptfileReader3044
    {
        public domOptfileReader3046(INotifierInteractive a_notifier) : base(a_notifier)
        {
        }

        protected override void FixSupportedCycles()
        {
            // Clipboard loads skip this adjustment and leave the cycle flags as they were.
            if (!base.m_isLoadingClipboard)
            {
                // The base fix runs first, and each line below then reads the flag value that fix
                // left behind.
                base.FixMainSupportedCycles();
                // A flag ends true only when its command is active and the flag was false
                // beforehand. For example, with CH active and HELICAL false, the result is true; a
                // HELICAL already true ends false.
                base.m_optfile.CannedCycles.Supported[eCycleType.HELICAL] = ((base.m_optfile.Commands["CH"].State == eCommandState.Active) && !base.m_optfile.CannedCycles.Supported[eCycleType.HELICAL]);
                base.m_optfile.CannedCycles.Supported[eCycleType.HELICAL_CLOCKWISE] = ((base.m_optfile.Commands["SA"].State == eCommandState.Active) && !base.m_optfile.CannedCycles.Supported[eCycleType.HELICAL_CLOCKWISE]);
                base.m_optfile.CannedCycles.Supported[eCycleType.REVERSE_HELICAL] = ((base.m_optfile.Commands["CG"].State == eCommandState.Active) && !base.m_optfile.CannedCycles.Supported[eCycleType.REVERSE_HELICAL]);
                base.m_optfile.CannedCycles.Supported[eCycleType.REVERSE_HELICAL_CW] = ((base.m_optfile.Commands["SC"].State == eCommandState.Active) && !base.m_optfile.CannedCycles.Supported[eCycleType.REVERSE_HELICAL_CW]);
                base.m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CLIMB] = ((base.m_optfile.Commands["DCC"].State == eCommandState.Active) && !base.m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CLIMB]);
                base.m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CONVENTIONAL] = ((base.m_optfile.Commands["DCW"].State == eCommandState.Active) && !base.m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CONVENTIONAL]);
                base.m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CLIMB] = ((base.m_optfile.Commands["UCC"].State == eCommandState.Active) && !base.m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CLIMB]);
                base.m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CONVENTIONAL] = ((base.m_optfile.Commands["UCW"].State == eCommandState.Active) && !base.m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CONVENTIONAL]);
            }
        }

        public override void LoadConfigDrill(XmlNode a_root)
        {
            base.LoadConfigDrill(a_root);
            // The expansion element is fetched only after the base drill settings have loaded.
            XmlElement element = this.SelectNode(a_root, "pmp:configuration/pmp:config-drill-cycle-expansion");
            // Only the exact text "true" enables the cycles; a missing attribute reads as an empty
            // string and disables them. This one attribute drives all four helical variants.
            bool flag = element.GetAttribute("helical") == "true";
            base.m_optfile.CannedCycles.Supported[eCycleType.HELICAL] = flag;
            base.m_optfile.CannedCycles.Supported[eCycleType.HELICAL_CLOCKWISE] = flag;
            base.m_optfile.CannedCycles.Supported[eCycleType.REVERSE_HELICAL] = flag;
            base.m_optfile.CannedCycles.Supported[eCycleType.REVERSE_HELICAL_CW] = flag;
            // The threading attribute drives all four thread-milling variants in the same way.
            flag = element.GetAttribute("threading") == "true";
            base.m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CLIMB] = flag;
            base.m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CONVENTIONAL] = flag;
            base.m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CLIMB] = flag;
            base.m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CONVENTIONAL] = flag;
        }
    }
}
