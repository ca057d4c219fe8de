/*
 * Loads an opt-file through a fixed sequence of steps and then repairs the loaded model. LoadMain
 * reads the info header and the configuration sections from m_rootElement and the data provider,
 * then the element lists and protection. LoadInfo also sets m_optfileVersion from the file's
 * format version. PostLoad and PostLoadScript run chains of Fix steps over m_optfile. These
 * overrides replace the base chains instead of extending them, so a subclass that wants to drop or
 * add a step must override the whole list.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.6.
    /// </summary>
    public class domOptfileReader3106 : domOptfileReader3097
    {
        #region Construction

        public domOptfileReader3106(INotifierInteractive a_notifier)
            :base(a_notifier)
        {
            // Nothing.
        }

        #endregion

        #region Real Loading

        /// <summary>
        /// Order matters here. LoadInfo runs first, so m_optfileVersion and info.RevisionList are
        /// filled before AddObsoleteInfoAttributesToRevisionList and the configuration loaders run.
        /// PreLoadConfigRetractReconfigure runs just before LoadConfigRetractReconfig. Element
        /// lists and protection are loaded last.
        /// </summary>
        public override void LoadMain(IOptfileDataProvider a_dataProvider)
        {
            LoadVersionInfo(m_rootElement);
            LoadInfo(a_dataProvider);
            AddObsoleteInfoAttributesToRevisionList();
            LoadConfigGeneral(m_rootElement);
            LoadConfigArcsSplines(m_rootElement);
            LoadConfigMultiaxis(m_rootElement);
            LoadConfigAcc(m_rootElement);
            LoadConfigDrill(m_rootElement);
            LoadConfigKinematics(m_rootElement, a_dataProvider);
            PreLoadConfigRetractReconfigure();
            LoadConfigRetractReconfig(m_rootElement);
            LoadElementLists(m_rootElement, a_dataProvider);
            LoadProtection(m_rootElement);
        }

        public override void LoadInfo(IOptfileDataProvider a_dataProvider)
        {
            domInfo info = m_optfile.Info;

            XmlNode root = a_dataProvider.GetInfo();
            XmlElement node = SelectNode(root, "./pmp:info/pmp:version");
            // Commas are normalised to dots, so a file value of 3,1,0,6 is stored as 3.1.0.6.
            info.FormatVersion = node.GetAttribute("file").Replace(",", ".");

            m_optfileVersion = Convert.ToInt32(info.FormatVersion.Replace(".", string.Empty));

            node = SelectNode(root, "./pmp:info/pmp:customer");
            info.CustomerName = node.GetAttribute("name");

            node = SelectNode(root, "./pmp:info/pmp:controller");
            // The manufacturer attribute must be present here. The Attributes indexer yields null
            // for a missing attribute, whereas GetAttribute returns an empty string.
            info.ControllerManufacturer = node.Attributes["manufacturer"].Value;
            info.ControllerSeries = node.GetAttribute("series");

            node = SelectNode(root, "./pmp:info/pmp:machine");
            info.MachineToolManufacturer = node.GetAttribute("manufacturer");
            info.MachineToolModel = node.GetAttribute("model");

            node = SelectNode(root, "./pmp:info/pmp:created");
            info.CreatedDate = domValueConverter.StringToDateTime(node.GetAttribute("date"));
            info.CreatedBy = node.GetAttribute("author");

            node = SelectNode(root, "./pmp:info/pmp:modified");
            info.LastModifiedDate = domValueConverter.StringToDateTime(node.GetAttribute("date"));
            info.LastModifiedBy = node.GetAttribute("author");
            string creatorVersion = m_optfile.FileCreatorVersion.Replace(",", ".");
            info.LastModifiedIn = creatorVersion.Remove(creatorVersion.LastIndexOf('.'));
            info.LastModifiedInVersion = info.LastModifiedIn;

            node = SelectNode(root, "./pmp:info/pmp:notes");
            info.SpecialNotes = node.GetAttribute("special");
            info.CommonNotes = node.GetAttribute("text");

            // The //pmp:revision search covers the whole document, not just the info node. Each
            // revision found is added and counted as permanent, so PermanentRevisionCount grows by
            // the number loaded here.
            XmlNodeList nlRevision = SelectNodes(root, "//pmp:revision");
            if (nlRevision != null)
            {
                foreach (XmlElement nodeRevision in nlRevision)
                {
                    info.RevisionList.Add(LoadRevision(nodeRevision));
                    ++info.RevisionList.PermanentRevisionCount;
                }
            }
        }

        /// <summary>
        /// Загрузка настроек общих параметров.
        /// </summary>
        /// <param name="a_root">Узел настроек общих параметров.</param>
        public override void LoadConfigGeneral(XmlNode a_root)
        {
            // The base general settings load first, and the debug tooltip list is then rebuilt
            // from scratch.
            base.LoadConfigGeneral(a_root);

            string tooltips = SelectNode(a_root, "pmp:configuration/pmp:config-debug").GetAttribute("tooltips");

            m_optfile.DebugTooltipParameters.Clear();
            if (!string.IsNullOrWhiteSpace(tooltips))
            {
                // Names are split on commas without trimming. X,Y,Z gives three entries, while X,
                // Y keeps the leading space in " Y".
                m_optfile.DebugTooltipParameters.AddRange(tooltips.Split(','));
            }
        }

        /// <summary>
        /// Appends each built-in tooltip name that the loaded list lacks, in the order listed.
        /// Existing entries and their order are left intact, and a second run adds nothing new.
        /// </summary>
        public virtual void FixDebugToolTips()
        {
            foreach (string debugTooltip in new string[]
                        {
                            "TP",
                            "TS",
                            "TN",
                            "X",
                            "Y",
                            "Z",
                            "IT",
                            "JT",
                            "KT",
                            "MACHA",
                            "MACHB",
                            "MACHC",
                            "S",
                            "F",
                            "FRT",
                            "MK"
                        })
            {
                if (!m_optfile.DebugTooltipParameters.Contains(debugTooltip))
                {
                    m_optfile.DebugTooltipParameters.Add(debugTooltip);
                }
            }
        }

        /// <summary>
        /// Runs the repair steps over the loaded model in this fixed order without calling the base
        /// version. This list is therefore the complete set for this reader and for any subclass
        /// that does not override it again.
        /// </summary>
        public override void PostLoad()
	    {
            FixLastBlockCrLf();

            FixWPRotaryAxes();

            FixJoinupWorkplane();

            FixSupportedCycles();
      
            FixDebugToolTips();
            
            FixRenamedCycleTypes();

            FixWorkplaneSource();

            FixPlaneModeReset();

            FixProbingSupport();

            FixRRStartEndCommands();

            FixToolLengthBlockItems();

            FixACCForToolLengthCompensation();

            FixNotInitialisableParams();
        }

        /// <summary>
        /// Returns the feed rate expression unchanged, so no base translation applies to files read
        /// by this reader.
        /// </summary>
        protected override string TranslateFeedRateType(string a_sExpression)
        {
            return a_sExpression;
        }

        /// <summary>
        /// Загрузка скрипта.
        /// </summary>
        public override void PostLoadScript()
        {
            // The script fixes run in this order and replace the base chain.
            // FixScriptUnreplacedNames comes first, ahead of the axis-mode and feed-rate rewrites.
            FixScriptUnreplacedNames();

            FixScriptAxisMode();

            FixScriptFeedRateType();

            FixScriptXml();

            FixScriptLicenceInfo();

            FixScriptMoveType();
        }

        protected override void FixWorkplaneSource()
        {
            domMultiaxis multiaxis = m_optfile.Multiaxis;
            // Only OriginalZOnly is mapped, to Original; every other workplane source is left as
            // loaded.
            if (multiaxis.WorkplaneSource == eWorkplaneSource.OriginalZOnly)
            {
                multiaxis.WorkplaneSource = eWorkplaneSource.Original;
            }
        }

        #endregion

    }
}
