/*
 * Replaces drill configuration loading with a per-cycle supported list plus multiaxis drilling
 * settings, and shortens the post-load repair chain.
 */
using System;
using System.Xml;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.21
    /// </summary>
    public class domOptfileReader3121 : domOptfileReader3120
    {
        #region Construction

        public domOptfileReader3121(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // nothing.
        }

        #endregion

        #region Загрузка данных

        #region Настройки циклов
        public override void LoadConfigDrill(XmlNode a_root)
        {
            // The base is not called, so settings read there by earlier readers, such as the drill
            // cycle expansion attributes, are not read.
            XmlNodeList nlSupport = SelectNode(a_root, "pmp:configuration/pmp:config-cycle-supported").ChildNodes;
            // Each child needs id and supported attributes. The id goes through TranslateCycleType
            // and the localised description converter to an eCycleType. supported is parsed with
            // Convert.ToBoolean, which accepts true or false in any letter case and throws on
            // other text.
            foreach (XmlNode support in nlSupport)
            {
                eCycleType cycleType = (eCycleType) domEnumConverterBase<DescriptionLocalisedAttribute>.ConvertFromString(typeof(eCycleType), TranslateCycleType(support.Attributes["id"].Value));
                bool isSupported = Convert.ToBoolean(support.Attributes["supported"].Value);
                m_optfile.CannedCycles.Supported[cycleType] = isSupported;
            }

            XmlElement multiaxisDrilling = SelectNode(a_root, "pmp:configuration/pmp:config-multiaxis-drilling");
            m_optfile.CannedCycles.MultiaxisDrilling = ParseBool(multiaxisDrilling.GetAttribute("mxsDrillEnable"));

            // The vertical drilling settings are read from the same multiaxis drilling element.
            LoadConfigDrillVerticalDrilling(multiaxisDrilling);
        }
        #endregion

        #region Пост-обработка
        /// <summary>
        /// Обработка опт-файла после загрузки.
        /// </summary>
        public override void PostLoad()
        {
            // There is no base call. Compared with the earlier chain, this list omits the rotary
            // axes, join-up workplane, supported cycles and debug tooltip fixes.
            FixLastBlockCrLf();

            FixRenamedCycleTypes();

            FixWorkplaneSource();

            FixPlaneModeReset();

            FixProbingSupport();

            FixRRStartEndCommands();

            FixToolLengthBlockItems();

            FixACCForToolLengthCompensation();

            FixNotInitialisableParams();
        }

        #endregion

        #endregion
    }
}
