/*
 * Reads one XML document in the "pmp" namespace into a domOptfile and then adjusts the result for
 * the current model. LoadOptfile runs the frame: Init resets per-load state, LoadMain fills the
 * general, arc, multiaxis, ACC, drilling, kinematics and retract settings, then the formats with
 * their parameters, the structures, the commands and the script, and PostLoad runs a chain of
 * fixes. Old ids met while loading are mapped to new ids through m_obsoleteParameters and
 * m_obsoleteCommands, so later items, links and the script resolve to the same objects. The fixes
 * share state with the loader: m_optfileVersion, m_loadedCommands and m_paramFixInitInScript feed
 * FixAccFor3018, which sets m_zeroToolLength for AuxReplaceTcByZt.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using System.Linq;
using Veltelio.Postprocessor.CommonResources.Properties;
using System.Collections.Generic;
using System.Xml;
using System.Text.RegularExpressions;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public partial class domOptfileReader3018 : domOptfileReaderBase
    {
        #region Data
        /// <summary>
        /// The optfile being filled. It must be assigned before Init, because Init reads its
        /// parameters and builds the init-in-script fixer on it.
        /// </summary>
        protected domOptfile m_optfile;
        /// <summary>
        /// The header version as an integer, such as 3018, set by LoadInfo. The ACC fixes compare
        /// it with 3014 to pick the rules for older files.
        /// </summary>
        protected int m_optfileVersion;
        /// <summary>
        /// The starting value for ZT. FixAccFor3018 sets it on some of its paths, and
        /// AuxReplaceTcByZt reads it when TC's own initial value is not inverted into ZT.
        /// </summary>
        protected string m_zeroToolLength = string.Empty;
        /// <summary>
        /// The command whose definition is being read. An on-demand load of a nested command
        /// overwrites it, so CreateBlockItemNestedCommand saves it and puts it back afterwards.
        /// </summary>
        protected domCommandBase m_loadedCommand;
        /// <summary>
        /// Ids of the commands whose definitions came from the file, in load order. Each entry is
        /// the id after mapping, so it can be a new GUID. FixJoinupSegmentCommand uses it to tell
        /// defined commands from prototypes.
        /// </summary>
        protected List<string> m_loadedCommands = new List<string>();
        /// <summary>
        /// Maps parameter ids of this format to their replacements. Init rebuilds it from
        /// CreateObsoleteParameterList, and loading adds entries when an id becomes a GUID or a
        /// generic axis parameter.
        /// </summary>
        protected domObsoleteItemList m_obsoleteParameters = new domObsoleteItemList();
        protected domObsoleteItemList m_obsoleteCommands = new domObsoleteItemList();
        /// <summary>
        /// Holds parameter initialisations found in the script. FixAccFor3018 falls back to its
        /// Strings when XP, TC or MW is not initialised on the parameter itself.
        /// </summary>
        protected domParamFixInitInScript m_paramFixInitInScript;
        protected List<string> m_readOnlyParams = new List<string>();
        /// <summary>
        /// The pmp:commands element, kept while the commands load so a command named before its own
        /// definition can still be found.
        /// </summary>
        protected XmlElement m_commandsNode;
        /// <summary>
        /// The incremental flag of the format whose parameters are loading. LoadFormat sets it, and
        /// GetIncrementality hands it to every parameter under that format.
        /// </summary>
        protected eIncrementality m_eIncremental_current = eIncrementality.No;
        protected bool m_bMoveTypeScriptletRequired;
        protected bool m_bAxisModeScriptletRequired;
        protected bool m_bFeedRateTypeScriptletRequired;
        #endregion

        #region Construction
        /// <summary>
        /// The notifier goes to the base class; FixACCForToolLengthCompensation reports through
        /// m_notifier.
        /// </summary>
        public domOptfileReader3018(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }
        #endregion

        #region Loading frame
        /// <summary>
        /// Gives the optfile filled from the provider's document, or null when PreLoad refuses it.
        /// </summary>
        public override domOptfile Load(IOptfileDataProvider a_dataProvider)
        {
            return LoadOptfile(a_dataProvider, domFactory<domOptfileFactory>.Instance.CreateOptfile());
        }

        /// <summary>
        /// A satellite takes the provider's file name as its id; the universal reader shortens it.
        /// </summary>
        public override domOptfileSatellite LoadSatellite(IOptfileDataProvider a_dataProvider)
        {
            // The "as" cast gives null when the frame returns null, so a refused PreLoad gives no
            // satellite.
            return LoadOptfile(a_dataProvider, domFactory<domOptfileFactory>.Instance.CreateOptfileSatellite(a_dataProvider.FileName)) as domOptfileSatellite;
        }

        /// <summary>
        /// Same frame as LoadClipboard: the namespace manager first, then Init and PreLoad on the
        /// fresh optfile, the main body and the post-load fixes. A false PreLoad gives null.
        /// </summary>
        private domOptfile LoadOptfile(IOptfileDataProvider a_dataProvider, domOptfile a_optfile)
        {
            // Fixes that check m_isLoadingClipboard return early. Clearing it here lets every fix
            // run for a file load.
            m_isLoadingClipboard = false;
            XmlDocument document = a_dataProvider.GetData();
            // The "pmp" prefix must be registered before any SelectNode call, since every path in
            // this reader uses it.
            m_namespaceManager = new XmlNamespaceManager(document.NameTable);
            m_namespaceManager.AddNamespace("pmp", "urn:dorvitro");
            m_rootElement = document.DocumentElement;
            // The optfile is assigned first, because Init reads m_optfile.Parameters and builds
            // the init-in-script fixer on it.
            m_optfile = a_optfile;
            // An in-memory document has no file name and leaves File unset.
            if (!string.IsNullOrEmpty(a_dataProvider.FileName))
            {
                m_optfile.File = new System.IO.FileInfo(a_dataProvider.FileName);
            }
            Init();
            if (!PreLoad())
            {
                return null;
            }
            // PostLoad runs only after LoadMain, because its fixes read the parameters, commands
            // and script that LoadMain fills.
            LoadMain(a_dataProvider);
            PostLoad();
            return m_optfile;
        }

        /// <summary>
        /// Resets the per-load state. The read-only ids are taken before PreLoadParams clears the
        /// flags, so FixExplicitParameterAssignment still knows which parameters were read-only.
        /// </summary>
        public virtual void Init()
        {
            // Both lists are rebuilt, so mappings added during a previous load with this reader do
            // not carry over.
            m_obsoleteParameters = new domObsoleteItemList(CreateObsoleteParameterList());
            m_obsoleteCommands = new domObsoleteItemList(CreateObsoleteCommandList());
            // m_loadedCommand and m_loadedCommands are reset, so the join-up fix sees only the
            // commands defined in this document.
            m_loadedCommands.Clear();
            m_loadedCommand = null;
            m_paramFixInitInScript = new domParamFixInitInScript(m_optfile, m_notifier);
            m_readOnlyParams = m_optfile.Parameters.Values.Where(p => p.IsReadOnly).Select(p => p.Id).ToList();
            m_eIncremental_current = eIncrementality.No;
            m_bMoveTypeScriptletRequired = false;
            m_bAxisModeScriptletRequired = false;
            m_bFeedRateTypeScriptletRequired = false;
        }

        /// <summary>
        /// Kinematics load before the element lists, because axis parameters bind to its axes.
        /// </summary>
        public virtual void LoadMain(IOptfileDataProvider a_dataProvider)
        {
            // FileCreatorVersion comes from the pmpost attribute, and LoadInfo then sets
            // m_optfileVersion from the value attribute of the same header node.
            LoadVersionInfo(m_rootElement);
            LoadInfo(a_dataProvider);
            // This runs after LoadInfo, whose dates it reads. With two pmp:revision entries and
            // both dates set, the list becomes Created, revision 1, revision 2, Changed, and the
            // permanent count rises by four.
            AddObsoleteInfoAttributesToRevisionList();
            LoadConfigGeneral(m_rootElement);
            LoadConfigArcsSplines(m_rootElement);
            LoadConfigMultiaxis(m_rootElement);
            LoadConfigAcc(m_rootElement);
            LoadConfigDrill(m_rootElement);
            // Kinematics load here, before LoadElementLists, because LoadParameterAxis walks
            // m_optfile.Kinematics.AxisChain.
            LoadConfigKinematics(m_rootElement, a_dataProvider);
            // Sets the withdrawal distance to non-automatic before LoadConfigRetractReconfig reads
            // the distance itself.
            PreLoadConfigRetractReconfigure();
            LoadConfigRetractReconfig(m_rootElement);
            LoadElementLists(m_rootElement, a_dataProvider);
        }
        #endregion

        #region Info
        /// <summary>
        /// Files of this format keep their info as attributes of pmp:header/pmp:history in the main
        /// document; the file version comes from the header version, "30,18" or "30.18" giving 3018.
        /// </summary>
        public virtual void LoadInfo(IOptfileDataProvider a_dataProvider)
        {
            XmlElement version = SelectNode(m_rootElement, "pmp:header/pmp:version");
            // Both separators are removed, and Convert.ToInt32 throws a FormatException when what
            // is left is not an integer. A missing value attribute gives an empty string, which
            // also throws.
            m_optfileVersion = Convert.ToInt32(version.GetAttribute("value").Replace(",", string.Empty).Replace(".", string.Empty));
            XmlElement history = SelectNode(m_rootElement, "pmp:header/pmp:history");
            // Without pmp:history the info fields and revisions stay as they are, but the version
            // has already been set.
            if (history == null)
            {
                return;
            }
            domInfo info = m_optfile.Info;
            info.CreatedDate = domValueConverter.StringToDateTime(history.GetAttribute("created"));
            info.LastModifiedDate = domValueConverter.StringToDateTime(history.GetAttribute("lm"));
            info.CreatedBy = history.GetAttribute("author");
            info.CustomerName = history.GetAttribute("customer");
            info.MachineToolManufacturer = history.GetAttribute("mtool");
            info.MachineToolModel = history.GetAttribute("mtoolmodel");
            info.ControllerManufacturer = history.GetAttribute("controller");
            info.ControllerSeries = history.GetAttribute("csoft");
            info.SpecialNotes = history.GetAttribute("spnote");
            XmlElement notes = SelectNode(history, "pmp:notes");
            if (notes != null)
            {
                info.CommonNotes = notes.InnerText;
            }
            // Each revision element is added in document order and counted as permanent.
            foreach (XmlElement revision in SelectNodes(history, "pmp:revision"))
            {
                info.RevisionList.Add(LoadRevision(revision));
                ++info.RevisionList.PermanentRevisionCount;
            }
        }

        /// <summary>
        /// Older files keep the creation and the last change as info attributes only; they become
        /// the first and the last revision of the list.
        /// </summary>
        public virtual void AddObsoleteInfoAttributesToRevisionList()
        {
            domInfo info = m_optfile.Info;
            // An optfile read from an in-memory document has no File, so its revisions carry an
            // empty file name.
            string sFileName = m_optfile.File != null ? m_optfile.File.Name : string.Empty;
            // A date left at DateTime.MinValue adds no revision. A file with neither date keeps
            // only its pmp:revision entries.
            if (info.CreatedDate != DateTime.MinValue)
            {
                // Insert at index 0 puts the creation ahead of the revisions that LoadInfo already
                // added.
                info.RevisionList.Insert(0, domFactory<domOptfileFactory>.Instance.CreateRevision(eRevisionAction.Created,
                    info.CreatedDate, info.CreatedBy, string.Empty, string.Empty, sFileName, string.Empty));
                ++info.RevisionList.PermanentRevisionCount;
            }
            if (info.LastModifiedDate != DateTime.MinValue)
            {
                info.RevisionList.Add(domFactory<domOptfileFactory>.Instance.CreateRevision(eRevisionAction.Changed,
                    info.LastModifiedDate, info.LastModifiedBy, info.LastModifiedIn, info.LastModifiedInVersion, sFileName, string.Empty));
                ++info.RevisionList.PermanentRevisionCount;
            }
        }

        /// <summary>
        /// A revision element gives a Changed entry: its date and author attributes, and its inner
        /// text as the note. The other fields stay empty.
        /// </summary>
        public virtual domRevision LoadRevision(XmlElement a_node)
        {
            return domFactory<domOptfileFactory>.Instance.CreateRevision(eRevisionAction.Changed,
                domValueConverter.StringToDateTime(a_node.GetAttribute("date")), a_node.GetAttribute("author"),
                string.Empty, string.Empty, string.Empty, a_node.InnerText);
        }
        #endregion

        #region Configuration
        public virtual void LoadConfigGeneral(XmlNode a_root)
        {
            // Each configuration node is read with GetAttribute, which returns an empty string for
            // a missing attribute, so the result matches none of the compared values.
            m_optfile.General.OutputFileExtension = SelectNode(a_root, "pmp:configuration/pmp:config-nc-file-extension").GetAttribute("value");

            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-units");
            string sValue = node.GetAttribute("linear");
            // A linear unit other than "THE SAME", "MM" or "INCH" leaves UnitsLinear at its
            // current value. The angular units below follow the same rule.
            if (sValue == "THE SAME")
            {
                m_optfile.General.UnitsLinear = eUnitsLinear.AsInput;
            }
            else if (sValue == "MM")
            {
                m_optfile.General.UnitsLinear = eUnitsLinear.Metric;
            }
            else if (sValue == "INCH")
            {
                m_optfile.General.UnitsLinear = eUnitsLinear.Imperial;
            }
            sValue = node.GetAttribute("angular");
            if (sValue == "DEG")
            {
                m_optfile.General.UnitsAngular = eUnitsAngular.Degrees;
            }
            else if (sValue == "RAD")
            {
                m_optfile.General.UnitsAngular = eUnitsAngular.Radians;
            }

            node = SelectNode(a_root, "pmp:configuration/pmp:config-number-formatting");
            m_optfile.General.DecimalSeparator = node.GetAttribute("decimalSeparator");
            m_optfile.General.ExponentLetter = node.GetAttribute("exponentLetter");

            m_optfile.General.BlockItemSeparator = SelectNode(a_root, "pmp:configuration/pmp:config-separator").GetAttribute("value");
            // Only the exact text "1" turns trimming on; "0", "true" or a missing attribute leave
            // it off.
            m_optfile.General.TrimLeadingSpaces = SelectNode(a_root, "pmp:configuration/pmp:config-trim-spaces").GetAttribute("value") == "1";
            m_optfile.General.BlockEnd = SelectNode(a_root, "pmp:configuration/pmp:config-line-end").GetAttribute("value");

            LoadConfigGeneralFrameNumber(SelectNode(a_root, "pmp:configuration/pmp:config-frame-number"));

            node = SelectNode(a_root, "pmp:configuration/pmp:config-feedrates");
            m_optfile.General.FeedrateMin = ParseDouble(node.GetAttribute("min"));
            m_optfile.General.FeedrateMaxRapid = ParseDouble(node.GetAttribute("maxRapid"));
            m_optfile.General.FeedrateMaxCutting = ParseDouble(node.GetAttribute("maxCutting"));

            // This format has no duration format.
            m_optfile.General.DurationFormat = "Numeric";

            // This must follow the feedrate lines, because PostLoadConfigGeneral copies
            // FeedrateMaxCutting.
            PostLoadConfigGeneral(a_root);
        }

        /// <summary>
        /// The inverse time settings of this format sit with the multiaxis feedrate; the maximum
        /// inverse time feedrate defaults to the maximum cutting feedrate.
        /// </summary>
        public virtual void PostLoadConfigGeneral(XmlNode a_root)
        {
            m_optfile.General.FeedrateMaxInverseTime = m_optfile.General.FeedrateMaxCutting;
            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-multiaxis-feedrate");
            // Only calculation "3" selects advanced inverse time; for example, "2" or an empty
            // value gives false.
            m_optfile.General.FeedrateUseAdvInverseTime = node.GetAttribute("calculation") == "3";
            m_optfile.General.FeedrateRestrictiveCoeff = ParseDouble(node.GetAttribute("coefficient"));
        }

        public virtual void LoadConfigGeneralFrameNumber(XmlElement a_node)
        {
            m_optfile.General.BlockNumberOutput = a_node.GetAttribute("output") == "1";
            // The block number limits and step are parsed as doubles.
            m_optfile.General.BlockNumberMin = ParseDouble(a_node.GetAttribute("start"));
            m_optfile.General.BlockNumberMax = ParseDouble(a_node.GetAttribute("end"));
            m_optfile.General.BlockNumberIncrement = ParseDouble(a_node.GetAttribute("step"));
        }

        /// <summary>
        /// One flag per plane drives the 3-axis, the 3+2 workplane and the 3+2 multiaxis arcs alike.
        /// </summary>
        public virtual void LoadConfigArcsSplines(XmlNode a_root)
        {
            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-circular");
            // A chained assignment gives all three XY flags one value. With interpolation_xy "1"
            // and interpolation_xz "0", every XY flag is true and every XZ flag false.
            m_optfile.ArcsSplines.Enabled3plus2MxsXY = m_optfile.ArcsSplines.Enabled3plus2WpXY = m_optfile.ArcsSplines.Enabled3AxisXY =
                node.GetAttribute("interpolation_xy") == "1";
            m_optfile.ArcsSplines.Enabled3plus2MxsXZ = m_optfile.ArcsSplines.Enabled3plus2WpXZ = m_optfile.ArcsSplines.Enabled3AxisXZ =
                node.GetAttribute("interpolation_xz") == "1";
            m_optfile.ArcsSplines.Enabled3plus2MxsYZ = m_optfile.ArcsSplines.Enabled3plus2WpYZ = m_optfile.ArcsSplines.Enabled3AxisYZ =
                node.GetAttribute("interpolation_yz") == "1";
            m_optfile.ArcsSplines.QuadrantSplit = node.GetAttribute("quadrant") == "1";
            m_optfile.ArcsSplines.InternalLinearisation = node.GetAttribute("linSource") == "1";
            m_optfile.ArcsSplines.MaxRadius = ParseDouble(node.GetAttribute("maxRadius"));
            m_optfile.ArcsSplines.MinRadius = ParseDouble(node.GetAttribute("minRadius"));

            // The spline mode is the integer from the value attribute, cast directly to
            // eSplineMode.
            m_optfile.ArcsSplines.SplineMode = (eSplineMode)ParseInt(SelectNode(a_root, "pmp:configuration/pmp:config-spline").GetAttribute("value"));
        }

        public virtual bool LoadConfigMultiaxis(XmlNode a_root)
        {
            // A false PreLoadConfigMultiaxis skips the whole multiaxis section and leaves its
            // settings as they were. LoadMain does not look at the return value.
            if (!PreLoadConfigMultiaxis(a_root))
            {
                return false;
            }
            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-wp-definition");
            string sValue = node.GetAttribute("value");
            // A value other than "machine" or "euler" keeps the current workplane definition, but
            // the Euler convention is still read below.
            if (sValue == "machine")
            {
                m_optfile.Multiaxis.WorkplaneDefinition = eWorkplaneDefinition.Machine;
            }
            else if (sValue == "euler")
            {
                m_optfile.Multiaxis.WorkplaneDefinition = eWorkplaneDefinition.Euler;
            }
            m_optfile.Multiaxis.EulerConvention = (eEulerConventions)ParseInt(node.GetAttribute("eulerConvention"));

            LoadConfigMultiaxisBasic(SelectNode(a_root, "pmp:configuration/pmp:config-multiaxis"));

            node = SelectNode(a_root, "pmp:configuration/pmp:config-multiaxis-tolerance");
            m_optfile.Multiaxis.UseSpecificTolerance = node.GetAttribute("source") == "1";
            m_optfile.Multiaxis.Tolerance = ParseDouble(node.GetAttribute("linear"));
            return true;
        }

        /// <summary>
        /// Linearisation is one flag in this format; it also linearises the join-up moves.
        /// </summary>
        public virtual void LoadConfigMultiaxisBasic(XmlElement a_node)
        {
            bool bLinearise = a_node.GetAttribute("linearization") == "1";
            m_optfile.Multiaxis.Linearisation = bLinearise ? eLinearisation.ByToolAxisAndPoint : eLinearisation.None;
            m_optfile.Multiaxis.LineariseJoinUpMoves = bLinearise;
        }

        /// <summary>
        /// The attach point starts at the gauge face; FixAccFor3018 works out the real one after
        /// loading.
        /// </summary>
        public virtual void LoadConfigAcc(XmlNode a_root)
        {
            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-automatic-coordinate-control");
            m_optfile.ACC.Enabled = GetAccEnabled(node);
            // A preset name not listed here leaves ActiveProfile unchanged.
            switch (node.GetAttribute("accPreset"))
            {
                case "acc_preset_3axis":
                    m_optfile.ACC.ActiveProfile = domAcc.Profiles[eAccProfileType.Axis3];
                    break;
                case "acc_preset_mxs":
                    m_optfile.ACC.ActiveProfile = domAcc.Profiles[eAccProfileType.MultiAxisNoRtcp];
                    break;
                case "acc_preset_mxs_rtcp":
                    m_optfile.ACC.ActiveProfile = domAcc.Profiles[eAccProfileType.MultiAxisRtcp];
                    break;
                case "acc_preset_mxs_rtcp_wp":
                    m_optfile.ACC.ActiveProfile = domAcc.Profiles[eAccProfileType.MultiAxisRtcp3plus2];
                    break;
            }
            m_optfile.ACC.Preset5axisType = ParseAccPreset(node.GetAttribute("cfgMultiaxis"));
            m_optfile.ACC.Preset3plus2axisType = ParseAccPreset(node.GetAttribute("cfg3plus2"));
            m_optfile.ACC.Preset3axisType = ParseAccPreset(node.GetAttribute("cfg3axis"));
            m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.GaugeFace;
        }

        /// <summary>
        /// The text after the last underscore names the preset: "3+2", "mxs", or one letter each
        /// for workplane, RTCP and tool length ("n" on, "f" off), as the writer composes it.
        /// </summary>
        private static eAccPresetType ParseAccPreset(string a_value)
        {
            // Only the text after the last underscore is compared; with no underscore, LastIndexOf
            // gives -1 and the whole value is used. For example, "x_fnf" gives PresetRTCP, and an
            // empty value reaches the default case and throws.
            switch (a_value.Substring(a_value.LastIndexOf('_') + 1))
            {
                case "3+2":
                    return eAccPresetType.PresetAs3plus2;
                case "mxs":
                    return eAccPresetType.PresetAsMxs;
                case "fff":
                    return eAccPresetType.PresetSimple;
                case "nff":
                    return eAccPresetType.PresetWp;
                case "fnf":
                    return eAccPresetType.PresetRTCP;
                case "ffn":
                    return eAccPresetType.PresetToolLength;
                default:
                    throw new Exception("ParseAccPreset(), unsuported value.");
            }
        }

        public virtual bool GetAccEnabled(XmlElement a_root)
        {
            return a_root.GetAttribute("accEnable") == "1";
        }

        public virtual void LoadConfigDrill(XmlNode a_root)
        {
            // Each call needs its id to exist in CannedCycles.Parameters, since the indexer looks
            // it up directly.
            LoadConfigDrillParameter(a_root, "CP", "pmp:configuration/pmp:config-drill-clear-plane");
            LoadConfigDrillParameter(a_root, "FD", "pmp:configuration/pmp:config-drill-first-depth");
            LoadConfigDrillParameter(a_root, "BT", "pmp:configuration/pmp:config-drill-hole-top");
            LoadConfigDrillParameter(a_root, "DI", "pmp:configuration/pmp:config-drill-peck-depth");
            LoadConfigDrillParameter(a_root, "DT", "pmp:configuration/pmp:config-drill-total-depth");
            LoadConfigDrillParameter(a_root, "RT", "pmp:configuration/pmp:config-drill-retract-2nd-height");

            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-multiaxis-drilling");
            // The comparison is exact and case-sensitive, so only "ON" enables multiaxis drilling.
            m_optfile.CannedCycles.MultiaxisDrilling = node.GetAttribute("mxsDrillEnable") == "ON";
            LoadConfigDrillVerticalDrilling(node);
        }

        private void LoadConfigDrillParameter(XmlNode a_root, string a_sId, string a_sXPath)
        {
            XmlElement node = SelectNode(a_root, a_sXPath);
            domParameterDrilling param = m_optfile.CannedCycles.Parameters[a_sId];
            string sOrigin = node.GetAttribute("origin");
            // An empty origin attribute keeps the parameter's current origin.
            if (!string.IsNullOrEmpty(sOrigin))
            {
                param.Origin = (eOrigin)ParseInt(sOrigin);
            }
            // Every value except "0", a missing attribute included, gives a negative sign.
            param.Sign = node.GetAttribute("negative") != "0" ? eSignFactor.Negative : eSignFactor.Positive;
        }

        /// <summary>
        /// This format has no drilling mode; drilling that avoids ACC is done as 3+2, other
        /// multiaxis drilling in 5 axes.
        /// </summary>
        public virtual void LoadConfigDrillVerticalDrilling(XmlElement a_node)
        {
            // The same choice is copied to the polar drilling mode, so both modes always match
            // after loading.
            m_optfile.CannedCycles.VerticalDrilling = a_node.GetAttribute("mxsDrillAvoidACC") == "ON" ? eAxisMode.Drilling3p2Axis : eAxisMode.Drilling5Axis;
            m_optfile.CannedCycles.PolarDrillingMode = m_optfile.CannedCycles.VerticalDrilling;
        }

        /// <summary>
        /// The machine comes from the provider's MTD; its type and path from the configuration.
        /// </summary>
        public virtual void LoadConfigKinematics(XmlNode a_root, IOptfileDataProvider a_dataProvider)
        {
            // The kinematics are read from the provider's own data, and the MTD type and path from
            // this document then overwrite the fields on the result.
            domKinematics kinematics = new domKinematicsReader().Read(a_dataProvider);
            kinematics.MtdType = GetMtdType();
            kinematics.MtdPath = GetMtdPath();
            m_optfile.Kinematics = kinematics;
        }

        protected virtual string GetMtdPath()
        {
            return SelectNode("pmp:configuration/pmp:config-mtd-path").GetAttribute("value");
        }

        protected virtual eMtdType GetMtdType()
        {
            // A missing value or one not listed gives External.
            switch (SelectNode("pmp:configuration/pmp:config-mtd-type").GetAttribute("value"))
            {
                case "3axis":
                    return eMtdType.Mtd3Axis;
                case "4axis_head":
                    return eMtdType.Mtd4AxisHead;
                case "4axis_table":
                    return eMtdType.Mtd4AxisTable;
                case "5axis_head_head":
                    return eMtdType.Mtd5AxisHeadHead;
                case "5axis_table_head":
                    return eMtdType.Mtd5AxisTableHead;
                case "5axis_table_table":
                    return eMtdType.Mtd5AxisTableTable;
                default:
                    return eMtdType.External;
            }
        }

        /// <summary>
        /// Files before 3163 give the withdrawal distance itself, so it is not automatic.
        /// </summary>
        protected virtual void PreLoadConfigRetractReconfigure()
        {
            m_optfile.RetractReconfigure.WithdrawalDistanceAutomatic = false;
        }

        public virtual void LoadConfigRetractReconfig(XmlNode a_root)
        {
            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-retract-reconfig");
            // An unknown limitMode keeps the current angular limit action.
            switch (node.GetAttribute("limitMode"))
            {
                case "reconfig_only":
                    m_optfile.RetractReconfigure.AngularLimitAction = eAngularLimitAction.Reconfigure;
                    break;
                case "retract_reconfigure":
                    m_optfile.RetractReconfigure.AngularLimitAction = eAngularLimitAction.RetractReconfigure;
                    break;
                case "stop_program":
                    m_optfile.RetractReconfigure.AngularLimitAction = eAngularLimitAction.StopProgram;
                    break;
            }
            m_optfile.RetractReconfigure.MinRotation = node.GetAttribute("minMode") == "1";
            // The cast to int truncates the parsed double toward zero; for example, a parsed 2.7
            // becomes 2.
            m_optfile.RetractReconfigure.RotationsLimit = (int)ParseDouble(node.GetAttribute("rotateLimit"));
            // Only "simple" sets the reconfigure mode; any other value leaves it unchanged.
            if (node.GetAttribute("reconfigMode") == "simple")
            {
                m_optfile.RetractReconfigure.ReconfigureMode = eReconfigureMode.Simple;
            }
            m_optfile.RetractReconfigure.WithdrawalDistance = ParseDouble(node.GetAttribute("withdrawal"));
            // The plungeDistPerc attribute is stored as PlungeDistance without conversion.
            m_optfile.RetractReconfigure.PlungeDistance = ParseDouble(node.GetAttribute("plungeDistPerc"));
            m_optfile.RetractReconfigure.UseSpecificRetractFeedrate = node.GetAttribute("retractRateMode") == "1";
            m_optfile.RetractReconfigure.RetractFeedrateSpecific = ParseDouble(node.GetAttribute("retractRate"));
            m_optfile.RetractReconfigure.UseSpecificPlungeFeedrate = node.GetAttribute("plungeRateMode") == "1";
            m_optfile.RetractReconfigure.PlungeFeedrateSpecific = ParseDouble(node.GetAttribute("plungeRate"));
        }
        #endregion

        #region Element lists
        /// <summary>
        /// Formats carry the parameters, so they load first; commands can name structures, and the
        /// script names both.
        /// </summary>
        protected virtual void LoadElementLists(XmlElement a_root, IOptfileDataProvider a_dataProvider)
        {
            LoadFormats(a_root);
            LoadStructures(a_root);
            LoadCommands(a_root);
            LoadScript(a_root);
        }

        public virtual void LoadFormats(XmlElement a_root)
        {
            // When PreLoadParams refuses, no format or parameter loads and PostLoadParams is
            // skipped too.
            if (!PreLoadParams())
            {
                return;
            }
            foreach (XmlElement formatNode in SelectNodes(a_root, "pmp:parameters/pmp:format"))
            {
                // LoadFormat sets m_eIncremental_current before the loop below, so the parameters
                // listed under this format take its flag.
                domFormat format = LoadFormat(formatNode, m_optfile.Formats);
                foreach (XmlNode node in formatNode.ChildNodes)
                {
                    // Text and comment nodes are skipped. Every other element except the
                    // description is handed to LoadParameter, which ignores element names it does
                    // not know.
                    XmlElement element = node as XmlElement;
                    if (element != null && element.Name != "pmp:description")
                    {
                        LoadParameter(element, format);
                    }
                }
            }
            PostLoadParams(a_root);
        }

        /// <summary>
        /// The incremental flag of the format is kept for the parameters loaded under it.
        /// </summary>
        public virtual domFormat LoadFormat(XmlElement a_node, domFormatList a_list)
        {
            // Reusing a format by name means a second format element of the same name overwrites
            // the settings of the first.
            domFormat format = EnsureFormat(a_list, a_node.GetAttribute("name"));
            format.Description = GetDescription(a_node);
            format.OutputToTape = (eOutputToTape)ParseInt(a_node.GetAttribute("outputToTape"));
            format.Dependency = (eDependency)ParseInt(a_node.GetAttribute("dependency"));
            // Incrementality is not stored on the format. Only "1" gives Yes, and
            // GetIncrementality reads the value for each parameter.
            m_eIncremental_current = a_node.GetAttribute("incremental") == "1" ? eIncrementality.Yes : eIncrementality.No;
            format.SignOutput = (eSignOutput)ParseInt(a_node.GetAttribute("sign"));
            format.LeadingZeros = a_node.GetAttribute("leadZeros") == "1";
            format.TrailingZeros = a_node.GetAttribute("trailZeros") == "1";
            format.IntegerZero = (eIntegerZero)ParseInt(a_node.GetAttribute("intZero"));
            format.DecimalZero = (eDecimalZero)ParseInt(a_node.GetAttribute("decZero"));
            format.Exponent = ParseInt(a_node.GetAttribute("exponent"));
            format.WidthMode = (eWidthMode)ParseInt(a_node.GetAttribute("widthMode"));
            format.Width = ParseInt(a_node.GetAttribute("width"));
            format.DecimalSeparator = a_node.GetAttribute("decSep") == "1";
            format.Metric.ZeroString = a_node.GetAttribute("mZeroString");
            format.Metric.DecimalPlaces = ParseInt(a_node.GetAttribute("mDecPlaces"));
            format.Metric.ScaleFactor = ParseDouble(a_node.GetAttribute("mScale"));
            format.Imperial.ZeroString = a_node.GetAttribute("iZeroString");
            format.Imperial.DecimalPlaces = ParseInt(a_node.GetAttribute("iDecPlaces"));
            format.Imperial.ScaleFactor = ParseDouble(a_node.GetAttribute("iScale"));
            return format;
        }

        /// <summary>
        /// A format of the same name is reused, so the file's "Default format" fills the default.
        /// </summary>
        protected domFormat EnsureFormat(domFormatList a_list, string a_sName)
        {
            if (a_list.ByName.ContainsKey(a_sName))
            {
                return a_list.ByName[a_sName];
            }
            return a_list.Add(domFactory<domFormatFactory>.Instance.CreateFormat(a_sName));
        }

        /// <summary>
        /// Axis parameters of this format are plain parameters with an axis or wp-axis attribute.
        /// </summary>
        public virtual domParameterBase LoadParameter(XmlElement a_node, domFormat a_format)
        {
            // PreLoadParameter sees the id as written in the file, before it is mapped to its
            // replacement.
            if (!PreLoadParameter(a_node.GetAttribute("id")))
            {
                return null;
            }
            // An id that this format replaced is swapped for its replacement; an id without a
            // mapping stays as it is.
            string sId = m_obsoleteParameters.GetReplacement(a_node.GetAttribute("id"));
            domParameterBase param = null;
            // Elements other than the four parameter and group names give null, and none of the
            // common settings below are applied.
            if (a_node.Name == "pmp:user-param" || a_node.Name == "pmp:param")
            {
                if (a_node.HasAttribute("axis") || a_node.HasAttribute("wp-axis"))
                {
                    param = LoadParameterAxis(a_node, sId, a_format);
                }
                else
                {
                    param = LoadParameterTyped(a_node, sId);
                }
            }
            else if (a_node.Name == "pmp:user-group" || a_node.Name == "pmp:group")
            {
                param = LoadParameterGroup(a_node, sId);
            }
            if (param != null)
            {
                param.Incremental = GetIncrementality(a_node);
                param.Format = a_format;
                param.Prefix = a_node.GetAttribute("prefix");
                param.Postfix = a_node.GetAttribute("postfix");
                // Every loaded parameter becomes writable. The ids that were read-only before were
                // saved by Init.
                param.IsReadOnly = false;
                if (param.IsUser)
                {
                    param.Description = GetDescription(a_node);
                }
            }
            return param;
        }

        public virtual domParameterBase LoadParameterTyped(XmlElement a_node, string a_sId)
        {
            // An existing or prototyped parameter keeps its own type; the type attribute is used
            // only when a user parameter has to be created.
            domParameterBase param = GetParameter(a_node, a_sId);
            if (param == null)
            {
                param = CreateParameter(a_node, a_sId, GetParameterType(a_node));
            }
            LoadParameterInitValue(a_node, param.ParameterValue);
            return param;
        }

        public virtual domParameterBase LoadParameterGroup(XmlElement a_node, string a_sId)
        {
            domParameterBase group = GetParameter(a_node, a_sId);
            if (group == null)
            {
                group = CreateParameter(a_node, a_sId, eValueType.Group);
            }
            // The cast assumes the parameter holds a group value, which holds for groups created
            // here with eValueType.Group.
            domGroupStateList states = (group.ParameterValue as domParameterValueGroup).States;
            foreach (XmlElement node in SelectNodes(a_node, "pmp:group-value"))
            {
                string sState = node.GetAttribute("state");
                // A state missing from the list is added, and its output text is replaced by the
                // element's inner text.
                EnsureState(states, sState).Value = node.InnerText;
                // A group-value marked init makes its state the group's initial value; for
                // example, state "ON" with init gives an initial ON.
                if (node.HasAttribute("init"))
                {
                    LoadGroupInitValue(sState, a_node, group.ParameterValue);
                }
            }
            return group;
        }

        /// <summary>
        /// A linear axis letter, or a known machine axis id, gives the machine (or workplane) axis
        /// parameter; the parameter is bound to the kinematics axis of that name.
        /// </summary>
        public virtual domParameterBase LoadParameterAxis(XmlElement a_node, string a_id, domFormat a_format)
        {
            // wp-axis is read only when the axis attribute is absent, and then the parameter is a
            // workplane one.
            bool bWorkplane = !a_node.HasAttribute("axis");
            string sAxis = bWorkplane ? a_node.GetAttribute("wp-axis") : a_node.GetAttribute("axis");
            domParameterAxis param = GetParameter(a_node, a_id) as domParameterAxis;
            // string.Contains accepts the empty string and substrings such as "XY", so the length
            // check limits the fallback to one letter. axis "X" tries MACHX, and wp-axis "B" tries
            // WMACHB.
            if (param == null && "XYZABC".Contains(sAxis) && sAxis.Length == 1)
            {
                param = GetParameter(a_node, (bWorkplane ? "WMACH" : "MACH") + sAxis) as domParameterAxis;
            }
            if (param == null)
            {
                // With no axis parameter found, the element loads as an ordinary typed parameter.
                return LoadParameterTyped(a_node, a_id);
            }
            // When the file's id differs from the generic id, the mapping lets later block items
            // and links with the file's id reach the generic parameter.
            if (a_id != param.Id)
            {
                m_obsoleteParameters.Add(new domObsoleteItem(eObsolescence.ReplacedByGeneric, a_id, param.Id));
            }
            // The first axis in the chain with the same name is bound. With no match, the
            // parameter keeps its current axis.
            foreach (IAxis axis in m_optfile.Kinematics.AxisChain)
            {
                if (axis.Name == sAxis)
                {
                    param.Axis = axis as domAxisBase;
                    break;
                }
            }
            LoadParameterInitValue(a_node, param.ParameterValue);
            return param;
        }

        /// <summary>
        /// The optfile's parameter, else a clone of its prototype; null for an unknown id.
        /// </summary>
        public virtual domParameterBase GetParameter(XmlElement a_node, string a_sId)
        {
            // An empty or null id gives null, so callers create a user parameter or drop the
            // reference.
            if (string.IsNullOrEmpty(a_sId))
            {
                return null;
            }
            if (m_optfile.Parameters.ContainsKey(a_sId))
            {
                return m_optfile.Parameters[a_sId];
            }
            if (m_optfile.Parameters.ContainsPrototype(a_sId))
            {
                return m_optfile.Parameters.GetPrototypedParam(a_sId);
            }
            return null;
        }

        public domParameterBase GetParameter(string a_sId)
        {
            return GetParameter(null, a_sId);
        }

        /// <summary>
        /// An unknown id becomes a user parameter. A short old id gets a new GUID, and the old id
        /// maps to it for the items and the script that still use it.
        /// </summary>
        public virtual domParameterBase CreateParameter(XmlElement a_node, string a_sId, eValueType a_valueType)
        {
            string sId = a_sId;
            // For example, a file id "HX" that is not a GUID gets a new GUID, and "HX" is mapped
            // to it, so later items and links naming "HX" reach this parameter.
            if (!IsGuidId(sId))
            {
                sId = domGuid.Create();
                m_obsoleteParameters.Add(new domObsoleteItem(eObsolescence.ReplacedByUser, a_sId, sId));
            }
            // The user name is passed through CorrectUserName before the parameter is added.
            return m_optfile.Parameters.Add(domFactory<domParameterFactory>.Instance.CreateParameterUser(sId,
                m_optfile.Parameters.CorrectUserName(a_node.GetAttribute("name")), a_valueType, eNcbUnits.Undefined));
        }

        public virtual eValueType GetParameterType(XmlElement a_node)
        {
            // Type letters other than i, s, r, d and g give eValueType.None.
            switch (a_node.GetAttribute("type"))
            {
                case "i":
                    return eValueType.Integer;
                case "s":
                    return eValueType.String;
                case "r":
                    return eValueType.Real;
                case "d":
                    return eValueType.Duration;
                case "g":
                    return eValueType.Group;
                default:
                    return eValueType.None;
            }
        }

        /// <summary>
        /// Parameters take the incremental flag of the format they are listed under.
        /// </summary>
        protected virtual eIncrementality GetIncrementality(XmlElement a_node)
        {
            // The node is not consulted; the value is the flag of the format being loaded.
            return m_eIncremental_current;
        }

        protected domGroupState EnsureState(domGroupStateList a_states, string a_sState)
        {
            // A state already present is reused, so repeated states in a file share one entry.
            if (a_states.ContainsKey(a_sState))
            {
                return a_states[a_sState];
            }
            return a_states.Add(domFactory<domParameterFactory>.Instance.CreateGroupState(a_sState));
        }

        public virtual void LoadGroupInitValue(string a_state, XmlElement a_node, domParameterValueBase a_value)
        {
            // The state text becomes the initial value, and the outputted flag is read from the
            // group element, not from the group-value.
            InitialiseParam(a_value.Parent, a_state, a_node.GetAttribute("outputted") == "1", eInitialisationType.Initialisation);
        }

        /// <summary>
        /// Without a pmp:init-value the parameter is not initialised.
        /// </summary>
        public virtual void LoadParameterInitValue(XmlElement a_node, domParameterValueBase a_value)
        {
            XmlElement node = SelectNode(a_node, "pmp:init-value");
            if (node == null)
            {
                // An initial value from a prototype or an earlier assignment is cleared, so a
                // parameter without pmp:init-value in the file ends uninitialised.
                if (a_value.IsInitialised)
                {
                    a_value.Uninitialise();
                }
                return;
            }
            InitialiseParam(a_value.Parent, node.InnerText, a_node.GetAttribute("outputted") == "1", eInitialisationType.Initialisation);
        }

        public virtual void LoadStructures(XmlElement a_root)
        {
            // Only element children are loaded; text and comments between structures are skipped.
            foreach (XmlNode node in SelectNode(a_root, "pmp:structures").ChildNodes)
            {
                if (node is XmlElement)
                {
                    LoadStructure(node as XmlElement);
                }
            }
        }

        public virtual void LoadStructure(XmlElement a_node)
        {
            domStructure structure = domFactory<domStructureFactory>.Instance.CreateStructure(a_node.GetAttribute("id"),
                m_optfile.Structures.CorrectUserName(a_node.GetAttribute("name")));
            // A structure without an item list is not added. Its description is still set on the
            // unadded object.
            if (LoadBlockItemList(a_node, structure))
            {
                m_optfile.Structures.Add(structure);
            }
            structure.Description = GetDescription(a_node);
        }

        /// <summary>
        /// False when the structure has no item list.
        /// </summary>
        public virtual bool LoadBlockItemList(XmlElement a_node, domStructure a_structure)
        {
            XmlElement listNode = SelectNode(a_node, BlockItemListNode);
            if (listNode == null)
            {
                return false;
            }
            foreach (XmlNode node in listNode.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                // Descriptions, non-element nodes and element names that LoadBlockItem does not
                // know give null and are skipped, so a structure cannot hold nested commands.
                IBlockItem item = element == null || element.Name == "pmp:description" ? null : LoadBlockItem(element);
                if (item != null)
                {
                    a_structure.Items.Add(item);
                }
            }
            PostLoadBlockItemList(a_structure.Items);
            return true;
        }

        /// <summary>
        /// Links to parameters outside the structure are dropped.
        /// </summary>
        public virtual void PostLoadBlockItemList(domBlockItemList a_list)
        {
            a_list.RemoveDeadLinks();
        }

        protected virtual string BlockItemListNode
        {
            get { return "pmp:definition/pmp:block"; }
        }

        public virtual void LoadCommands(XmlElement a_root)
        {
            // The node is stored before any command loads, so an on-demand load during the loop
            // can find definitions further down.
            m_commandsNode = SelectNode(a_root, "pmp:commands");
            foreach (XmlNode node in m_commandsNode.ChildNodes)
            {
                if (node is XmlElement)
                {
                    LoadCommand(node as XmlElement);
                }
            }
            PostLoadCommands();
        }

        /// <summary>
        /// A nested command loads its command on demand, so m_loadedCommand is set again after the
        /// definition for the post-load step.
        /// </summary>
        public virtual void LoadCommand(XmlElement a_node)
        {
            string sId = a_node.GetAttribute("id");
            // A refused command is not created and not added to m_loadedCommands.
            if (!PreLoadCommand(sId))
            {
                return;
            }
            domCommandBase command = CreateCommand(sId, a_node.GetAttribute("name"));
            // The command is current before its definition is read, so code that runs while the
            // blocks load can see which command owns them.
            m_loadedCommand = command;
            command.Description = GetDescription(a_node);
            string sState = a_node.GetAttribute("state");
            // Any state other than "active" or "disallowed", a missing one included, makes the
            // command inactive.
            if (sState == "active")
            {
                command.State = eCommandState.Active;
            }
            else if (sState == "disallowed")
            {
                command.State = eCommandState.Disallowed;
            }
            else
            {
                command.State = eCommandState.Inactive;
            }
            command.Advanced = a_node.GetAttribute("advResponse");
            command.DisallowedMessage = a_node.GetAttribute("disallowedMessage");
            // A missing pmp:definition gives an empty block list, since LoadCommandDefinition
            // returns an empty list for null.
            command.Blocks = LoadCommandDefinition(SelectNode(a_node, "pmp:definition"));
            m_loadedCommand = command;
            PostLoadCommand(sId, command);
            // The id after mapping is recorded. A command loaded on demand and later met again in
            // the loop is loaded a second time and listed twice.
            m_loadedCommands.Add(command.Id);
        }

        /// <summary>
        /// Links to parameters outside their long block are dropped.
        /// </summary>
        public virtual void PostLoadCommands()
        {
            // Dead links are removed only after every command has loaded, so links to parameters
            // defined in later commands are kept until then.
            foreach (domCommandBase command in m_optfile.Commands.Values)
            {
                command.Blocks.RemoveDeadLinks();
            }
        }

        /// <summary>
        /// A known or prototyped id gives the optfile's command; any other id a user command. A
        /// short old id gets a new GUID, and the old id maps to it.
        /// </summary>
        public virtual domCommandBase CreateCommand(string a_sId, string a_sName)
        {
            // The mapping comes first, so an id already given a GUID by an earlier on-demand load
            // finds the same command.
            string sId = m_obsoleteCommands.GetReplacement(a_sId);
            if (m_optfile.Commands.ContainsKey(sId))
            {
                // An existing command is returned as it is, and LoadCommand then overwrites its
                // state, texts and blocks.
                return m_optfile.Commands[sId];
            }
            if (m_optfile.Commands.ContainsPrototype(sId))
            {
                return m_optfile.Commands.GetPrototypedCommand(sId);
            }
            // For example, a user command "XX" that is not a GUID gets a new GUID, and "XX" is
            // mapped to it so nested items naming "XX" find it.
            if (!IsGuidId(sId))
            {
                sId = domGuid.Create();
                m_obsoleteCommands.Add(new domObsoleteItem(eObsolescence.ReplacedByUser, a_sId, sId));
            }
            return m_optfile.Commands.Add(domFactory<domCommandFactory>.Instance.CreateCommandUser(sId, m_optfile.Commands.CorrectUserName(a_sName)));
        }

        /// <summary>
        /// A block's description becomes a description block in front of it.
        /// </summary>
        public virtual domBlockList LoadCommandDefinition(XmlElement a_root)
        {
            domBlockList list = domFactory<domBlockListFactory>.Instance.CreateBlockList();
            if (a_root == null)
            {
                return list;
            }
            foreach (XmlNode child in a_root.ChildNodes)
            {
                XmlElement node = child as XmlElement;
                if (node == null || node.Name == "pmp:description")
                {
                    continue;
                }
                domBlock block;
                // Any element other than pmp:block goes to LoadBlockReferring, which accepts only
                // nested command items; the others give null and are dropped.
                if (node.Name == "pmp:block")
                {
                    string sDescription = GetDescription(node);
                    if (!string.IsNullOrEmpty(sDescription))
                    {
                        list.Add(domFactory<domBlockListFactory>.Instance.CreateBlockDescription(sDescription));
                    }
                    // LoadBlock can add blocks to the list itself before it returns the last one,
                    // which is added below.
                    block = LoadBlock(node, list);
                }
                else
                {
                    block = LoadBlockReferring(node);
                }
                if (block != null)
                {
                    list.Add(block);
                }
            }
            return list;
        }

        public virtual domBlock LoadBlock(XmlElement a_node, domBlockList a_blockList)
        {
            domBlock block = LoadBlockMain(a_node, a_blockList);
            if (block != null)
            {
                PostLoadBlock(block);
            }
            return block;
        }

        /// <summary>
        /// Items that cannot share a block, and blocks such as nested commands that stand among the
        /// items, are put into the list in their order; the last block is returned (null when a
        /// referring block ended the node).
        /// </summary>
        public virtual domBlock LoadBlockMain(XmlElement a_node, domBlockList a_blockList)
        {
            // Items are collected into this block until one does not fit; then the block goes to
            // the list and a new one starts.
            domBlock block = domFactory<domBlockListFactory>.Instance.CreateBlock();
            bool bReferring = false;
            foreach (XmlNode child in a_node.ChildNodes)
            {
                XmlElement node = child as XmlElement;
                if (node == null || node.Name == "pmp:description")
                {
                    continue;
                }
                // A long-block parameter item marks the block being filled at that moment as long.
                if (node.Name == "pmp:cmd-item-param" && node.GetAttribute("longBlock") == "1")
                {
                    block.BlockType = eBlockType.Long;
                }
                // An item that LoadBlockItem does not know is tried as a referring block, such as
                // a nested command.
                IBlockItem item = LoadBlockItem(node);
                if (item == null)
                {
                    domBlock referringBlock = LoadBlockReferring(node);
                    if (referringBlock == null || referringBlock.IsNull)
                    {
                        continue;
                    }
                    // A partly filled block is flushed first, to keep the order. Items P1 and P2,
                    // then a nested command C, then P3, give the blocks [P1 P2] and [C], and [P3]
                    // is returned.
                    if (block.Count > 0)
                    {
                        a_blockList.Add(block);
                        block = domFactory<domBlockListFactory>.Instance.CreateBlock();
                    }
                    a_blockList.Add(referringBlock);
                    bReferring = true;
                    continue;
                }
                if (!block.IsItemSuitable(item))
                {
                    a_blockList.Add(block);
                    block = domFactory<domBlockListFactory>.Instance.CreateBlock();
                }
                block.Add(item);
            }
            // Nothing followed the last referring block, so null keeps the caller from adding an
            // empty block. A node with no items and no referring block still returns an empty
            // block.
            if (bReferring && block.Count == 0)
            {
                return null;
            }
            return block;
        }

        public virtual domBlock LoadBlockReferring(XmlElement a_node)
        {
            if (a_node.Name == "pmp:cmd-item-cmd")
            {
                return LoadBlockNestedCommand(a_node);
            }
            return null;
        }

        public virtual domBlockNestedCommand LoadBlockNestedCommand(XmlElement a_node)
        {
            string sIdOld = a_node.GetAttribute("id");
            if (!PreLoadBlockItemNestedCommand(sIdOld))
            {
                return null;
            }
            // The old id is passed too, so an on-demand load can find the definition under the id
            // used in the file; the new id is for the lookup in Commands.
            domBlockNestedCommand block = CreateBlockItemNestedCommand(a_node, sIdOld, m_obsoleteCommands.GetReplacement(sIdOld));
            if (block != null)
            {
                PostLoadBlockItemNestedCommand(block);
            }
            return block;
        }

        public virtual void PostLoadBlock(domBlock a_block)
        {
            a_block.CleanDeadLinks();
        }

        public virtual domBlockItemBase LoadBlockItem(XmlElement a_node)
        {
            switch (a_node.Name)
            {
                case "pmp:cmd-item-param":
                    return LoadBlockItemParameter(a_node);
                case "pmp:cmd-item-text":
                    return LoadBlockItemText(a_node);
                case "pmp:cmd-item-struct":
                    return LoadBlockItemStructure(a_node) as domBlockItemBase;
                default:
                    // Null here makes LoadBlockMain try the element as a referring block.
                    return null;
            }
        }

        public virtual domBlockItemParameter LoadBlockItemParameter(XmlElement a_node)
        {
            string sId = a_node.GetAttribute("id");
            if (!PreLoadBlockItemParameter(sId))
            {
                return null;
            }
            // The file's id is mapped to its replacement, and an unknown id becomes a new user
            // parameter, so every parameter item gets a reference.
            string sIdNew = m_obsoleteParameters.GetReplacement(sId);
            domParameterBase param = GetParameter(a_node, sIdNew);
            if (param == null)
            {
                param = CreateParameter(a_node, sIdNew, GetParameterType(a_node));
            }
            domBlockItemParameter item = domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter(param);
            // The holder is read against the item's parameter, whose value type decides whether an
            // explicit value is parsed as a number.
            item.ValueHolder = LoadBlockItemParameterValue(SelectNode(a_node, "pmp:item-value"), item.Reference);
            item.Links = LoadBlockItemLinks(SelectNode(a_node, "pmp:item-links"));
            // Each optional attribute overrides the factory default only when it is present.
            if (a_node.HasAttribute("outputToTape"))
            {
                item.OutputToTape = (eOutputToTape)ParseInt(a_node.GetAttribute("outputToTape"));
            }
            if (a_node.HasAttribute("dependency"))
            {
                item.Dependency = (eDependency)ParseInt(a_node.GetAttribute("dependency"));
            }
            if (a_node.HasAttribute("outputNext"))
            {
                item.OutputNext = (eOutputNext)ParseInt(a_node.GetAttribute("outputNext"));
            }
            if (a_node.HasAttribute("global"))
            {
                item.CoordinateSystem = (eCoordinateSystem)ParseInt(a_node.GetAttribute("global"));
            }
            PostLoadBlockItemParameter(item);
            return item;
        }

        /// <summary>
        /// Holder type 4 of this format is the parameter holder (2). Explicit values of real and
        /// duration parameters are numbers.
        /// </summary>
        public virtual domParameterValueHolderBase LoadBlockItemParameterValue(XmlElement a_node, domParameterBase a_item)
        {
            if (a_node == null)
            {
                // A missing pmp:item-value gives a null holder; AuxMapoCollectItemsData skips
                // those items.
                return domFactory<domBlockListFactory>.Instance.CreateParameterValueHolderNull();
            }
            int iType = ParseInt(a_node.GetAttribute("type"));
            // For example, type "4" is read as the parameter holder (2), so its text is resolved
            // as a parameter id below.
            if (iType == 4)
            {
                iType = 2;
            }
            eParameterValueHolderType type = (eParameterValueHolderType)iType;
            object value = a_node.InnerText;
            if (type == eParameterValueHolderType.Parameter)
            {
                // The referenced id is mapped to its replacement before the lookup, and an unknown
                // id leaves a null value in the holder.
                value = GetParameter(a_node, m_obsoleteParameters.GetReplacement(a_node.InnerText));
            }
            else if (type == eParameterValueHolderType.Explicit && (a_item.ValueType == eValueType.Real || a_item.ValueType == eValueType.Duration))
            {
                // For a real parameter, an explicit "12.5" is stored as a double; explicit values
                // of other types stay text.
                value = ParseDouble(a_node.InnerText);
            }
            return domFactory<domBlockListFactory>.Instance.CreateParameterValueHolder(type, value);
        }

        public virtual domLinkList LoadBlockItemLinks(XmlElement a_parentNode)
        {
            domLinkList links = domFactory<domBlockListFactory>.Instance.CreateLinkList();
            if (a_parentNode == null)
            {
                return links;
            }
            foreach (XmlNode child in a_parentNode.ChildNodes)
            {
                XmlElement node = child as XmlElement;
                if (node == null)
                {
                    continue;
                }
                // Each link's id is mapped to its replacement, and a link to an unknown parameter
                // is dropped.
                domParameterBase param = GetParameter(node, m_obsoleteParameters.GetReplacement(node.GetAttribute("id")));
                if (param != null)
                {
                    // The link is positive unless the sign attribute parses to the Negative value.
                    links.Add(domFactory<domBlockListFactory>.Instance.CreateLink((eSignFactor)ParseInt(node.GetAttribute("sign")) != eSignFactor.Negative, param));
                }
            }
            return links;
        }

        public virtual IBlockItem LoadBlockItemStructure(XmlElement a_node)
        {
            string sId = a_node.GetAttribute("id");
            // Structures load before commands, so an unknown id here is a refused or missing
            // structure, and the item is dropped.
            if (!PreLoadBlockItemStructure(sId) || !m_optfile.Structures.ContainsKey(sId))
            {
                return null;
            }
            domBlockItemStructure item = domFactory<domBlockListFactory>.Instance.CreateBlockItemStructure(m_optfile.Structures[sId]);
            PostLoadBlockItemStructure(item);
            return item;
        }

        public virtual domBlockItemBase LoadBlockItemText(XmlElement a_node)
        {
            if (!PreLoadBlockItemText())
            {
                return null;
            }
            domBlockItemText item = CreateBlockItemText(a_node);
            PostLoadBlockItemText(item);
            return item;
        }

        /// <summary>
        /// A dependency of -1 keeps the default text dependency.
        /// </summary>
        public virtual domBlockItemText CreateBlockItemText(XmlElement a_node)
        {
            XmlElement textNode = SelectNode(a_node, "pmp:text");
            domBlockItemText item = domFactory<domBlockListFactory>.Instance.CreateBlockItemText(textNode != null ? textNode.InnerText : string.Empty);
            item.Dependency = DefaultTextDependency;
            item.Links = LoadBlockItemLinks(SelectNode(a_node, "pmp:item-links"));
            string sDependency = a_node.GetAttribute("dependency");
            // A missing dependency, or "-1", keeps DefaultTextDependency; for example, "0" gives
            // (eDependency)0.
            if (!string.IsNullOrEmpty(sDependency) && ParseInt(sDependency) != -1)
            {
                item.Dependency = (eDependency)ParseInt(sDependency);
            }
            return item;
        }

        /// <summary>
        /// A command that a nested item names before its own definition is loaded on demand.
        /// </summary>
        public virtual domBlockNestedCommand CreateBlockItemNestedCommand(XmlElement a_node, string a_sIdOld, string a_sIdNew)
        {
            string sIdNew = a_sIdNew;
            if (!m_optfile.Commands.ContainsKey(sIdNew))
            {
                XmlElement commandNode = SelectCommandNode(a_sIdOld);
                if (commandNode == null)
                {
                    return null;
                }
                // LoadCommand overwrites m_loadedCommand, so the command being read is saved
                // around the nested load.
                domCommandBase loadingCommand = m_loadedCommand;
                LoadCommand(commandNode);
                m_loadedCommand = loadingCommand;
                // The mapping is read again, because loading may have given the command a new
                // GUID. Old id "X1", not a GUID, maps here to that GUID.
                sIdNew = m_obsoleteCommands.GetReplacement(a_sIdOld);
            }
            // Still absent means PreLoadCommand refused the command, so no nested item is made.
            if (!m_optfile.Commands.ContainsKey(sIdNew))
            {
                return null;
            }
            domBlockNestedCommand item = domFactory<domBlockListFactory>.Instance.CreateBlockNestedCommand(m_optfile.Commands[sIdNew]);
            item.AdvancedMode = a_node.GetAttribute("advanced") == "true";
            return item;
        }

        /// <summary>
        /// Text items of this format depend on the other items of their block.
        /// </summary>
        protected virtual eDependency DefaultTextDependency
        {
            get { return eDependency.Dependent; }
        }

        public virtual void LoadScript(XmlNode a_root)
        {
            // The node is selected before PreLoadScript, so a refused script leaves Language and
            // Text unchanged.
            XmlElement node = SelectNode(a_root, "pmp:script");
            if (!PreLoadScript())
            {
                return;
            }
            // Any language other than the exact "JScript", a missing one included, gives VBScript.
            m_optfile.Script.Language = node.GetAttribute("language") == "JScript" ? eLanguage.JScript : eLanguage.VBScript;
            // An empty script element gives empty text. Otherwise the text is read and passed
            // through TranslateScriptString.
            m_optfile.Script.Text = node.FirstChild == null ? string.Empty : TranslateScriptString(LoadScriptText(node));
            PostLoadScript();
        }
        #endregion

        #region Obsolete items
        /// <summary>
        /// Commands of this format that the current one dropped.
        /// </summary>
        public virtual IEnumerable<domObsoleteItem> CreateObsoleteCommandList()
        {
            foreach (string sId in new string[] { "PC", "SE", "SS", "LC", "EC", "MR", "CM", "DP" })
            {
                // Each id is marked Removed with no replacement id.
                yield return new domObsoleteItem(eObsolescence.Removed, sId);
            }
        }

        /// <summary>
        /// Parameters of this format that the current one dropped.
        /// </summary>
        public virtual IEnumerable<domObsoleteItem> CreateObsoleteParameterList()
        {
            foreach (string sId in new string[] { "HT", "PC", "PR", "EU", "WU", "DN", "DV", "TG" })
            {
                yield return new domObsoleteItem(eObsolescence.Removed, sId);
            }
        }

        /// <summary>
        /// The Set Workplane On/Off commands changed their behaviour; they keep their ids.
        /// </summary>
        protected IEnumerable<domObsoleteItem> CreateWorkplaneObsoleteItems()
        {
            yield return new domObsoleteItem(eObsolescence.BehaviourChanged, "WN");
            yield return new domObsoleteItem(eObsolescence.BehaviourChanged, "WF");
        }

        /// <summary>
        /// The workplane safe Z parameter changed its behaviour; it keeps its id.
        /// </summary>
        protected domObsoleteItem CreateSafeZObsoleteItem()
        {
            return new domObsoleteItem(eObsolescence.BehaviourChanged, "SZ");
        }

        /// <summary>
        /// The Feed Rate Set command changed its behaviour in 3061; it keeps its id.
        /// </summary>
        protected domObsoleteItem CreateSetFeedrate61Item()
        {
            return new domObsoleteItem(eObsolescence.BehaviourChanged, "FE");
        }
        #endregion

        #region Fix helpers
        /// <summary>
        /// A scriptlet template holds the JScript form, then a line "'VBScript" and the VBScript
        /// form; a template without that line serves both languages.
        /// </summary>
        public static string GetScriptlet(string a_template, eLanguage a_language)
        {
            if (string.IsNullOrEmpty(a_template))
            {
                return string.Empty;
            }
            // With Multiline, ^ and $ match at line ends, and \r? lets the marker line end in
            // CRLF. For "a\r\n'VBScript\r\nb", JScript gets "a\r\n" and VBScript gets "b".
            Match marker = Regex.Match(a_template, @"^'VBScript\r?$", RegexOptions.Multiline | RegexOptions.CultureInvariant);
            if (!marker.Success)
            {
                return a_template;
            }
            if (a_language == eLanguage.VBScript)
            {
                return a_template.Substring(marker.Index + marker.Length).TrimStart('\r', '\n');
            }
            return a_template.Substring(0, marker.Index);
        }

        /// <summary>
        /// The scriptlet is appended to the script once, and the command answers through its
        /// function.
        /// </summary>
        protected void AddCommandScriptlet(string a_commandId, string a_template, string a_functionName)
        {
            string sScriptlet = GetScriptlet(a_template, m_optfile.Script.Language);
            // The Contains check keeps a second call from appending the same scriptlet twice. The
            // script language must already be loaded, since it picks the form.
            if (!m_optfile.Script.Text.Contains(sScriptlet))
            {
                m_optfile.Script.Text += sScriptlet;
            }
            // The command must exist, since the indexer looks it up directly; its response then
            // goes through the named function.
            m_optfile.Commands[a_commandId].Advanced = a_functionName;
        }

        /// <summary>
        /// Files that do not define the join-up segment commands JSS and JSE get them as the first
        /// join-up commands JFS and JFE are defined.
        /// </summary>
        protected void FixJoinupSegmentCommands()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            FixJoinupSegmentCommand("JSS", "JFS");
            FixJoinupSegmentCommand("JSE", "JFE");
        }

        private void FixJoinupSegmentCommand(string a_sSegmentId, string a_sFirstId)
        {
            // For example, a file that defines JFS but not JSS gives JSS the state, advanced
            // response and cloned blocks of JFS. A file that defines JSS keeps it unchanged.
            if (m_loadedCommands.Contains(a_sSegmentId) || !m_loadedCommands.Contains(a_sFirstId))
            {
                return;
            }
            domCommandBase segment = m_optfile.Commands.GetPrototypedCommand(a_sSegmentId);
            domCommandBase first = m_optfile.Commands[a_sFirstId];
            segment.State = first.State;
            segment.Advanced = first.Advanced;
            segment.Blocks = first.Blocks.Clone() as domBlockList;
        }

        /// <summary>
        /// TC (tool length compensation) became ZT (zero tool length), whose ON and OFF are the
        /// other way round. Items still naming TC are moved to ZT with an explicit state swapped.
        /// </summary>
        protected void FixToolLengthBlockItems()
        {
            if (m_isLoadingClipboard || !m_optfile.Parameters.ContainsKey("TC"))
            {
                return;
            }
            domParameterBase tcParam = m_optfile.Parameters["TC"];
            domParameterBase ztParam = m_optfile.Parameters.GetPrototypedParam("ZT");
            // Every parameter item that references TC is found across the optfile and redirected
            // to ZT.
            foreach (object found in domElementFinder.Instance.Find(tcParam, m_optfile, o => o is domBlockItemParameter))
            {
                domBlockItemParameter item = found as domBlockItemParameter;
                item.Reference = ztParam;
                if (item.ValueHolder.Type == eParameterValueHolderType.Explicit)
                {
                    string sValue = item.ValueHolder.Value.ToString();
                    // An explicit "ON" becomes "OFF" and the reverse. Other explicit values and
                    // holders that are not explicit move to ZT unchanged.
                    if (sValue == "ON" || sValue == "OFF")
                    {
                        item.ValueHolder = domFactory<domBlockListFactory>.Instance.CreateParameterValueHolder(
                            eParameterValueHolderType.Explicit, sValue == "ON" ? "OFF" : "ON");
                    }
                }
            }
        }

        /// <summary>
        /// DL takes over the TL role only when TL is assigned through a value holder in command CT;
        /// every reference to TL then goes to DL.
        /// </summary>
        public void AuxFixTlTnStuff()
        {
            domParameterBase dlParam = m_optfile.Parameters.GetPrototypedParam("DL");
            domParameterBase tlParam = m_optfile.Parameters.GetPrototypedParam("TL");
            if (!domElementFinder.Instance.Find(tlParam, m_optfile.Commands["CT"],
                    o => o is domParameterValueHolderParameter && (o as domParameterValueHolderParameter).Reference != null).IsEmpty)
            {
                dlParam.Assign(tlParam);
                domElementReplacer.Instance.Replace(tlParam, dlParam, m_optfile);
            }
        }

        /// <summary>
        /// ZT copies TC with its ON and OFF outputs swapped. From 3014 on ZT starts as
        /// m_zeroToolLength says; before, an initialised TC is inverted into ZT and TC is
        /// uninitialised.
        /// </summary>
        public void AuxReplaceTcByZt()
        {
            domParameterBase ztParam = m_optfile.Parameters.GetPrototypedParam("ZT");
            domParameterBase tcParam = m_optfile.Parameters.GetPrototypedParam("TC");
            // Assign copies TC first, and the two state lines after it then override the copied
            // outputs. With TC ON output "a" and OFF output "b", ZT gets ON "b" and OFF "a".
            ztParam.Assign(tcParam);
            domGroupStateList ztStates = (ztParam.ParameterValue as domParameterValueGroup).States;
            domGroupStateList tcStates = (tcParam.ParameterValue as domParameterValueGroup).States;
            ztStates["ON"].Value = tcStates["OFF"].Value;
            ztStates["OFF"].Value = tcStates["ON"].Value;
            // For example, version 3012 with TC starting "OFF" makes ZT start "ON" and leaves TC
            // uninitialised; a TC start of "ON" gives ZT "OFF".
            if (m_optfileVersion < 3014 && tcParam.IsInitialised)
            {
                InitialiseParam(ztParam, tcParam.ParameterValue.InitialValue.ToString() == "OFF" ? "ON" : "OFF", false, eInitialisationType.Initialisation);
                tcParam.ParameterValue.Uninitialise();
            }
            else
            {
                InitialiseParam(ztParam, m_zeroToolLength, false, eInitialisationType.Initialisation);
            }
        }

        /// <summary>
        /// An explicit "ON" or "OFF" marks ON as used; any other value, or a holder that is not
        /// explicit, marks both, which leaves the case unresolved.
        /// </summary>
        private void AuxMapoCollectItemsData(domParameterBase a_param, AuxAccStates a_result)
        {
            // Items whose holder is null are not counted, so they do not mark either state as
            // used.
            foreach (object found in domElementFinder.Instance.Find(a_param, m_optfile,
                        o => o is domBlockItemParameter && !(o as domBlockItemParameter).ValueHolder.IsNull))
            {
                domParameterValueHolderBase holder = (found as domBlockItemParameter).ValueHolder;
                string sValue = holder.Type == eParameterValueHolderType.Explicit ? holder.Value.ToString() : null;
                if (sValue == "ON" || sValue == "OFF")
                {
                    a_result.ValueOnIsUsed = true;
                }
                else
                {
                    a_result.ValueOnIsUsed = true;
                    a_result.ValueOffIsUsed = true;
                }
            }
        }

        /// <summary>
        /// Looks for SetParam("%pr(id)%", "value") calls in the script; a value other than ON or
        /// OFF marks both as used.
        /// </summary>
        private void AuxMapoSearchSetparamInScript(string a_paramName, AuxAccStates a_accStates)
        {
            // Quotes may be single or double, and blank space may sit around the arguments. The
            // value is captured in group 1; SetParam("%pr(TC)%", "OFF") marks OFF as used.
            Regex regex = new Regex(
                "SetParam[\\s\\r\\n]*\\([\\s\\r\\n]*[\"']\\%pr\\(" + a_paramName + "\\)%[\"'][\\s\\r\\n]*,[\\s\\r\\n]*[\"'](.*)[\"'][\\s\\r\\n]*\\)",
                RegexOptions.IgnoreCase | RegexOptions.Multiline);
            foreach (Match match in regex.Matches(m_optfile.Script.Text))
            {
                // Once both states are marked, the remaining matches cannot change the result, so
                // the search stops.
                if (a_accStates.ValueOffIsUsed && a_accStates.ValueOnIsUsed)
                {
                    return;
                }
                string sValue = match.Groups[1].Value;
                if (sValue == "ON")
                {
                    a_accStates.ValueOnIsUsed = true;
                }
                else if (sValue == "OFF")
                {
                    a_accStates.ValueOffIsUsed = true;
                }
                else
                {
                    a_accStates.ValueOnIsUsed = true;
                    a_accStates.ValueOffIsUsed = true;
                }
            }
        }

        public string CorrectUserFormatName(string a_name)
        {
            return m_optfile.Formats.CorrectUserName(a_name);
        }

        /// <summary>
        /// Decorated ids of obsolete parameters are replaced by their replacements.
        /// </summary>
        protected virtual string TranslateObsoleteParameters(string a_sText)
        {
            return s_reDecoratedParamId.Replace(a_sText, new MatchEvaluator(ReplaceParameterId));
        }

        /// <summary>
        /// Matches GetParam("%pr(id)%") of the given ids, with an optional rounding argument.
        /// </summary>
        protected static Regex GetRegexGetParam(string a_ids)
        {
            // The ids are placed inside the named group "id", so "XP|TC" matches
            // core.GetParam("%pr(TC)%", true) with id "TC" and rounding "true".
            return new Regex(@"(core\s*\.?\s*)?GetParam\s*\(\s*""%pr\((?<id>" + a_ids + @")\)%""\s*(,\s*(?<rounding>true|false)\s*)?\)", RegexOptions.CultureInvariant);
        }
        #endregion

        public virtual void LoadVersionInfo(XmlNode a_node)
        {
            XmlElement headerVersionDataNode = SelectNode(a_node, "./pmp:header/pmp:version") as XmlElement;
            // 3.0.18.22 is lodged as 3,0,18,22
            m_optfile.FileCreatorVersion = headerVersionDataNode.GetAttribute("pmpost").Replace(",", ".");
        }
        /// <summary>
        /// Chooses the machine attach point, the 3-axis tool tip flag and the start value of ZT
        /// from XP, TC and MW: their initial values, their explicit values in block items, and, in
        /// JScript, their SetParam calls. It returns at once for a clipboard load, and it ends by
        /// replacing TC with ZT.
        /// </summary>
        private void FixAccFor3018()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            // AuxFixTlTnStuff runs first, so TL references are redirected to DL before the ACC
            // states are collected.
            AuxFixTlTnStuff();
            AuxAccStates accaStates = new AuxAccStates();
            // The parameter's own initial value wins; otherwise one found in the script by the
            // init-in-script fixer is used.
            if (m_optfile.Parameters.GetPrototypedParam("XP").IsInitialised)
            {
                accaStates.InitValue = m_optfile.Parameters.GetPrototypedParam("XP").ParameterValue.InitialValue.ToString();
            }
            else if (m_paramFixInitInScript.Strings.Keys.Contains("XP"))
            {
                accaStates.InitValue = m_paramFixInitInScript.Strings["XP"].InitialValue.ToString();
            }
            AuxAccStates acctStates = new AuxAccStates();
            if (m_optfile.Parameters.GetPrototypedParam("TC").IsInitialised)
            {
                acctStates.InitValue = m_optfile.Parameters.GetPrototypedParam("TC").ParameterValue.InitialValue.ToString();
            }
            else if (m_paramFixInitInScript.Strings.Keys.Contains("TC"))
            {
                acctStates.InitValue = m_paramFixInitInScript.Strings["TC"].InitialValue.ToString();
            }
            AuxAccStates accwStates = new AuxAccStates();
            if (m_optfile.Parameters.GetPrototypedParam("MW").IsInitialised)
            {
                accwStates.InitValue = m_optfile.Parameters.GetPrototypedParam("MW").ParameterValue.InitialValue.ToString();
            }
            else if (m_paramFixInitInScript.Strings.Keys.Contains("MW"))
            {
                accwStates.InitValue = m_paramFixInitInScript.Strings["MW"].InitialValue.ToString();
            }
            // Block items are scanned while they still reference TC, which is why PostLoad runs
            // this fix before FixToolLengthBlockItems moves them to ZT.
            AuxMapoCollectItemsData(m_optfile.Parameters.GetPrototypedParam("XP"), accaStates);
            AuxMapoCollectItemsData(m_optfile.Parameters.GetPrototypedParam("TC"), acctStates);
            AuxMapoCollectItemsData(m_optfile.Parameters.GetPrototypedParam("MW"), accwStates);
            // Only JScript scripts are searched for setparam calls. For other languages the
            // ValueOnIsUsed/ValueOffIsUsed flags come only from the item data collected above.
            if (m_optfile.Script.Language == eLanguage.JScript)
            {
                AuxMapoSearchSetparamInScript("XP", accaStates);
                AuxMapoSearchSetparamInScript("TC", acctStates);
                AuxMapoSearchSetparamInScript("MW", accwStates);
            }

            // A 3-axis machine never gets the 3-axis tool tip flag, whatever the file version.
            if (m_optfile.Kinematics.MtdType == eMtdType.Mtd3Axis)
            {
                m_optfile.ACC.Mapo3AxisToolTip = false;
                // For files before 3014, a 3-axis machine always attaches at the tool tip. ZT
                // starts OFF only when TC does not start ON and no item uses ON; a TC item with
                // explicit ON gives "ON".
                if (m_optfileVersion < 3014)
                {
                    m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
                    if (acctStates.InitValue != "ON" && acctStates.ValueOnIsUsed == false)
                    {// I dont understand why we need this.                     
                        m_zeroToolLength = "OFF";
                    }
                    else
                    {//please remember I dont understand why we need this either
                        m_zeroToolLength = "ON";
                    }
                }
                else if (acctStates.InitValue == "OFF" && acctStates.ValueOnIsUsed == false)
                {// if we dont know for sure this is "OFF"
                    m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
                    m_zeroToolLength = "OFF";
                }
                else
                {
                    // Otherwise the gauge face is kept, and a TC initialised nowhere starts ON.
                    m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.GaugeFace;
                    if (!m_optfile.Parameters.GetPrototypedParam("TC").IsInitialised
                        && !m_paramFixInitInScript.Strings.Keys.Contains("TC"))
                    {
                        InitialiseParam(m_optfile.Parameters.GetPrototypedParam("TC"), "ON", false, eInitialisationType.Initialisation);
                    }
                }
            }                                     // this is for XP.
            else if (accaStates.InitValue == "ON" && accaStates.ValueOffIsUsed == false)
            {// if we dont know for sure this is "ON"
                m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
                m_optfile.ACC.Mapo3AxisToolTip = false;
                m_zeroToolLength = "OFF";
            }
            else if (m_optfileVersion < 3014)               // this is for MW & TC.
            {
                // TC counts as OFF when it starts OFF, or when m_zeroToolLength was ON and TC does
                // not start ON. In either case ON must never be used. Only 4-axis table and 5-axis
                // table-table machines then move to the tool tip.
                if (((m_zeroToolLength == "ON" && acctStates.InitValue != "ON") || acctStates.InitValue == "OFF")
                    && !acctStates.ValueOnIsUsed)
                {
                    // For example, TC starting OFF and never used ON gives the tool tip on a
                    // 4-axis table machine, but the pivot with ZT "ON" on a 5-axis head-head one.
                    if (m_optfile.Kinematics.MtdType == eMtdType.Mtd4AxisTable || m_optfile.Kinematics.MtdType == eMtdType.Mtd5AxisTableTable)
                    {
                        m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
                        m_optfile.ACC.Mapo3AxisToolTip = false;
                        m_zeroToolLength = "OFF";
                    }
                    else
                    {
                        m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
                        m_optfile.ACC.Mapo3AxisToolTip = true;
                        m_zeroToolLength = "ON";
                    }
                }
                else if (((m_zeroToolLength == "OFF" && acctStates.InitValue != "OFF") || acctStates.InitValue == "ON")
                    && !acctStates.ValueOffIsUsed)
                {
                    m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
                    m_optfile.ACC.Mapo3AxisToolTip = true;
                    m_zeroToolLength = "OFF";
                }
                else
                {
                    m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
                    m_optfile.ACC.Mapo3AxisToolTip = true;
                    m_zeroToolLength = "OFF";
                }
            }
            else
            {
                // From 3014 on, without an XP surely ON, the pivot is used. A TC initialised
                // nowhere starts ON, and m_zeroToolLength keeps its value.
                m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.Pivot;
                m_optfile.ACC.Mapo3AxisToolTip = true;
                if (!m_optfile.Parameters.GetPrototypedParam("TC").IsInitialised
                        && !m_paramFixInitInScript.Strings.Keys.Contains("TC"))
                {
                    InitialiseParam(m_optfile.Parameters.GetPrototypedParam("TC"), "ON", false, eInitialisationType.Initialisation);
                }

            }
            // This needs m_zeroToolLength as decided above, so it stays the last step.
            AuxReplaceTcByZt();
        }

        public virtual void PostLoad()
        {
            // This runs first: it reads TC's items before FixToolLengthBlockItems moves them to
            // ZT, and it sets the attach point that FixACCForToolLengthCompensation checks.
            FixAccFor3018();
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
        protected virtual  void FixACCForToolLengthCompensation()
        {
            // Only kinematics with rotary head axes are changed; without kinematics nothing is
            // done.
            if (m_optfile.Kinematics == null || !m_optfile.Kinematics.HasRotaryHeadAxes)
            {
                return;
            }
            if(m_optfile.ACC.Preset3axisType == eAccPresetType.PresetToolLength)
            {
                m_optfile.ACC.Preset3axisType = eAccPresetType.PresetSimple;
            }
            if(m_optfile.ACC.Preset3plus2axisType == eAccPresetType.PresetToolLength)
            {
                m_optfile.ACC.Preset3plus2axisType = eAccPresetType.PresetSimple;
            }
            // For example, a 5-axis tool-length preset with the gauge face attach point becomes
            // PresetSimple with the tool tip, and the notifier is told. 3-axis and 3+2 presets
            // change silently.
            bool isPresetToolLength = m_optfile.ACC.Preset5axisType == eAccPresetType.PresetToolLength;
            if (isPresetToolLength)
            {
                m_optfile.ACC.Preset5axisType = eAccPresetType.PresetSimple;
            }
            if (isPresetToolLength && m_optfile.ACC.MachineAttachPoint == eMachineAttachPoint.GaugeFace)
            {
                m_optfile.ACC.MachineAttachPoint = eMachineAttachPoint.ToolTip;
            }

            if (isPresetToolLength && m_notifier != null)
            {
                m_notifier.Notify(domNotifier.CreateNotification(eContext.Kinematics, eAction.eCheckOptions,
                    new object[] { Strings.s97306001 }));
            }
        }

        protected virtual void FixPlaneModeReset()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            //BEFORE 3.0.18.7-> PL/TE were disconnected, since 3.0.18.7 we merged TE->PL
            //Since 3.0.18.7 we created each TE with corresponding PL but then in case of the converting we were trying to 
            //find all commands where PL is used to remove as uneccessary those TE which do not use any PL params.
            //So this old behaviour is removed for now(spheric control is heatedly discussed)
            domCommandBase engageScript = m_optfile.Commands["TE"];
            // Both TE and PL are read through indexers, so both must exist in the optfile.
            domParameterBase parBaseS = m_optfile.Parameters["PL"];

            // When any command already has a block item referencing PL, the plane mode is set
            // there and TE is left alone.
            if (m_optfile.Commands.Values.Any(c => c.Blocks.Items.Any(bi1 => bi1.Reference == parBaseS)))
            {
                return;
            }
            // An inactive TE is made active without an advanced response, and all its blocks are
            // disabled, so only the block added below takes effect.
            if (engageScript.State != eCommandState.Active)
            {
                engageScript.State = eCommandState.Active;
                engageScript.Advanced = string.Empty;
                foreach (domBlock block in engageScript.Blocks)
                {
                    block.Disabled = true;
                }
            }
            domBlock b = domFactory<domBlockListFactory>.Instance.CreateBlock();
            domBlockItemParameter itemAss = domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter(parBaseS);
            // The new item sets PL to "XY" and is never output; it is added only when TE has no
            // item equal to it by content.
            itemAss.ValueHolder = domFactory<domBlockListFactory>.Instance.CreateParameterValueHolder(eParameterValueHolderType.Explicit, "XY");
            itemAss.OutputToTape = eOutputToTape.Never;
            if (engageScript.Blocks.Items.All(o => domComparerByContent.Compare(itemAss, o)==false))
            {
                b.Add(itemAss);
                engageScript.Blocks.Add(b);
            }
        }
        protected virtual void FixBug2630Backward()
        {
            // In LF and LT, X, Y and Z items with an explicit 0.0 are moved to new user parameters
            // that always output. The original parameter gets a hidden item at the end of the
            // command.
            string[] customMoves = { "LF", "LT" };
            // Kept across both commands, so LF and LT share one new parameter per axis.
            Dictionary<string, domParameterUser> addedParameters = new Dictionary<string, domParameterUser>();
            Dictionary<string, domBlockItemParameter> pasteToEndMap = new Dictionary<string, domBlockItemParameter>();
            foreach (string custom in customMoves)
            {
                if (m_optfile.Commands.ContainsKey(custom))
                {
                    domCommandBase command = m_optfile.Commands[custom];
                    foreach (IBlockItem itema in command.Blocks.Items)
                    {
                        if (itema is domBlockItemParameter)
                        {
                            domBlockItemParameter itemAss = itema as domBlockItemParameter;
                            string id = itemAss.Reference.Id;
                            if (id == "X" || id == "Y" || id == "Z")
                            {
                                // Equals on the boxed value holds only for a double 0.0; an
                                // explicit text "0" or an int 0 does not match.
                                if (itemAss.ValueHolder.Type == eParameterValueHolderType.Explicit && Equals(itemAss.ValueHolder.Value, 0.0))
                                {
                                    FixBug2630BackwardFixBlockItem(itemAss, pasteToEndMap, addedParameters);
                                }
                            }
                        }
                    }
                    // The hidden items go to the last block. One exists, because a fixed item was
                    // found in this command.
                    foreach (domBlockItemParameter fixedItem in pasteToEndMap.Values)
                    {
                        command.Blocks[command.Blocks.Count - 1].Add(fixedItem);
                    }
                    // Cleared per command, so LT does not receive the hidden items already added
                    // to LF.
                    pasteToEndMap.Clear();
                }
            }
        }

        private void FixBug2630BackwardFixBlockItem(domBlockItemParameter a_bi, Dictionary<string, domBlockItemParameter> a_pasteToEndMap, Dictionary<string, domParameterUser> a_addedParameters)
        {
            domParameterBase originalParam = a_bi.Reference;
            string parId = a_bi.Reference.Id;
            string parIdForAdded = parId;

            domParameterUser parU;
            if (a_addedParameters.ContainsKey(parId))
            {
                parU = a_addedParameters[parId];
            }
            else
            {
                // The user name is lengthened until it is free: with "X" taken, the name becomes
                // "XX", then "XXX".
                while (m_optfile.Parameters.ContainsName(parIdForAdded))
                {
                    parIdForAdded += parId;
                }
                // The new parameter gets a GUID id, a clone of the original's value and linear
                // units, then the original's format and settings through Assign.
                parU = domFactory<domParameterFactory>.Instance.CreateParameterUser(
                    domGuid.Create(), parIdForAdded, a_bi.Reference.ParameterValue.Clone() as domParameterValueBase, eNcbUnits.Linear);
                a_addedParameters.Add(parId, parU);
                m_optfile.Parameters.Add(parU);
                parU.Format = a_bi.Reference.Format;
                parU.Assign(a_bi.Reference);
            }
            a_bi.Reference = parU;
            a_bi.OutputToTape = eOutputToTape.Always;
            domBlockItemParameter itemAss = domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter(originalParam);
            itemAss.OutputToTape = eOutputToTape.Never;
            itemAss.OutputNext = eOutputNext.Force;// no need to make them output e.g. in a line because the goal is to keep them hidden
            // Only one hidden item per axis is kept for each command, even when several items were
            // redirected.
            if (!a_pasteToEndMap.ContainsKey((parId)))
            {
                a_pasteToEndMap.Add(parId, itemAss);
            }
        }

        protected void FixRenamedCycleTypes()
        {
            //Idea behind this code is reproducing cycle types design as in domImporterPOST v. 3.0.18.6
            //Since 3.0.18.7 we added RIGHT/LEFT arguments operators to avoid ambiguities.
            if (!m_optfile.Parameters.ContainsKey("SJ"))
            {
                // Without SJ there are no cycle-type states to rename.
                return;
            }
            // Each old state's value moves to its new name, and the old state is removed. The
            // target states must already exist, since the indexer assigns to them.
            domGroupStateList list = (m_optfile.Parameters["SJ"].ParameterValue as domParameterValueGroup).States;
            if (list.ContainsKey("THREAD_MILL_UP_CCW"))
            {
                list["THREAD_MILL_RIGHT_CLIMB"].Value = list["THREAD_MILL_UP_CCW"].Value;
                list.Remove("THREAD_MILL_UP_CCW");
            }
            if (list.ContainsKey("THREAD_MILL_UP_CW"))
            {
                list["THREAD_MILL_LEFT_CONVENTIONAL"].Value = list["THREAD_MILL_UP_CW"].Value;
                list.Remove("THREAD_MILL_UP_CW");
            }
            if (list.ContainsKey("THREAD_MILL_DOWN_CCW"))
            {
                list["THREAD_MILL_LEFT_CLIMB"].Value = list["THREAD_MILL_DOWN_CCW"].Value;
                list.Remove("THREAD_MILL_DOWN_CCW");
            }
            if (list.ContainsKey("THREAD_MILL_DOWN_CW"))
            {
                list["THREAD_MILL_RIGHT_CONVENTIONAL"].Value = list["THREAD_MILL_DOWN_CW"].Value;
                list.Remove("THREAD_MILL_DOWN_CW");
            }
            // The external thread mill states map differently from the internal ones; for example,
            // EXTERNAL_THREAD_MILL_UP_CCW goes to RIGHT_CONVENTIONAL, and THREAD_MILL_UP_CCW goes
            // to RIGHT_CLIMB.
            if (list.ContainsKey("EXTERNAL_THREAD_MILL_UP_CCW"))
            {
                list["EXTERNAL_THREAD_MILL_RIGHT_CONVENTIONAL"].Value = list["EXTERNAL_THREAD_MILL_UP_CCW"].Value;
                list.Remove("EXTERNAL_THREAD_MILL_UP_CCW");
            }
            if (list.ContainsKey("EXTERNAL_THREAD_MILL_UP_CW"))
            {
                list["EXTERNAL_THREAD_MILL_LEFT_CLIMB"].Value = list["EXTERNAL_THREAD_MILL_UP_CW"].Value;
                list.Remove("EXTERNAL_THREAD_MILL_UP_CW");
            }
            if (list.ContainsKey("EXTERNAL_THREAD_MILL_DOWN_CCW"))
            {
                list["EXTERNAL_THREAD_MILL_LEFT_CONVENTIONAL"].Value = list["EXTERNAL_THREAD_MILL_DOWN_CCW"].Value;
                list.Remove("EXTERNAL_THREAD_MILL_DOWN_CCW");
            }
            if (list.ContainsKey("EXTERNAL_THREAD_MILL_DOWN_CW"))
            {
                list["EXTERNAL_THREAD_MILL_RIGHT_CLIMB"].Value = list["EXTERNAL_THREAD_MILL_DOWN_CW"].Value;
                list.Remove("EXTERNAL_THREAD_MILL_DOWN_CW");
            }
        }

        protected void FixMainSupportedCycles()
        {
            // A cycle type counts as supported exactly when its command is active. Every listed
            // command id must exist, since the indexer reads it directly.
            m_optfile.CannedCycles.Supported[eCycleType.SINGLE_PECKING] = m_optfile.Commands["CS"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.DEEP_DRILL] = m_optfile.Commands["CD"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.DEEP_DRILL_2] = m_optfile.Commands["CE"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.BREAK_CHIP] = m_optfile.Commands["CB"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.TAPPING] = m_optfile.Commands["CT"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.RIGID_TAPPING] = m_optfile.Commands["CA"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.TAPPING_CCW] = m_optfile.Commands["CTL"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.RIGID_TAPPING_CCW] = m_optfile.Commands["CAL"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.REAM] = m_optfile.Commands["BA"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.COUNTER_BORE] = m_optfile.Commands["BB"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.BORE_3] = m_optfile.Commands["BC"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.BORE_4] = m_optfile.Commands["BD"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.BORE_5] = m_optfile.Commands["BE"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.PROFILE] = m_optfile.Commands["SD"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.PROFILE_CW] = m_optfile.Commands["SF"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.FINE_BORING] = m_optfile.Commands["SG"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.CYCLE_1] = m_optfile.Commands["SH"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.CYCLE_2] = m_optfile.Commands["SI"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.CYCLE_3] = m_optfile.Commands["SJ"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.CYCLE_3] = m_optfile.Commands["SJ"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.CYCLE_4] = m_optfile.Commands["SK"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.CYCLE_5] = m_optfile.Commands["SL"].State == eCommandState.Active;
        }
        protected virtual void FixSupportedCycles()
        {
            if (m_isLoadingClipboard)
            {
                return;
            }
            // The main cycles are set first, then the helical and thread mill ones.
            FixMainSupportedCycles();
            m_optfile.CannedCycles.Supported[eCycleType.HELICAL] = m_optfile.Commands["CH"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.HELICAL_CLOCKWISE] = m_optfile.Commands["SA"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.REVERSE_HELICAL] = m_optfile.Commands["CG"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.REVERSE_HELICAL_CW] = m_optfile.Commands["SC"].State == eCommandState.Active;
            // The thread mill commands map to the renamed cycle types; for example, an active DCC
            // marks THREAD_MILL_LEFT_CLIMB as supported.
            m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CLIMB] = m_optfile.Commands["DCC"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CONVENTIONAL] = m_optfile.Commands["DCW"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CLIMB] = m_optfile.Commands["UCC"].State == eCommandState.Active;
            m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CONVENTIONAL] = m_optfile.Commands["UCW"].State == eCommandState.Active;
        }
    }
}
