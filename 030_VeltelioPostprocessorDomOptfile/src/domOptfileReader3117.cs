/*
 * Adds the drill cycle expansion settings after the base drill configuration.
 */
using System.Xml;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.17
    /// </summary>
    public class domOptfileReader3117 : domOptfileReader3116
    {
        #region Construction

        public domOptfileReader3117(Fundamental.INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // Nothing.
        }

        #endregion

        #region Настройка поддержки циклов

        public override void LoadConfigDrill(XmlNode a_root)
        {
            base.LoadConfigDrill(a_root);

            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-drill-cycle-expansion");
            // Only the exact string true marks a cycle as expanded and therefore unsupported. A
            // missing attribute or any other text, such as True, leaves the cycle supported.
            bool supported = (node.GetAttribute("breakChip") != "true");
            m_optfile.CannedCycles.Supported[eCycleType.BREAK_CHIP] = supported;
            // The deep drill flag sets both DEEP_DRILL and DEEP_DRILL_2, and the profile flag sets
            // both PROFILE and PROFILE_CW.
            supported = (node.GetAttribute("deepDrill") != "true");
            m_optfile.CannedCycles.Supported[eCycleType.DEEP_DRILL] = supported;
            m_optfile.CannedCycles.Supported[eCycleType.DEEP_DRILL_2] = supported;
            supported = (node.GetAttribute("profile") != "true");
            m_optfile.CannedCycles.Supported[eCycleType.PROFILE] = supported;
            m_optfile.CannedCycles.Supported[eCycleType.PROFILE_CW] = supported;
        }

        #endregion
    }
}
