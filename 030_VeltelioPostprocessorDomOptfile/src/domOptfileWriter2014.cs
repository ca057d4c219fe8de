/*
 * Serializes a domOptfile into XML by acting as its visitor. Write loads empty 2014 templates for
 * a main document and an info document, stamps version data, then calls Accept so the traversal
 * calls the Visit methods back. Start methods fill template nodes found by path, or append new
 * elements under the current parent node and often make the new node the parent. End methods climb
 * back up the XML tree, so pops must match pushes. Text bodies go straight to the composer, and
 * satellites are written by fresh writers. Once traversal ends, the composer receives both
 * finished documents.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;
using System;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile.Properties;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  /// <summary>
  /// Writes the 2014 layout. Shared state lives in base-class fields (m_document,
  /// m_namespaceManager, m_nodeConfig, m_lastParentNode, m_composer, m_formatNodes), which Write
  /// resets on every call, so one instance should run only one Write at a time.
  /// </summary>
  public class domOptfileWriter2014 : domOptfileExportWriterBase
  {
    /// <summary>
    /// Written into headers as four comma-separated digits by CurrentVersionAsString, so it must
    /// keep at least four decimal digits.
    /// </summary>
    public const int CurrentVersion = 3142;

    /// <summary>
    /// Second output document, for metadata such as customer, machine, created/modified stamps and
    /// revisions; loaded fresh by each Write and handed to the composer through SetInfo.
    /// </summary>
    protected XmlDocument m_infoDoc;
    /// <summary>
    /// Maps the "pmp" prefix for XPath queries on m_infoDoc; queries on the main document use
    /// m_namespaceManager instead.
    /// </summary>
    protected XmlNamespaceManager m_infoNsManager;

    public domOptfileWriter2014()
    {
      // Sets the Version property, separate from CurrentVersion, which is what ends up in the
      // written headers.
      Version = new Version("6.6.3387.0");
    }

    /// <summary>
    /// Always gives a new domOptfileDataComposerPmoptz3, whatever optfile is passed in.
    /// </summary>
    public override IOptfileDataComposer CreateComposer(domOptfile a_optfile)
    {
      return new domOptfileDataComposerPmoptz3();
    }

    /// <summary>
    /// Short label for this writer's format.
    /// </summary>
    public override string StringVersion { get { return "v2014"; } }

    /// <summary>
    /// The element that AppendToLastParent and the attribute-setting visit methods currently write
    /// into; moved by PushLastParentNode and PopParentNode.
    /// </summary>
    protected XmlElement LastParentNode { get { return m_lastParentNode; } }

    /// <summary>
    /// Creates an element through the base CreateNode and appends it as the last child of the
    /// current parent. The parent itself stays where it is; callers that want to write inside the
    /// new node push it themselves.
    /// </summary>
    protected XmlElement AppendToLastParent(string a_name)
    {
      XmlElement node = CreateNode(a_name);
      LastParentNode.AppendChild(node);

      return node;
    }

    /// <summary>
    /// Splits the digits of CurrentVersion with commas: 3142 becomes "3142" and then "3,1,4,2".
    /// Only indexes 0 to 3 are read, so any further digits would be dropped, and a value with fewer
    /// than four digits would throw IndexOutOfRangeException.
    /// </summary>
    public static string CurrentVersionAsString
    {
      get
      {
        string currentVersionString = CurrentVersion.ToString();
        return string.Format("{0},{1},{2},{3}", currentVersionString[0], currentVersionString[1], currentVersionString[2], currentVersionString[3]);
      }
    }

    /// <summary>
    /// Order matters here. Both documents and their namespace managers must exist before Accept
    /// runs, because every visit method selects or appends nodes in them. The composer receives the
    /// documents only after the whole traversal has filled them.
    /// </summary>
    public override void Write(domOptfile a_optFile, string a_fileName, IOptfileDataComposer a_composer)
    {
      m_optFile = a_optFile;
      // Runs the base preparation step on the optfile before anything is written.
      PrepareOptfileToExport(m_optFile);
      m_composer = a_composer;

      m_infoDoc = new XmlDocument();
      m_infoDoc.LoadXml(Resources.EmptyInfoXml);
      m_infoNsManager = new XmlNamespaceManager(m_infoDoc.NameTable);
      // The templates use the urn:dorvitro namespace. XPath cannot match namespaced elements
      // without a bound prefix, so "pmp" is registered before any SelectNode call on this
      // document.
      m_infoNsManager.AddNamespace("pmp", "urn:dorvitro");

      m_document = new XmlDocument();
      m_document.LoadXml(Resources.EmptyOptfileXml2014);
      m_namespaceManager = new XmlNamespaceManager(m_document.NameTable);
      m_namespaceManager.AddNamespace("pmp", "urn:dorvitro");

      // Cached for SelectConfigNode, which the config visit methods use to find their pmp:config-*
      // children.
      m_nodeConfig = SelectNode("pmp:configuration");
      XmlElement nodeVersion = SelectNode("pmp:header/pmp:version");
      SetAttribute(nodeVersion, "value", CurrentVersionAsString);
      // The header records two values: "value" holds the file-format digits, and "pmpost" holds
      // the version that created the optfile.
      SetAttribute(nodeVersion, "pmpost", a_optFile.FileCreatorVersion);

      // Starts the visitor walk. Every Visit method below runs inside this call, in the order the
      // optfile's Accept chooses.
      a_optFile.Accept(this);

      m_composer.SetData(m_document);
      m_composer.SetInfo(m_infoDoc);
    }

    public override XmlDocument Write(domOptfile a_optFile)
    {
      // Convenience overload. A null composer takes the composer calls, and the main XML document
      // is returned straight away. The file name is null when the optfile has no File.
      Write(a_optFile, a_optFile.File != null ? a_optFile.File.FullName : null, new domOptfileDataComposerNull());

      return m_document;
    }

    /// <summary>
    /// Builds a preset key from a base string. The 3+2 and mxs preset types just append a fixed
    /// suffix. Every other type appends one letter for each of three flags, "n" when true and "f"
    /// when false, in the order workplane transformation, RTCP, tool length compensation. Example:
    /// base "acc_cfg_3axis_" with true/false/true gives "acc_cfg_3axis_nfn".
    /// </summary>
    protected string GetAccPresetString(IAccPresetRO a_preset, eAccPresetType a_type, string a_baseString)
    {
      string result = a_baseString;

      switch (a_type)
      {
        case eAccPresetType.PresetAs3plus2:
          return result + "3+2";

        case eAccPresetType.PresetAsMxs:
          return result + "mxs";

        default:
          result += a_preset.WorkplaneTransformation ? "n" : "f";
          result += a_preset.RTCP ? "n" : "f";
          result += a_preset.ToolLengthCompensation ? "n" : "f";

          return result;
      }
    }

    protected void SetDescription(XmlElement a_node, string a_description)
    {
      // An empty or null description writes no attribute at all (see SetAttributeOptional).
      SetAttributeOptional(a_node, "description", a_description);
    }

    /// <summary>
    /// Moves to the XML parent of the current node. It does not restore a saved value, so pops only
    /// undo pushes when each pushed node is a child of the node that was current before. If the
    /// parent is the document itself rather than an element, the result is null.
    /// </summary>
    public void PopParentNode()
    {
      m_lastParentNode = LastParentNode.ParentNode as XmlElement;
    }

    /// <summary>
    /// Runs only for the main optfile. A satellite returns straight away, so nesting stops at one
    /// level. Each satellite gets its own new writer, which has its own state and documents, and a
    /// composer that the main composer gives out for that satellite id.
    /// </summary>
    public override void VisitOptfileEnd(IOptfileRO a_optfile)
    {
      if (a_optfile.IsSatellite)
        return;

      domOptfile optfile = a_optfile as domOptfile;
      foreach (domOptfileSatellite satellite in optfile.OptfileSatellites.Values)
      {
        domOptfileWriter2014 writer = new domOptfileWriter2014();
        writer.Write(satellite, string.Empty, m_composer.GetSatelliteComposer(satellite.Id));
      }
    }

    /// <summary>
    /// Runs before anything else is written: the base CheckFreeKinematics check runs first, then
    /// the merge-with-parent flag is stored in its config node.
    /// </summary>
    public override bool VisitOptfileStart(IOptfileRO a_optfile)
    {
      CheckFreeKinematics(a_optfile);

      XmlElement nodeMergeWithParent = SelectConfigNode("pmp:config-merge-output-with-parent");
      SetAttribute(nodeMergeWithParent, "value", a_optfile.MergeOutputWithParent);

      return true;
    }

    /// <summary>
    /// Undoes the two pushes made by VisitCommandGenericStart: the "definition" node, then the
    /// "command" node.
    /// </summary>
    public override void VisitCommandGenericEnd(ICommandGenericRO a_cmd)
    {
      PopParentNode();
      PopParentNode();
    }

    /// <summary>
    /// Shared by generic and user commands. Attributes go onto the command element the caller has
    /// just pushed; then a "definition" child is appended and pushed, so block content lands inside
    /// it. Optional attributes are left out when empty, while id and state are always written.
    /// </summary>
    public void VisitCommandBase(domCommandBase a_cmd)
    {
      XmlElement nodeCommand = LastParentNode;

      SetAttributeOptional(nodeCommand, "advResponse", a_cmd.Advanced);
      SetAttribute(nodeCommand, "id", a_cmd.Id);
      SetAttribute(nodeCommand, "state", a_cmd.State);
      SetAttributeOptional(nodeCommand, "disallowedMessage", a_cmd.DisallowedMessage);
      SetDescription(nodeCommand, a_cmd.Description);

      PushLastParentNode(AppendToLastParent("definition"));
    }

    /// <summary>
    /// The command "SP" is always written. Any other command is written only if it differs from its
    /// factory prototype: it has blocks, a non-blank advanced response or description, or a state
    /// other than the prototype's. An untouched built-in command therefore leaves no node.
    /// </summary>
    protected virtual bool IsNeedCommandOutput(ICommandGenericRO a_cmd)
    {
      if (a_cmd.Id == "SP")
        return true;
      return !a_cmd.Blocks.IsEmpty || !string.IsNullOrWhiteSpace(a_cmd.Advanced) || !string.IsNullOrWhiteSpace(a_cmd.Description) || a_cmd.State != domFactory<domCommandFactory>.Instance.Prototypes[a_cmd.Id].State;
    }

    public override bool VisitCommandGenericStart(ICommandGenericRO a_cmd)
    {
      // When false is returned here, nothing has been pushed, so the two pops in
      // VisitCommandGenericEnd balance only if the traversal does not call them for a skipped
      // command.
      if (!IsNeedCommandOutput(a_cmd))
        return false;

      // The command element is pushed before VisitCommandBase, because that method writes its
      // attributes to LastParentNode.
      PushLastParentNode(AppendToLastParent("command"));
      VisitCommandBase(a_cmd as domCommandBase);

      return true;
    }

    public override void VisitCommandListEnd(IOptfileElementMapListRO a_list)
    {
      PopParentNode();
    }

    public override bool VisitCommandListStart(IOptfileElementMapListRO a_list)
    {
      // Every command element is appended inside the template's pmp:commands node;
      // VisitCommandListEnd climbs back out.
      PushLastParentNode(SelectNode("pmp:commands"));

      return true;
    }

    public override void VisitCommandUserEnd(ICommandUserRO a_cmd)
    {
      // Undoes the pushes of the "user-command" node and its "definition" child.
      PopParentNode();
      PopParentNode();
    }

    /// <summary>
    /// Unlike generic commands, user commands are always written, and their name goes onto the
    /// element before the shared attributes are added.
    /// </summary>
    public override bool VisitCommandUserStart(ICommandUserRO a_cmd)
    {
      XmlElement nodeCommand = AppendToLastParent("user-command");
      SetAttribute(nodeCommand, "name", a_cmd.Name);

      PushLastParentNode(nodeCommand);
      VisitCommandBase(a_cmd as domCommandBase);

      return true;
    }

    public override void VisitAcc(IAccRO a_obj)
    {
      // The argument is cast to domAcc to reach ActiveProfile, which the read-only interface is
      // not used for here.
      domAcc obj = a_obj as domAcc;
      XmlElement nodeAcc = SelectConfigNode("pmp:config-automatic-coordinate-control");
      SetAttribute(nodeAcc, "accEnable", a_obj.Enabled);

      string acc_preset = string.Empty;

      // Maps the active profile type to a preset key. Any type not listed leaves accPreset as an
      // empty string.
      switch (obj.ActiveProfile.Type)
      {
        case (eAccProfileType.Axis3):
          acc_preset = "acc_preset_3axis";
          break;
        case (eAccProfileType.MultiAxisNoRtcp):
          acc_preset = "acc_preset_mxs";
          break;
        case (eAccProfileType.MultiAxisRtcp):
          acc_preset = "acc_preset_mxs_rtcp";
          break;
        case (eAccProfileType.MultiAxisRtcp3plus2):
          acc_preset = "acc_preset_mxs_rtcp_wp";
          break;
      }

      SetAttribute(nodeAcc, "accPreset", acc_preset);

      // Each of the three presets is encoded by GetAccPresetString with its own base string and
      // its own preset type.
      SetAttribute(nodeAcc, "cfg3axis", GetAccPresetString(a_obj.Preset3axis, a_obj.Preset3axisType, "acc_cfg_3axis_"));
      SetAttribute(nodeAcc, "cfg3plus2", GetAccPresetString(a_obj.Preset3plus2, a_obj.Preset3plus2axisType, "acc_cfg_3plus2_"));
      SetAttribute(nodeAcc, "cfgMultiaxis", GetAccPresetString(a_obj.Preset5axis, a_obj.Preset5axisType, "acc_cfg_multiaxis_"));
      SetAttribute(nodeAcc, "smartAxisModeDetection", a_obj.SmartAxisModeDetection);

      // The variable is reused: the attach-point settings go into a different config node from the
      // ACC settings above.
      nodeAcc = SelectConfigNode("pmp:config-machine-attach-point");
      SetAttribute(nodeAcc, "mapoPointType", a_obj.MachineAttachPoint);
      SetAttribute(nodeAcc, "mapo3AxisTT", a_obj.Mapo3AxisToolTip);
    }

    public override void VisitArcsSplines(IArcsSplinesRO a_obj)
    {
      // Copies the arc and spline settings one-to-one into two config nodes. Arc planes are
      // flagged separately for plain 3-axis, 3+2 workplane and 3+2 multi-axis output.
      XmlElement nodeArcs = SelectConfigNode("pmp:config-circular");
      SetAttribute(nodeArcs, "interpolation_xy", a_obj.Enabled3AxisXY);
      SetAttribute(nodeArcs, "interpolation_xz", a_obj.Enabled3AxisXZ);
      SetAttribute(nodeArcs, "interpolation_yz", a_obj.Enabled3AxisYZ);
      SetAttribute(nodeArcs, "interp_3p2_wp_xy", a_obj.Enabled3plus2WpXY);
      SetAttribute(nodeArcs, "interp_3p2_wp_xz", a_obj.Enabled3plus2WpXZ);
      SetAttribute(nodeArcs, "interp_3p2_wp_yz", a_obj.Enabled3plus2WpYZ);
      SetAttribute(nodeArcs, "interp_3p2_mxs_xy", a_obj.Enabled3plus2MxsXY);
      SetAttribute(nodeArcs, "interp_3p2_mxs_xz", a_obj.Enabled3plus2MxsXZ);
      SetAttribute(nodeArcs, "interp_3p2_mxs_yz", a_obj.Enabled3plus2MxsYZ);
      SetAttribute(nodeArcs, "quadrant", a_obj.QuadrantSplit);
      SetAttribute(nodeArcs, "linSource", a_obj.InternalLinearisation);
      SetAttribute(nodeArcs, "minRadius", a_obj.MinRadius);
      SetAttribute(nodeArcs, "maxRadius", a_obj.MaxRadius);
      SetAttribute(nodeArcs, "minHeight", a_obj.MinHeight);

      SetAttribute(nodeArcs, "supportArbitraryArcs", a_obj.ArbitraryPlaneArcsSupported);
      SetAttribute(nodeArcs, "fullCircleSupport", a_obj.FullCircleSupport);
      SetAttribute(nodeArcs, "arcPlanarTolerance", a_obj.ArcPlanarTolerance);
      SetAttribute(nodeArcs, "angleStyle", a_obj.ArcAngleStyle);
      SetAttribute(nodeArcs, "helicalSupport", a_obj.HelicalSupport);

      XmlElement nodeSplines = SelectConfigNode("pmp:config-spline");
      SetAttribute(nodeSplines, "mode", a_obj.SplineMode);
    }

    public override bool VisitCannedCyclesStart(ICannedCyclesRO a_obj)
    {
      // Multi-axis drilling flags and the drill setup position go into two separate config nodes.
      // Returning true lets the traversal go on into the cycle details.
      XmlElement nodeCycles = SelectConfigNode("pmp:config-multiaxis-drilling");
      SetAttribute(nodeCycles, "mxsDrillEnable", a_obj.MultiaxisDrilling);
      SetAttribute(nodeCycles, "mxsVerticalDrilling", a_obj.VerticalDrilling);

      nodeCycles = SelectConfigNode("pmp:config-drill-setup");
      SetAttribute(nodeCycles, "position", a_obj.SetupPosition);

      return true;
    }

    public override void VisitSupportedCycles(ISupportedCyclesCollectionRO a_obj)
    {
      XmlElement nodeCycles = SelectConfigNode("pmp:config-cycle-supported");

      // Walks every value of eCycleType, not just the entries in the collection. Each cycle gets a
      // "cycle" element with its id and supported flag, looked up by the collection indexer.
      foreach (eCycleType eumCycleType in Enum.GetValues(typeof(eCycleType)))
      {
        // The two turning stock-removal cycles are never written. Instead, a notifier message
        // naming the cycle by its localized description is sent for each.
        if (eumCycleType == eCycleType.TURNING_SIDE_STOCK_REMOVAL_CYCLE || eumCycleType == eCycleType.TURNING_FACE_STOCK_REMOVAL_CYCLE)
        {
          domOptfileExportWriterList.SendMessage(Notifier, this, Strings.s97202002, new string[] { domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eCycleType), eumCycleType) });
          continue;
        }

        // The element is created directly with the pmp prefix and urn:dorvitro namespace, so it
        // matches the namespace of the template nodes it is appended to.
        XmlElement nodeCycle = m_document.CreateElement("pmp", "cycle", "urn:dorvitro");
        SetAttribute(nodeCycle, "id", eumCycleType);
        SetAttribute(nodeCycle, "supported", a_obj[eumCycleType]);
        nodeCycles.AppendChild(nodeCycle);
      }
    }

    public override void VisitGeneral(IGeneralRO a_obj)
    {
      // Copies the general settings into many fixed config nodes from the template. Each attribute
      // maps one property; the value formatting is left to the base SetAttribute overloads.
      XmlElement nodeConfig = SelectConfigNode("pmp:config-units");
      SetAttribute(nodeConfig, "linear", a_obj.UnitsLinear);
      SetAttribute(nodeConfig, "optfileLinear", a_obj.OptfileUnitsLinear);
      SetAttribute(nodeConfig, "angular", a_obj.UnitsAngular);
      SetAttribute(nodeConfig, "optfileAngular", a_obj.OptfileUnitsAngular);

      nodeConfig = SelectConfigNode("pmp:config-probing");
      SetAttribute(nodeConfig, "support", a_obj.ProbingSupport);

      nodeConfig = SelectConfigNode("pmp:config-error-file-header");
      SetAttribute(nodeConfig, "value", a_obj.ErrorFileHeader);


      nodeConfig = SelectConfigNode("pmp:config-number-formatting");
      SetAttribute(nodeConfig, "decimalSeparator", a_obj.DecimalSeparator);
      SetAttribute(nodeConfig, "exponentLetter", a_obj.ExponentLetter);

      nodeConfig = SelectConfigNode("pmp:config-frame-format");
      SetAttribute(nodeConfig, "itemSeparator", a_obj.BlockItemSeparator);
      SetAttribute(nodeConfig, "lineEnd", a_obj.BlockEnd);
      SetAttribute(nodeConfig, "trimLeadingSpaces", a_obj.TrimLeadingSpaces);

      nodeConfig = SelectConfigNode("pmp:config-frame-number");
      SetAttribute(nodeConfig, "output", a_obj.BlockNumberOutput);
      SetAttribute(nodeConfig, "outputForNestedTexts", a_obj.BlockNumberOutputForNestedTexts);
      SetAttribute(nodeConfig, "outputForTables", a_obj.BlockNumberOutputForTables);
      SetAttribute(nodeConfig, "start", a_obj.BlockNumberMin);
      SetAttribute(nodeConfig, "end", a_obj.BlockNumberMax);
      SetAttribute(nodeConfig, "step", a_obj.BlockNumberIncrement);
      SetAttribute(nodeConfig, "outputEach", a_obj.OutputBlockNumberEach);

      nodeConfig = SelectConfigNode("pmp:config-joinup");
      SetAttribute(nodeConfig, "enableJoinupMovesBeforeTC", a_obj.JoinUpBeforeToolChange);
      SetAttribute(nodeConfig, "enableJoinupMovesAfterTC", a_obj.JoinUpAfterToolChange);
      SetAttribute(nodeConfig, "enableJoinupMovesNoTC", a_obj.JoinUpNoToolChange);

      nodeConfig = SelectConfigNode("pmp:config-nc-file-extension");
      SetAttribute(nodeConfig, "value", a_obj.OutputFileExtension);

      nodeConfig = SelectConfigNode("pmp:config-nc-file-mask");
      SetAttribute(nodeConfig, "value", a_obj.OutputNameTemplate);

      nodeConfig = SelectConfigNode("pmp:config-feedrates");
      SetAttribute(nodeConfig, "min", a_obj.FeedrateMin);
      SetAttribute(nodeConfig, "maxRapid", a_obj.FeedrateMaxRapid);
      SetAttribute(nodeConfig, "maxCutting", a_obj.FeedrateMaxCutting);
      SetAttribute(nodeConfig, "maxSpindleSpeed", a_obj.SpindleSpeedMax);
      SetAttribute(nodeConfig, "maxInverseTime", a_obj.FeedrateMaxInverseTime);
      SetAttribute(nodeConfig, "useAdvInverseTime", a_obj.FeedrateUseAdvInverseTime);
      SetAttribute(nodeConfig, "restrictiveCoefficient", a_obj.FeedrateRestrictiveCoeff);

      nodeConfig = SelectConfigNode("pmp:config-format");
      SetAttribute(nodeConfig, "time", a_obj.TimeFormat);
      SetAttribute(nodeConfig, "date", a_obj.DateFormat);
      SetAttribute(nodeConfig, "duration", a_obj.DurationFormat);
      SetAttribute(nodeConfig, "textCase", a_obj.TextCase);

      nodeConfig = SelectConfigNode("pmp:config-comments");
      SetAttribute(nodeConfig, "enable", a_obj.CommentsEnabled);
      SetAttribute(nodeConfig, "startToken", a_obj.CommentsStart);
      SetAttribute(nodeConfig, "endToken", a_obj.CommentsEnd);
      SetAttribute(nodeConfig, "enableMultiLine", a_obj.CommentsEnableMultiLine);
      SetAttribute(nodeConfig, "commentsCase", a_obj.CommentsCase);

      nodeConfig = SelectConfigNode("pmp:config-toolchange");
      SetAttribute(nodeConfig, "allowRepeatedToolChange", a_obj.AllowRepeatedToolChange);

      nodeConfig = SelectConfigNode("pmp:config-splitting");
      // The split threshold is written after a cast to int.
      SetAttribute(nodeConfig, "length", (int)a_obj.SplitCriterionThreshold);
      // A Manual split criterion is written as None; every other criterion is written unchanged.
      if (a_obj.SplitCriterion == eSplitCriterion.Manual)
        SetAttribute(nodeConfig, "criterion", eSplitCriterion.None);
      else
        SetAttribute(nodeConfig, "criterion", a_obj.SplitCriterion);
      SetAttribute(nodeConfig, "mode", a_obj.SplitMode);
      SetAttribute(nodeConfig, "partPostfix", a_obj.SplitPartPostfix);
      SetAttribute(nodeConfig, "partNumberWidth", a_obj.SplitPartNumberWidth);
      SetAttribute(nodeConfig, "useFirstPostfix", a_obj.UseSplitPostfixForFirstFile);

      nodeConfig = SelectConfigNode("pmp:config-performance");
      SetAttribute(nodeConfig, "xmlAccess", a_obj.AccessToXml);

      string sList = string.Empty;

      // The read-only interface does not expose the setting pages, so the concrete domGeneral is
      // used to reach its parent optfile.
      domGeneral general = (a_obj as domGeneral);
      // Joins the enum names of the displayed setting pages with commas in the order they are
      // enumerated, e.g. two pages A and B give "A,B". No pages gives an empty list attribute.
      foreach (eSettings eSetting in general.Parent.SettingPages.DisplayedSettings)
      {
        if (!string.IsNullOrEmpty(sList))
          sList += ",";
        sList += Enum.GetName(typeof(eSettings), eSetting);
      }

      nodeConfig = SelectConfigNode("pmp:config-displayed-settings");
      SetAttribute(nodeConfig, "list", sList);
    }

    public override void VisitDebugTooltipList(IDebugTooltipListRO a_obj)
    {
      // An empty tooltip list leaves the pmp:config-debug node exactly as the template has it.
      if (a_obj.Count == 0)
        return;

      XmlElement nodeConfig = SelectConfigNode("pmp:config-debug");
      // Each entry gets a leading comma and TrimStart strips the commas at the front, so ["a","b"]
      // gives ",a,b" and then "a,b". Leading empty entries vanish as well: ["","x"] gives ",,x"
      // and then "x".
      string tooltips = string.Join("", a_obj.Select(o => "," + o)).TrimStart(',');

      SetAttribute(nodeConfig, "tooltips", tooltips);
    }

    public override void VisitMultiaxis(IMultiaxisRO a_obj)
    {
      XmlElement nodeConfig = SelectConfigNode("pmp:config-multiaxis");
      // Both linearization attributes come from the same test: any linearisation mode other than
      // None sets them true.
      SetAttribute(nodeConfig, "linearization", a_obj.Linearisation != eLinearisation.None);
      SetAttribute(nodeConfig, "linearizeJoinUpMoves", a_obj.Linearisation != eLinearisation.None);
      SetAttribute(nodeConfig, "linearizeFirstMove", a_obj.LineariseFirstMove);
      // Math.Round uses round-half-to-even by default, so 2.5 is written as 2 and 3.5 as 4.
      SetAttribute(nodeConfig, "maximumMachinesAngleChange", Math.Round(a_obj.MaximumMachinesAngleChange));
      SetAttribute(nodeConfig, "resetAxes", a_obj.ResetAxes);

      nodeConfig = SelectConfigNode("pmp:config-multiaxis-feedrate");
      SetAttribute(nodeConfig, "useConstantSurfaceSpeed", a_obj.UseConstantSurfaceSpeed);

      nodeConfig = SelectConfigNode("pmp:config-wp-definition");
      SetAttribute(nodeConfig, "workplaneDefinition", a_obj.WorkplaneDefinition);
      SetAttribute(nodeConfig, "eulerConvention", a_obj.EulerConvention);
      SetAttribute(nodeConfig, "angleStyle", a_obj.EulerAngleStyle);
      SetAttribute(nodeConfig, "workplaneSource", a_obj.WorkplaneSource);
      SetAttribute(nodeConfig, "ignoreShift", a_obj.IgnoreToolpathWorkplaneShift);

      nodeConfig = SelectConfigNode("pmp:config-multiaxis-tolerance");
      SetAttribute(nodeConfig, "specificTolerance", a_obj.UseSpecificTolerance);
      SetAttribute(nodeConfig, "tolerance", a_obj.Tolerance);
    }

    public override void VisitRetractReconfigure(IRetractReconfigureRO a_obj)
    {
      // Copies the retract and reconfigure settings one-to-one into their config node.
      XmlElement nodeRetractReconfigure = SelectConfigNode("pmp:config-retract-reconfig");
      SetAttribute(nodeRetractReconfigure, "limitMode", a_obj.AngularLimitAction);
      SetAttribute(nodeRetractReconfigure, "minMode", a_obj.MinRotation);
      SetAttribute(nodeRetractReconfigure, "rotateLimit", a_obj.RotationsLimit);
      SetAttribute(nodeRetractReconfigure, "reconfigMode", a_obj.ReconfigureMode);
      SetAttribute(nodeRetractReconfigure, "withdrawal", a_obj.WithdrawalDistance);
      SetAttribute(nodeRetractReconfigure, "plungeDistPerc", a_obj.PlungeDistance);
      SetAttribute(nodeRetractReconfigure, "retractRateMode", a_obj.UseSpecificRetractFeedrate);
      SetAttribute(nodeRetractReconfigure, "retractRate", a_obj.RetractFeedrateSpecific);
      SetAttribute(nodeRetractReconfigure, "plungeRateMode", a_obj.UseSpecificPlungeFeedrate);
      SetAttribute(nodeRetractReconfigure, "plungeRate", a_obj.PlungeFeedrateSpecific);
      SetAttribute(nodeRetractReconfigure, "lineariseRetractReconfigureMoves", a_obj.LineariseRetractReconfigureMoves);
    }

    public override void VisitFormat(IFormatRO a_format)
    {
      // Formats are appended under the current parent, which VisitFormatListStart sets to
      // pmp:parameters.
      XmlElement nodeFormat = AppendToLastParent("format");

      SetAttribute(nodeFormat, "name", a_format.Name);
      SetAttribute(nodeFormat, "outputToTape", a_format.OutputToTape);
      SetAttribute(nodeFormat, "dependency", a_format.Dependency);
      SetAttribute(nodeFormat, "sign", a_format.SignOutput);
      SetAttribute(nodeFormat, "leadZeros", a_format.LeadingZeros);
      SetAttribute(nodeFormat, "trailZeros", a_format.TrailingZeros);
      SetAttribute(nodeFormat, "intZero", a_format.IntegerZero);
      SetAttribute(nodeFormat, "decZero", a_format.DecimalZero);
      SetAttribute(nodeFormat, "exponent", a_format.Exponent);
      SetAttribute(nodeFormat, "widthMode", a_format.WidthMode);
      SetAttribute(nodeFormat, "textCase", a_format.TextCase);
      SetAttribute(nodeFormat, "width", a_format.Width);
      SetAttribute(nodeFormat, "decSep", a_format.DecimalSeparator);

      // The metric and imperial zero strings are written only when set. Null leaves the attribute
      // out, while an empty string is still written.
      if (a_format.Metric.ZeroString != null)
        SetAttribute(nodeFormat, "mZeroString", a_format.Metric.ZeroString);
      SetAttribute(nodeFormat, "mDecPlaces", a_format.Metric.DecimalPlaces);
      SetAttribute(nodeFormat, "mScale", a_format.Metric.ScaleFactor);

      if (a_format.Imperial.ZeroString != null)
        SetAttribute(nodeFormat, "iZeroString", a_format.Imperial.ZeroString);
      SetAttribute(nodeFormat, "iDecPlaces", a_format.Imperial.DecimalPlaces);
      SetAttribute(nodeFormat, "iScale", a_format.Imperial.ScaleFactor);

      SetDescription(nodeFormat, a_format.Description);
      // Stores the element under the format id in m_formatNodes, the same id that parameter visits
      // later pass to AppendToFormatNode.
      m_formatNodes.Add(a_format.Id, nodeFormat);
    }

    public override void VisitFormatListEnd(IOptfileElementMapListRO a_list)
    {
      PopParentNode();
    }

    public override bool VisitFormatListStart(IOptfileElementMapListRO a_list)
    {
      // Makes pmp:parameters the parent for format elements; VisitFormatListEnd climbs back out.
      PushLastParentNode(SelectNode("pmp:parameters"));

      return true;
    }

    public override void VisitStringVariable(IStringVariableRO a_string_variable)
    {
      // Each string variable becomes a "token" element with key and value. The
      // XmlElement.SetAttribute overload with string values is used, not the writer's own helper.
      XmlElement token = AppendToLastParent("token");

      token.SetAttribute("key", a_string_variable.Id);
      token.SetAttribute("value", a_string_variable.Value);
    }

    public override bool VisitStringVariableListStart(IStringVariableListRO a_list)
    {
      // The path starts at pmp:configuration rather than going through SelectConfigNode; the
      // result is pushed so tokens are appended inside it.
      XmlNode nodeTokens = SelectNode("pmp:configuration/pmp:config-string-variables");
      PushLastParentNode(nodeTokens);

      return true;
    }

    public override void VisitStringVariableListEnd(IStringVariableListRO a_list)
    {
      PopParentNode();
    }

    public override bool VisitInfoStart(IInfoRO a_info)
    {
      // Fills the separate info document. Its root is the starting point for every lookup below.
      XmlElement nodeXml = m_infoDoc.DocumentElement;

      // Marks the info document with the same four-digit file version as the main header, plus the
      // creator version of the parent optfile.
      XmlElement node = SelectNode(nodeXml, "pmp:version");
      SetAttribute(node, "file", CurrentVersionAsString);
      SetAttribute(node, "post", (a_info as domInfo).Parent.FileCreatorVersion);

      node = SelectNode(nodeXml, "pmp:customer", m_infoNsManager);
      SetAttribute(node, "name", a_info.CustomerName);

      node = SelectNode(nodeXml, "pmp:controller", m_infoNsManager);
      SetAttribute(node, "manufacturer", a_info.ControllerManufacturer);
      SetAttribute(node, "series", a_info.ControllerSeries);

      node = SelectNode(nodeXml, "pmp:machine", m_infoNsManager);
      SetAttribute(node, "manufacturer", a_info.MachineToolManufacturer);
      SetAttribute(node, "model", a_info.MachineToolModel);

      // The created element is built new and placed right after pmp:machine; the modified element
      // below is then placed right after created. The final order is machine, created, modified.
      node = m_infoDoc.CreateElement("pmp", "created", nodeXml.NamespaceURI);
      XmlAttribute attribute = m_infoDoc.CreateAttribute("date");
      // Dates are turned into text by domValueConverter.DateTimeToString, the same converter the
      // revision dates use.
      attribute.Value = domValueConverter.DateTimeToString(a_info.CreatedDate);
      node.SetAttributeNode(attribute);

      attribute = m_infoDoc.CreateAttribute("author");
      attribute.Value = a_info.CreatedBy;
      node.SetAttributeNode(attribute);

      nodeXml.InsertAfter(node, SelectNode(nodeXml, "pmp:machine", m_infoNsManager));

      node = m_infoDoc.CreateElement("pmp", "modified", nodeXml.NamespaceURI);
      attribute = m_infoDoc.CreateAttribute("date");
      attribute.Value = domValueConverter.DateTimeToString(a_info.LastModifiedDate);
      node.SetAttributeNode(attribute);

      attribute = m_infoDoc.CreateAttribute("author");
      attribute.Value = a_info.LastModifiedBy;
      node.SetAttributeNode(attribute);
      nodeXml.InsertAfter(node, SelectNode(nodeXml, "pmp:created", m_infoNsManager));

      node = SelectNode(nodeXml, "pmp:notes", m_infoNsManager);
      SetAttribute(node, "special", a_info.SpecialNotes);
      SetAttribute(node, "text", a_info.CommonNotes);

      return true;
    }

    public override void VisitParameterBase(domParameterBase a_param)
    {
      // Writes the attributes common to all parameters onto the element the caller has just
      // pushed. Prefix, postfix and initialisation context are left out when empty, and readOnly
      // is always written.
      XmlElement nodeParam = LastParentNode;

      SetAttribute(nodeParam, "id", a_param.Id);
      SetAttributeOptional(nodeParam, "prefix", a_param.Prefix);
      SetAttributeOptional(nodeParam, "postfix", a_param.Postfix);
      SetAttributeOptional(nodeParam, "initialisationContext", a_param.InitialisationContext);
      // The incremental attribute appears only when it is Yes and the parameter is not a group;
      // the absence of the attribute stands for every other case.
      if (a_param.ValueType != eValueType.Group && a_param.Incremental == eIncrementality.Yes)
        SetAttribute(nodeParam, "incremental", a_param.Incremental);
      SetAttribute(nodeParam, "readOnly", a_param.IsReadOnly);
    }

    public override void VisitParameterDrillingEnd(IParameterDrillingRO a_param)
    {
      PopParentNode();
    }

    public override bool VisitParameterDrillingStart(IParameterDrillingRO a_param)
    {
      // A drilling parameter is skipped when it has neither origin nor sign and still equals its
      // factory prototype. Nothing is pushed on that path, so the matching End pop balances only
      // if the traversal skips it too.
      if (a_param.Origin == eOrigin.Unavailable && a_param.Sign == eSignFactor.Unavailable &&
          domFactory<domParameterFactory>.Instance.Prototypes[((IParameterRO)a_param).Id].Equals(a_param as domParameterBase))
      {
        return false;
      }

      // Drilling parameters are placed under the element of their format, not under the current
      // parent.
      XmlElement nodeDrilling = AppendToFormatNode(a_param.Format.Id, "drill-param");
      PushLastParentNode(nodeDrilling);
      VisitParameterBase(a_param as domParameterBase);

      if (a_param.Origin != eOrigin.Unavailable)
        SetAttribute(LastParentNode, "origin", a_param.Origin);
      // The sign is written as a boolean: true only for Negative, false for any other available
      // sign.
      if (a_param.Sign != eSignFactor.Unavailable)
        SetAttribute(LastParentNode, "negative", a_param.Sign == eSignFactor.Negative);

      return true;
    }

    public override void VisitParameterAxisEnd(IParameterAxisRO a_param)
    {
      PopParentNode();
    }

    public override void VisitParameterRotaryAxisEnd(IParameterRotaryAxisRO a_param)
    {
      // A rotary axis ends the same way as a plain axis: one pop.
      VisitParameterAxisEnd(a_param);
    }

    public override void VisitParameterGenericEnd(IParameterGenericRO a_param)
    {
      PopParentNode();
    }

    public override bool VisitParameterGenericStart(IParameterGenericRO a_param)
    {
      XmlElement nodeParam = null;

      // Drilling parameters are skipped when both origin and sign are unavailable, with no
      // prototype comparison. Any other parameter is skipped when it equals its factory prototype,
      // except "SP", which is always written.
      if (a_param.Type == eParameterType.Drilling)
      {
        domParameterDrilling param = a_param as domParameterDrilling;
        if (param.Origin == eOrigin.Unavailable && param.Sign == eSignFactor.Unavailable)
          return false;
      }
      else
      {
        if (domFactory<domParameterFactory>.Instance.Prototypes[a_param.Id].Equals(a_param as domParameterBase) &&
            a_param.Id != "SP")
        {
          return false;
        }
      }

      // The element is named "group" for group-valued parameters and "param" otherwise, and it is
      // appended to the element of the parameter's format.
      nodeParam = AppendToFormatNode(a_param.Format.Id,
        a_param.ParameterValue.IsGroup ? "group" : "param");
      PushLastParentNode(nodeParam);

      VisitParameterBase(a_param as domParameterBase);

      return true;
    }

    public override void VisitGroupState(IGroupStateRO a_state)
    {
      // Goes up two levels from the group state to the parameter value that owns it, to reach its
      // initial value and initialisation settings.
      domParameterValueBase param = (a_state as domGroupState).Parent.Parent;

      XmlElement nodeValue = AppendToLastParent("group-value");
      SetAttribute(nodeValue, "state", a_state.Id);
      SetAttributeOptional(nodeValue, "value", a_state.Value);

      // Only the state whose id equals the initial value is marked init="true". For that state,
      // the initialisation attributes are written onto the enclosing group element (the current
      // parent), not onto the group-value element.
      if (a_state.Id == (string)param.InitialValue)
      {
        SetAttribute(nodeValue, "init", "true");
        // The outputted attribute is the negation of FirstOutput.
        SetAttribute(LastParentNode, "outputted", !param.FirstOutput);
        SetAttribute(LastParentNode, "initType", param.InitialisationType);
        SetAttribute(LastParentNode, "initOrder", param.InitialisationOrder);
        SetAttributeOptional(LastParentNode, "initNotes", param.InitialisationNotes);
      }
    }

    public override void VisitGroupStateProtected(IGroupStateRO a_state)
    {
      // Protected states produce the same XML as ordinary ones.
      VisitGroupState(a_state as domGroupState);
    }

    /// <summary>
    /// Returns true without pushing anything, because each parameter places itself under its format
    /// element.
    /// </summary>
    public override bool VisitParameterListStart(IParameterListRO a_list)
    {
      return true;
    }

    public override void VisitParameterUserEnd(IParameterUserRO a_param)
    {
      PopParentNode();
    }

    public override bool VisitParameterUserStart(IParameterUserRO a_param)
    {
      // User parameters are always written, with no prototype comparison. Groups become
      // "user-group" and other types "user-param", appended under their format.
      XmlElement nodeParam = AppendToFormatNode(a_param.Format.Id,
        a_param.ValueType == eValueType.Group ? "user-group" : "user-param");

      SetAttribute(nodeParam, "name", a_param.Name);
      SetAttribute(nodeParam, "type", a_param.ValueType);

      // Units are written only for Real-valued user parameters.
      if (a_param.ValueType == eValueType.Real)
        SetAttribute(nodeParam, "units", a_param.Units);

      SetDescription(nodeParam, a_param.Description);
      PushLastParentNode(nodeParam);
      VisitParameterBase(a_param as domParameterBase);

      return true;
    }

    /// <summary>
    /// Adds the initialisation attributes to the current parameter element only when an
    /// initialisation type is set. With None, the element carries no init data.
    /// </summary>
    public void VisitParameterValueBase(domParameterValueBase a_value)
    {
      if (a_value.InitialisationType != eInitialisationType.None)
      {
        XmlElement nodeInitial = LastParentNode;

        SetAttribute(nodeInitial, "outputted", !a_value.FirstOutput);
        SetAttribute(nodeInitial, "initType", a_value.InitialisationType);
        SetAttribute(nodeInitial, "initValue", a_value.InitialValue);
        SetAttribute(nodeInitial, "initOrder", a_value.InitialisationOrder);
        SetAttributeOptional(nodeInitial, "initNotes", a_value.InitialisationNotes);
      }
    }

    /// <summary>
    /// Every scalar value kind below goes through the same VisitParameterValueBase, so they all
    /// write the same set of attributes.
    /// </summary>
    public override void VisitParameterValueDuration(IParameterValueRO a_value)
    {
      VisitParameterValueBase(a_value as domParameterValueBase);
    }

    /// <summary>
    /// Group values write nothing here; their states are written one by one through
    /// VisitGroupState.
    /// </summary>
    public override bool VisitParameterValueGroupStart(IParameterValueGroupRO a_value)
    {
      return true;
    }

    public override void VisitParameterValueInteger(IParameterValueRO a_value)
    {
      VisitParameterValueBase(a_value as domParameterValueBase);
    }

    public override void VisitParameterValueReal(IParameterValueRO a_value)
    {
      VisitParameterValueBase(a_value as domParameterValueBase);
    }

    public override void VisitParameterValueDate(IParameterValueRO a_value)
    {
      VisitParameterValueBase(a_value as domParameterValueBase);
    }

    public override void VisitParameterValueTime(IParameterValueRO a_value)
    {
      VisitParameterValueBase(a_value as domParameterValueBase);
    }

    public override void VisitParameterValueString(IParameterValueRO a_value)
    {
      VisitParameterValueBase(a_value as domParameterValueBase);
    }

    public override void VisitProtection(IProtectionRO a_protection)
    {
      // Protection is stored in the main header. The flag is true only in Password mode, and the
      // password itself is written next to it.
      XmlElement nodeProtection = SelectNode("pmp:header/pmp:protection");

      domProtection protection = a_protection as domProtection;
      SetAttribute(nodeProtection, "protected", protection.ProtectionMode == eProtectionMode.Password);
      SetAttribute(nodeProtection, "password", a_protection.Password);
    }

    public override bool VisitRevisionListStart(IOptfileElementArrayListRO a_list)
    {
      return true;
    }

    /// <summary>
    /// Revisions go into the info document, appended to pmp:revisions in the order they are
    /// visited.
    /// </summary>
    public override void VisitRevision(IRevisionRO a_revision)
    {
      XmlElement nodeRevisions = SelectNode(m_infoDoc.DocumentElement, "pmp:revisions", m_infoNsManager);

      XmlElement nodeRevision = CreateNode(m_infoDoc, "revision");

      // A revision date is converted by the same converter as the info dates.
      SetAttribute(nodeRevision, "date", domValueConverter.DateTimeToString(a_revision.Date));
      SetAttribute(nodeRevision, "author", a_revision.Author);

      // The notes are XML-escaped before they go into the CDATA section. A reader therefore gets
      // entities such as &lt; back and must unescape them itself.
      nodeRevision.AppendChild(m_infoDoc.CreateCDataSection(SecurityElement.Escape(a_revision.Notes)));

      nodeRevisions.AppendChild(nodeRevision);
    }

    public override bool VisitScriptStart(IScriptRO a_script)
    {
      // The script text replaces the value of the first child of the template's pmp:script node.
      // Returning false ends the visit of the script here.
      XmlElement node = SelectNode("pmp:script");
      SetAttribute(node, "language", a_script.Language.ToString());
      SetAttributeOptional(node, "beforePostprocessing", a_script.OnBeforePostprocessing);
      SetAttributeOptional(node, "afterPostprocessing", a_script.OnAfterPostprocessing);
      node.FirstChild.Value = a_script.Text;
      return false;
    }

    public override void VisitStructureListEnd(IOptfileElementMapListRO a_list)
    {
      PopParentNode();
    }

    public override bool VisitStructureListStart(IOptfileElementMapListRO a_list)
    {
      // Makes pmp:structures the parent for structure elements; VisitStructureListEnd climbs back
      // out.
      PushLastParentNode(SelectNode("pmp:structures"));

      return true;
    }

    /// <summary>
    /// Climbs three levels up the XML tree from wherever the structure's items left the current
    /// parent.
    /// </summary>
    public override void VisitStructureEnd(IStructureRO a_struct)
    {
      PopParentNode();
      PopParentNode();
      PopParentNode();
    }

    public override bool VisitStructureStart(IStructureRO a_struct)
    {
      // The structure element and its empty "definition" child are written even when the structure
      // has no items.
      XmlElement nodeStruct = AppendToLastParent("structure");
      SetAttribute(nodeStruct, "id", a_struct.Id);
      SetAttribute(nodeStruct, "name", a_struct.Name);
      SetDescription(nodeStruct, a_struct.Description);

      XmlNode nodeDefinition = nodeStruct.AppendChild(CreateNode("definition"));

      // With no items the definition is never pushed and false is returned, so the three pops in
      // VisitStructureEnd balance only if the traversal skips them for such a structure.
      if (a_struct.Items.Count == 0)
        return false;

      PushLastParentNode(nodeDefinition);

      return true;
    }

    public override bool VisitTextListStart(IOptfileElementMapListRO a_textList)
    {
      // Makes pmp:texts the parent for text elements.
      PushLastParentNode(SelectNode("pmp:texts"));

      return true;
    }

    public override bool VisitTextStart(ITextRO a_text)
    {
      // The XML keeps only the text's id and name. The body goes to the composer under the text's
      // name, so two texts with the same name hand the composer the same key. Returning false
      // leaves nothing pushed.
      XmlElement nodeText = AppendToLastParent("text");
      SetAttribute(nodeText, "id", a_text.Id);
      SetAttribute(nodeText, "name", a_text.Name);
      m_composer.SetText(a_text.Name, a_text.Text);
      return false;
    }

    public override void VisitTableListEnd(IOptfileElementMapListRO a_tableList)
    {
      PopParentNode();
    }

    public override bool VisitTableListStart(IOptfileElementMapListRO a_tableList)
    {
      // Makes pmp:tables the parent for table elements; VisitTableListEnd climbs back out.
      PushLastParentNode(SelectNode("pmp:tables"));

      return true;
    }

    public override void VisitTableEnd(ITableRO a_table)
    {
      PopParentNode();
    }

    /// <summary>
    /// Writes the table settings and pushes the table, so its column list and blocks nest inside
    /// it. VisitTableEnd pops it.
    /// </summary>
    public override bool VisitTableStart(ITableRO a_table)
    {
      XmlElement nodeTable = AppendToLastParent("table");

      SetAttribute(nodeTable, "id", a_table.Id);
      SetAttribute(nodeTable, "name", a_table.Name);
      SetAttribute(nodeTable, "type", a_table.Type);
      SetAttribute(nodeTable, "viewAsComment", a_table.ViewAsComment);
      SetAttribute(nodeTable, "outputHeading", a_table.OutputHeading);
      SetAttribute(nodeTable, "heading", a_table.Heading);
      SetAttribute(nodeTable, "totalString", a_table.TotalString);
      SetAttribute(nodeTable, "commentStart", a_table.CommentStart);
      SetAttribute(nodeTable, "commentEnd", a_table.CommentEnd);
      SetAttribute(nodeTable, "horizontalSeparator", a_table.HorizontalSeparator);
      SetAttribute(nodeTable, "verticalSeparator", a_table.VerticalSeparator);

      // A table without a configuration reference writes no configReference attribute.
      if (a_table.ConfigurationReference != null)
        SetAttribute(nodeTable, "configReference", a_table.ConfigurationReference.Id);

      SetDescription(nodeTable, a_table.Description);

      PushLastParentNode(nodeTable);

      return true;
    }

    public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_list)
    {
      // Block items of the current element are gathered inside a new "block-item-list" child,
      // which becomes the parent.
      PushLastParentNode(AppendToLastParent("block-item-list"));

      return true;
    }

    public override bool VisitColumnListStart(IOptfileElementArrayListRO a_list)
    {
      // Columns are gathered inside a "column-list" child of the current table.
      PushLastParentNode(AppendToLastParent("column-list"));

      return true;
    }

    public override void VisitColumnListEnd(IOptfileElementArrayListRO a_list)
    {
      PopParentNode();
    }

    /// <summary>
    /// Each column is pushed, so its value holder, written by VisitParameterValueHolderBase, lands
    /// inside the column element.
    /// </summary>
    public override bool VisitColumnStart(IColumnRO a_item)
    {
      XmlElement nodeColumn = AppendToLastParent("column");

      SetAttribute(nodeColumn, "name", a_item.Name);
      SetAttribute(nodeColumn, "caption", a_item.Caption);
      SetAttributeOptional(nodeColumn, "prefix", a_item.Prefix);
      SetAttributeOptional(nodeColumn, "postfix", a_item.Postfix);
      SetAttribute(nodeColumn, "outputTotal", a_item.OutputTotal);
      SetAttribute(nodeColumn, "alignment", a_item.Alignment);
      SetAttribute(nodeColumn, "sortBy", a_item.SortBy);
      PushLastParentNode(nodeColumn);

      return true;
    }

    /// <summary>
    /// All three column value-holder kinds are written the same way as block-item holders.
    /// </summary>
    public override void VisitColumnValueHolderExpression(IParameterValueHolderRO a_holder)
    {
      VisitParameterValueHolderBase(a_holder);
    }

    public override void VisitColumnValueHolderFunction(IParameterValueHolderRO a_holder)
    {
      VisitParameterValueHolderBase(a_holder);
    }

    public override void VisitColumnValueHolderParameter(IParameterValueHolderRO a_holder)
    {
      VisitParameterValueHolderBase(a_holder);
    }

    public override void VisitColumnEnd(IColumnRO a_item)
    {
      PopParentNode();
    }

    public override void VisitFunctionListEnd(IOptfileElementMapListRO a_list)
    {
      PopParentNode();
    }

    public override bool VisitFunctionListStart(IOptfileElementMapListRO a_list)
    {
      // Returns true without pushing a node.
      return true;
    }

    /// <summary>
    /// One "substitution-entry" per character substitution: the substitution's id becomes origin,
    /// its value becomes replacement.
    /// </summary>
    public override void VisitCharacterSubstitution(ICharacterSubstitutionRO a_item)
    {
      XmlElement nodeItem = AppendToLastParent("substitution-entry");
      SetAttribute(nodeItem, "origin", a_item.Id);
      SetAttribute(nodeItem, "replacement", a_item.Value);
    }

    public override bool VisitCharacterSubstitutionListStart(ICharacterSubstitutionListRO a_list)
    {
      // The removeInternationalCharacters flag is written on the config node, which is then pushed
      // so the entries are appended inside it.
      XmlElement nodeList = SelectConfigNode("pmp:config-substitution-table");
      SetAttribute(nodeList, "removeInternationalCharacters", a_list.RemoveInternationalCharacters);
      PushLastParentNode(nodeList);

      return true;
    }

    public override void VisitCharacterSubstitutionListEnd(ICharacterSubstitutionListRO a_list)
    {
      PopParentNode();
    }

    public override bool VisitRunTimeEventListStart(IOptfileElementMapListRO a_list)
    {
      // An empty event list writes nothing, leaves the template node untouched and pushes nothing.
      if (a_list.Count == 0)
        return false;

      PushLastParentNode(SelectConfigNode("pmp:config-pp-events"));

      return true;
    }

    public override void VisitRunTimeEventListEnd(IOptfileElementMapListRO a_list)
    {
      PopParentNode();
    }

    public override void VisitRunTimeEvent(IRunTimeEventRO a_item)
    {
      XmlElement nodeItem = AppendToLastParent("pp-event");
      SetAttribute(nodeItem, "id", a_item.Id);
      // The Message value is written as the string "OutputToFile"; every other value is written as
      // its enum value. The cast to object lets both branches of the conditional share one type.
      SetAttribute(nodeItem, "value", a_item.Value != eRuntimeEventValue.Message ? (object)a_item.Value : "OutputToFile");
    }

    public override bool VisitBlockListStart(IOptfileElementArrayListRO a_list)
    {
      return true;
    }

    public override bool VisitBlockStart(IBlockRO a_list)
    {
      // Blocks are appended to the current parent, e.g. a command's "definition" node, and then
      // pushed so their items nest inside them.
      XmlElement nodeBlock = AppendToLastParent("block");
      // Defaults are left out: disabled is written only when true, and blockType only when it is
      // not Standard.
      if (a_list.Disabled)
        SetAttribute(nodeBlock, "disabled", "true");
      if (a_list.BlockType != eBlockType.Standard)
        SetAttribute(nodeBlock, "blockType", a_list.BlockType.ToString());

      PushLastParentNode(nodeBlock);

      return true;
    }

    public override void VisitBlockEnd(IBlockRO a_list)
    {
      PopParentNode();
    }

    public override void VisitBlockNestedCommand(IBlockNestedCommandRO a_item)
    {
      // Nested commands, nested texts and tables are written as leaf elements that refer to their
      // target by id; they push nothing.
      XmlElement nodeItem = AppendToLastParent("block-cmd");
      if (a_item.Disabled)
        SetAttribute(nodeItem, "disabled", "true");
      SetAttribute(nodeItem, "id", a_item.Reference.Id);
      SetAttribute(nodeItem, "advanced", a_item.AdvancedMode);
    }

    public override void VisitBlockNestedText(IBlockNestedTextRO a_item)
    {
      XmlElement nodeItem = AppendToLastParent("block-nested-text");
      if (a_item.Disabled)
        SetAttribute(nodeItem, "disabled", "true");
      SetAttribute(nodeItem, "id", a_item.Reference.Id);
    }

    public override void VisitBlockItemParameterEnd(IBlockItemParameterRO a_item)
    {
      PopParentNode();
    }

    /// <summary>
    /// Only the settings that differ from their defaults are written: AsInFormat, Ignore, Active
    /// and Inline are the defaults, and a missing attribute stands for them. The element is then
    /// pushed so its value holder and links nest inside it.
    /// </summary>
    public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
    {
      XmlElement nodeParameter = AppendToLastParent("cmd-item-param");

      SetAttribute(nodeParameter, "id", a_item.Reference.Id);

      if (a_item.OutputToTape != eOutputToTape.AsInFormat)
        SetAttribute(nodeParameter, "outputToTape", a_item.OutputToTape);
      if (a_item.Dependency != eDependency.AsInFormat)
        SetAttribute(nodeParameter, "dependency", a_item.Dependency);
      if (a_item.OutputNext != eOutputNext.Ignore)
        SetAttribute(nodeParameter, "outputNext", a_item.OutputNext);
      if (a_item.CoordinateSystem != eCoordinateSystem.Active)
        SetAttribute(nodeParameter, "coordinateSystem", a_item.CoordinateSystem);
      if (a_item.PositionType != eBlockItemPosition.Inline)
      {
        SetAttribute(nodeParameter, "posType", a_item.PositionType);
        SetAttribute(nodeParameter, "posValue", a_item.PositionValue);
      }

      // An incremental override is written only for Real-valued referenced parameters, and only
      // when it differs from AsInParameter.
      if (a_item.Reference.ValueType == eValueType.Real && a_item.Incremental != eIncrementality.AsInParameter)
        SetAttribute(nodeParameter, "incremental", a_item.Incremental);

      // Prefix and postfix are tested only for null, so an empty string is still written as an
      // empty attribute, unlike SetAttributeOptional.
      if (a_item.Prefix != null)
        SetAttribute(nodeParameter, "prefix", a_item.Prefix);
      if (a_item.Postfix != null)
        SetAttribute(nodeParameter, "postfix", a_item.Postfix);

      PushLastParentNode(nodeParameter);

      return true;
    }

    /// <summary>
    /// Writes an "item-value" element with the holder's type. The value is the holder value's
    /// ToString result, except for Parameter holders, where it is the id of the referenced
    /// parameter.
    /// </summary>
    public void VisitParameterValueHolderBase(IParameterValueHolderRO a_holder)
    {
      XmlElement nodeValue = AppendToLastParent("item-value");
      SetAttribute(nodeValue, "type", a_holder.Type);

      string value = a_holder.Value.ToString();
      if (a_holder.Type == eParameterValueHolderType.Parameter)
        value = (a_holder.Value as domParameterBase).Id;

      SetAttribute(nodeValue, "value", value);
    }

    /// <summary>
    /// An explicit value is written according to the value type of the referenced parameter of the
    /// owning block item. So the holder's parent must be a domBlockItemParameter.
    /// </summary>
    public override void VisitParameterValueHolderExplicit(IParameterValueHolderRO a_holder)
    {
      XmlElement nodeValue = AppendToLastParent("item-value");
      SetAttribute(nodeValue, "type", a_holder.Type);

      eValueType valueType = (a_holder.Parent as domBlockItemParameter).Reference.ValueType;

      if (valueType == eValueType.Real || valueType == eValueType.Duration)
      {
        // Real and Duration values are converted to double with the invariant culture, so a string
        // such as "1.5" parses the same on every locale.
        SetAttribute(nodeValue, "value", Convert.ToDouble(a_holder.Value, CultureInfo.InvariantCulture));
      }
      else if (valueType == eValueType.Integer)
      {
        // Convert.ToInt32 parses strings with the invariant culture and rounds fractional numbers
        // half-to-even, e.g. 2.5 becomes 2 and 3.5 becomes 4.
        SetAttribute(nodeValue, "value", Convert.ToInt32(a_holder.Value, CultureInfo.InvariantCulture));
      }
      else if (valueType == eValueType.Date || valueType == eValueType.Time)
      {
        // Date and Time values are unboxed directly, so the stored value must be a DateTime, or
        // the cast throws InvalidCastException.
        SetAttribute(nodeValue, "value", (DateTime)a_holder.Value);
      }
      else
      {
        // Every other value type is passed to SetAttribute as the stored object.
        SetAttribute(nodeValue, "value", a_holder.Value);
      }
    }

    /// <summary>
    /// Expression, function and parameter holders share VisitParameterValueHolderBase.
    /// </summary>
    public override void VisitParameterValueHolderExpression(IParameterValueHolderRO a_holder)
    {
      VisitParameterValueHolderBase(a_holder as domParameterValueHolderBase);
    }

    public override void VisitParameterValueHolderFunction(IParameterValueHolderRO a_holder)
    {
      VisitParameterValueHolderBase(a_holder as domParameterValueHolderBase);
    }

    public override void VisitParameterValueHolderParameter(IParameterValueHolderRO a_holder)
    {
      VisitParameterValueHolderBase(a_holder as domParameterValueHolderBase);
    }

    public override void VisitBlockItemStructure(IBlockItemStructureRO a_item)
    {
      // A structure reference inside a block is a leaf element that carries only the structure id.
      XmlElement nodeStruct = AppendToLastParent("cmd-item-struct");
      SetAttribute(nodeStruct, "id", a_item.Reference.Id);
    }

    public override void VisitBlockTable(IBlockTableRO a_item)
    {
      XmlElement nodeTable = AppendToLastParent("block-table");
      if (a_item.Disabled)
        SetAttribute(nodeTable, "disabled", "true");
      SetAttribute(nodeTable, "id", a_item.Reference.Id);
      // Besides the id, a table reference records how the table is to be output.
      SetAttribute(nodeTable, "tableItemType", a_item.TableOutputMode);
    }

    public override void VisitBlockItemTextEnd(IBlockItemTextRO a_item)
    {
      PopParentNode();
    }

    /// <summary>
    /// The literal text and its output settings are written, with position data only when the
    /// position is not Inline. The element is pushed so links can nest inside it.
    /// </summary>
    public override bool VisitBlockItemTextStart(IBlockItemTextRO a_item)
    {
      XmlElement nodeText = AppendToLastParent("cmd-item-text");

      SetAttribute(nodeText, "text", a_item.Text);
      SetAttribute(nodeText, "dependency", a_item.Dependency);
      SetAttribute(nodeText, "outputToTape", a_item.OutputToTape);

      if (a_item.PositionType != eBlockItemPosition.Inline)
      {
        SetAttribute(nodeText, "posType", a_item.PositionType);
        SetAttribute(nodeText, "posValue", a_item.PositionValue);
      }

      PushLastParentNode(nodeText);

      return true;
    }

    public override void VisitLink(ILinkRO a_link)
    {
      XmlElement nodeLink = AppendToLastParent("item-link");

      // The link's id is reached through IIdentifiedRO, and the positive flag is stored beside it.
      SetAttribute(nodeLink, "id", ((IIdentifiedRO)a_link).Id);
      SetAttribute(nodeLink, "positive", a_link.Positive);
    }

    public override void VisitLinkListEnd(IOptfileElementMapListRO a_links)
    {
      PopParentNode();
    }

    public override bool VisitLinkListStart(IOptfileElementMapListRO a_links)
    {
      // An empty link list adds no "item-links" element and pushes nothing.
      if (a_links.Count == 0)
        return false;

      PushLastParentNode(AppendToLastParent("item-links"));

      return true;
    }

    public override void VisitBlockItemCommentStart(IBlockItemCommentStartRO a_comment)
    {
      // Comment start and end markers are empty leaf elements placed among the block items.
      AppendToLastParent("cmd-item-comment-start");
    }

    public override void VisitBlockItemCommentEnd(IBlockItemCommentEndRO a_comment)
    {
      AppendToLastParent("cmd-item-comment-end");
    }

    public override void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
    {
      // If and else-if markers carry their condition expression; else and end-if markers are empty
      // elements. Their order in the file follows the order of the block items.
      XmlElement nodeItem = AppendToLastParent("block-condition-marker-if");
      SetAttribute(nodeItem, "expression", a_item.Expression);
    }

    public override void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
    {
      XmlElement nodeItem = AppendToLastParent("block-condition-marker-else-if");
      SetAttribute(nodeItem, "expression", a_item.Expression);
    }

    public override void VisitBlockConditionMarkerElse(IBlockConditionMarkerElseRO a_item)
    {
      AppendToLastParent("block-condition-marker-else");
    }

    public override void VisitBlockConditionMarkerEndIf(IBlockConditionMarkerEndIfRO a_item)
    {
      AppendToLastParent("block-condition-marker-end-if");
    }

    /// <summary>
    /// Leaves the attribute out when the value is null or empty. Readers must therefore treat a
    /// missing attribute as empty. Derived writers can override this.
    /// </summary>
    protected virtual void SetAttributeOptional(XmlElement a_node, string a_name, string a_value)
    {
      if (!string.IsNullOrEmpty(a_value))
        a_node.SetAttribute(a_name, a_value);
    }
  }
}
