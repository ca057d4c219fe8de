/*
 * Serialises an optfile object model into XML built from the EmptyOptfileXml2013 template, plus a
 * separate info document built from EmptyInfoXml, by acting as a visitor that the optfile drives
 * through Accept. Write loads both templates, maps the "pmp" prefix to "urn:dorvitro", stamps the
 * header version and then lets the visit fill both documents before handing them to the composer.
 * Configuration visitors set attributes on fixed nodes found by path. List and element visitors
 * build nested elements through a current-parent pointer: Start methods append and push, and End
 * methods pop by climbing to the XML parent. Format elements are recorded by id in m_formatNodes,
 * and parameter visitors pass the same format id to AppendToFormatNode; satellites are each
 * written afterwards by a fresh writer with its own composer.
 */
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
  /// <summary>
  /// Holds the writing state for one optfile: the main and info documents with their namespace
  /// managers, plus the inherited current-parent pointer and format map. Each Write call replaces
  /// the documents and namespace managers, so the result of an earlier call must be taken before
  /// the next one starts.
  /// </summary>
  public class domOptfileWriter2013 : domOptfileExportWriterBase
  {
    /// <summary>
    /// Four-digit file format number; CurrentVersionAsString spells it digit by digit into the
    /// version attributes of both the main header and the info document.
    /// </summary>
    public const int CurrentVersion = 3125;
    
    /// <summary>
    /// Second output document, filled by VisitInfoStart and VisitRevision and handed to the
    /// composer through SetInfo only after the main visit has finished.
    /// </summary>
    protected XmlDocument m_infoDoc;
    
    /// <summary>
    /// Kept apart from the main manager because XPath prefixes resolve only through a manager built
    /// on the name table of the document being searched.
    /// </summary>
    protected XmlNamespaceManager m_infoNsManager;
    
    /// <summary>
    /// Sets the inherited Version property; the version attributes written into the XML come from
    /// CurrentVersionAsString instead.
    /// </summary>
    public domOptfileWriter2013()
    {
      Version = new System.Version("6.4.2937.0");
    }
    
    /// <summary>
    /// Current insertion point for new elements; Start visitors move it down by pushing, and
    /// PopParentNode moves it back up one XML level.
    /// </summary>
    protected XmlElement LastParentNode
    {
      get { return m_lastParentNode; }
    }
    
    /// <summary>
    /// Creates the element through CreateNode and appends it under the current parent without
    /// moving the pointer, so callers push it themselves when children must follow.
    /// </summary>
    protected XmlElement AppendToLastParent(string a_name)
    {
      XmlElement node = CreateNode(a_name);

      LastParentNode.AppendChild(node);

      return node;
    }

    /// <summary>
    /// Spells CurrentVersion with one digit per field: 3125 becomes "3125" and then "3,1,2,5". The
    /// number needs at least four digits or the indexing throws, and any digit past the fourth is
    /// not written.
    /// </summary>
    public static string CurrentVersionAsString
    {
      get
      {
        var v = CurrentVersion.ToString();

        return string.Format("{0},{1},{2},{3}", v[0], v[1], v[2], v[3]);
      }
    }
    
    /// <summary>
    /// Ignores the optfile and returns a new composer on every call.
    /// </summary>
    public override IOptfileDataComposer CreateComposer(domOptfile a_optfile)
    {
      return new domOptfileDataComposerPmoptz2();
    }

    public override void Write(domOptfile a_optFile, string a_fileName, IOptfileDataComposer a_composer)
    {
      m_optFile = a_optFile;
      // Runs before the templates load, so the whole visit below sees the prepared model; the
      // composer is stored next because VisitTextStart and VisitOptfileEnd use it during the
      // visit.
      PrepareOptfileToExport(m_optFile);
      m_composer = a_composer;

      // The info document gets its own namespace manager; every "pmp:" path used on it resolves
      // only through this mapping.
      m_infoDoc = new XmlDocument();
      m_infoDoc.LoadXml(Properties.Resources.EmptyInfoXml);
      m_infoNsManager = new XmlNamespaceManager(m_infoDoc.NameTable);
      m_infoNsManager.AddNamespace("pmp", "urn:dorvitro");

      // The main document is reloaded from the template on each call, so attributes never carry
      // over from an earlier Write.
      m_document = new XmlDocument();
      m_document.LoadXml(Properties.Resources.EmptyOptfileXml2013);
      m_namespaceManager = new XmlNamespaceManager(m_document.NameTable);
      m_namespaceManager.AddNamespace("pmp", "urn:dorvitro");

      // Set once per Write before the visit starts, since the configuration visitors that use
      // SelectConfigNode run only inside Accept.
      m_nodeConfig = SelectNode("pmp:configuration");

      // The header version is stamped here from the constant and the optfile's creator version;
      // VisitInfoStart writes the same pair into the info document.
      var node = SelectNode("pmp:header/pmp:version");
      SetAttribute(node, "value", CurrentVersionAsString);
      SetAttribute(node, "pmpost", a_optFile.FileCreatorVersion);

      // Drives the Visit methods below; when it returns, both documents are complete and any
      // satellites have been written by VisitOptfileEnd.
      a_optFile.Accept(this);

      // The composer receives the documents only after the whole visit, so it never sees a partly
      // built tree.
      m_composer.SetData(m_document);
      m_composer.SetInfo(m_infoDoc);
    }
    
    /// <summary>
    /// Writes through a domOptfileDataComposerNull composer and returns the main document built by
    /// that call.
    /// </summary>
    public override System.Xml.XmlDocument Write(domOptfile a_optFile)
    {
      Write(a_optFile, a_optFile.File != null ? a_optFile.File.FullName : null, new domOptfileDataComposerNull());
      
      return m_document;
    }
    
    /// <summary>
    /// Builds a preset code from a base string. For the two fixed types the result is the base plus
    /// "3+2" or "mxs", e.g. a 3+2 preset with base "acc_cfg_3plus2_" gives "acc_cfg_3plus2_3+2".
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
          // Any other type gets three letters, n for on and f for off, in the order workplane
          // transformation, RTCP, tool length compensation; e.g. on, off, on gives base + "nfn".
          result += a_preset.WorkplaneTransformation ? "n" : "f";
          result += a_preset.RTCP ? "n" : "f";
          result += a_preset.ToolLengthCompensation ? "n" : "f";
          return result;
            
      }
    }
    
    /// <summary>
    /// Empty or null descriptions add no attribute, since this goes through SetAttributeOptional.
    /// </summary>
    protected void SetDescription(System.Xml.XmlElement a_node, string a_description)
    {
      SetAttributeOptional(a_node, "description", a_description);
    }
    
    /// <summary>
    /// Climbs to the XML parent instead of popping a stack, so every End visitor must pop once per
    /// element level its Start pushed. Popping from the document element leaves the pointer null,
    /// because the document itself is not an XmlElement.
    /// </summary>
    public void PopParentNode()
    {
      m_lastParentNode = LastParentNode.ParentNode as XmlElement;
    }
    
    /// <summary>
    /// A satellite returns at once, so only the main optfile writes satellites. Each satellite gets
    /// a fresh writer, which leaves this writer's documents and parent pointer untouched, and its
    /// output goes to the satellite composer looked up by the satellite's id.
    /// </summary>
    public override void VisitOptfileEnd(IOptfileRO a_optfile)
    {
      if (a_optfile.IsSatellite)
        return;

      var optfile = a_optfile as domOptfile;
      for (int satelliteIdx = 0; satelliteIdx < ((domMapList<domOptfileSatellite>)optfile.OptfileSatellites).Count; satelliteIdx++)
      {
        domOptfileSatellite satellite = ((domMapList<domOptfileSatellite>)optfile.OptfileSatellites).Values.ElementAt(satelliteIdx);
        new domOptfileWriter2013().Write(satellite, string.Empty, m_composer.GetSatelliteComposer(satellite.Id));
      }
    }
    
    /// <summary>
    /// Checks free kinematics before any output is built, and always lets the visit continue.
    /// </summary>
    public override bool VisitOptfileStart(IOptfileRO a_optfile)
    {
      CheckFreeKinematics(a_optfile);

      return true;
    }
    
    /// <summary>
    /// Two pops match the command element pushed by VisitCommandGenericStart and the definition
    /// element pushed by VisitCommandBase.
    /// </summary>
    public override void VisitCommandGenericEnd(ICommandGenericRO a_cmd)
    {
      PopParentNode();
      PopParentNode();
    }
    
    /// <summary>
    /// Writes the shared command attributes onto the element that is current on entry and then
    /// pushes a new definition child. It must therefore run right after the caller pushes its
    /// command or user-command element, or the attributes land on the wrong node.
    /// </summary>
    public void VisitCommandBase(domCommandBase a_cmd)
    {
      var defNode = LastParentNode;

      SetAttributeOptional(defNode, "advResponse", a_cmd.Advanced);
      SetAttribute(defNode, "id", a_cmd.Id);
      SetAttribute(defNode, "state", a_cmd.State);
      SetAttributeOptional(defNode, "disallowedMessage", a_cmd.DisallowedMessage);

      SetDescription(defNode, a_cmd.Description);

      PushLastParentNode(AppendToLastParent("definition"));
    }
    
    /// <summary>
    /// SP is always written. Any other command is dropped only when it has no advanced text, no
    /// description, an Inactive state and no blocks; one difference keeps it, e.g. an inactive
    /// command with only a description is written.
    /// </summary>
    protected virtual bool IsNeedCommandOutput(ICommandGenericRO a_cmd)
    {
      if (a_cmd.Id == "SP")
        return true;

      return !(
              string.IsNullOrEmpty(a_cmd.Advanced)
              && string.IsNullOrEmpty(a_cmd.Description)
              && a_cmd.State == eCommandState.Inactive
              && a_cmd.Blocks.IsEmpty
              && true);
    }

    /// <summary>
    /// Dropped commands return before anything is appended or pushed, so there is nothing to pop
    /// for them.
    /// </summary>
    public override bool VisitCommandGenericStart(ICommandGenericRO a_cmd)
    {
      if (!IsNeedCommandOutput(a_cmd))
        return false;

      // The command element becomes current, and VisitCommandBase then adds attributes to it and
      // pushes its definition.
      PushLastParentNode(AppendToLastParent("command"));

      VisitCommandBase(a_cmd as domCommandBase);

      return true;
    }

    /// <summary>
    /// One pop back up from the pmp:commands node pushed by VisitCommandListStart.
    /// </summary>
    public override void VisitCommandListEnd(IOptfileElementMapListRO a_list)
    {
      PopParentNode();
    }
    
    /// <summary>
    /// Commands go under the fixed pmp:commands node found by path, not under whatever was current
    /// before.
    /// </summary>
    public override bool VisitCommandListStart(IOptfileElementMapListRO a_list)
    {
      PushLastParentNode(SelectNode("pmp:commands"));

      return true;
    }
    
    /// <summary>
    /// Two pops match the user-command element and its definition child.
    /// </summary>
    public override void VisitCommandUserEnd(ICommandUserRO a_cmd)
    {
      PopParentNode();
      PopParentNode();
    }

    /// <summary>
    /// The name is set on the user-command element before the push, and VisitCommandBase then adds
    /// the shared attributes to that same element.
    /// </summary>
    public override bool VisitCommandUserStart(ICommandUserRO a_cmd)
    {
      var cmdNode = AppendToLastParent("user-command");
      SetAttribute(cmdNode, "name", a_cmd.Name);
      PushLastParentNode(cmdNode);
      
      VisitCommandBase(a_cmd as domCommandBase);
      
      return true;
    }
    
    /// <summary>
    /// Sets attributes on two fixed config nodes; nothing is appended.
    /// </summary>
    public override void VisitAcc(IAccRO a_obj)
    {
      var node = SelectConfigNode("pmp:config-automatic-coordinate-control");

      SetAttribute(node, "accEnable", a_obj.Enabled);

      string accPreset = "";
      // Any profile type outside the four listed leaves accPreset as an empty string, which is
      // still written.
      switch ((a_obj as domAcc).ActiveProfile.Type)
      {
        case eAccProfileType.Axis3:
          accPreset = "acc_preset_3axis";
          break;
        case eAccProfileType.MultiAxisNoRtcp:
          accPreset = "acc_preset_mxs";
          break;
        case eAccProfileType.MultiAxisRtcp:
          accPreset = "acc_preset_mxs_rtcp";
          break;
        case eAccProfileType.MultiAxisRtcp3plus2:
          accPreset = "acc_preset_mxs_rtcp_wp";
          break;
      }
      SetAttribute(node, "accPreset", accPreset);

      // Each of the three presets is encoded with its own type and base string through
      // GetAccPresetString.
      SetAttribute(node, "cfg3axis", GetAccPresetString(a_obj.Preset3axis, a_obj.Preset3axisType, "acc_cfg_3axis_"));
      SetAttribute(node, "cfg3plus2", GetAccPresetString(a_obj.Preset3plus2, a_obj.Preset3plus2axisType, "acc_cfg_3plus2_"));
      SetAttribute(node, "cfgMultiaxis", GetAccPresetString(a_obj.Preset5axis, a_obj.Preset5axisType, "acc_cfg_multiaxis_"));

      SetAttribute(node, "smartAxisModeDetection", a_obj.SmartAxisModeDetection);

      // The attach point settings come from the same object but live in a separate configuration
      // element.
      node = SelectConfigNode("pmp:config-machine-attach-point");

      SetAttribute(node, "mapoPointType", a_obj.MachineAttachPoint);
      SetAttribute(node, "mapo3AxisTT", a_obj.Mapo3AxisToolTip);
    }
    
    /// <summary>
    /// Copies arc flags and limits into pmp:config-circular and the spline mode into
    /// pmp:config-spline, only as attributes on existing nodes.
    /// </summary>
    public override void VisitArcsSplines(IArcsSplinesRO a_obj)
    {
      var node = SelectConfigNode("pmp:config-circular");

      SetAttribute(node, "interpolation_xy", a_obj.Enabled3AxisXY);
      SetAttribute(node, "interpolation_xz", a_obj.Enabled3AxisXZ);
      SetAttribute(node, "interpolation_yz", a_obj.Enabled3AxisYZ);
      SetAttribute(node, "interp_3p2_wp_xy", a_obj.Enabled3plus2WpXY);
      SetAttribute(node, "interp_3p2_wp_xz", a_obj.Enabled3plus2WpXZ);
      SetAttribute(node, "interp_3p2_wp_yz", a_obj.Enabled3plus2WpYZ);
      SetAttribute(node, "interp_3p2_mxs_xy", a_obj.Enabled3plus2MxsXY);
      SetAttribute(node, "interp_3p2_mxs_xz", a_obj.Enabled3plus2MxsXZ);
      SetAttribute(node, "interp_3p2_mxs_yz", a_obj.Enabled3plus2MxsYZ);
      SetAttribute(node, "quadrant", a_obj.QuadrantSplit);
      SetAttribute(node, "linSource", a_obj.InternalLinearisation);

      SetAttribute(node, "minRadius", a_obj.MinRadius);
      SetAttribute(node, "maxRadius", a_obj.MaxRadius);
      SetAttribute(node, "minHeight", a_obj.MinHeight);

      SetAttribute(node, "supportArbitraryArcs", a_obj.ArbitraryPlaneArcsSupported);
      SetAttribute(node, "fullCircleSupport", a_obj.FullCircleSupport);
      SetAttribute(node, "arcPlanarTolerance", a_obj.ArcPlanarTolerance);
      SetAttribute(node, "angleStyle", a_obj.ArcAngleStyle);

      node = SelectConfigNode("pmp:config-spline");
      SetAttribute(node, "mode", a_obj.SplineMode);
    }

    /// <summary>
    /// Sets drilling attributes on two fixed config nodes and returns true so the visit goes on
    /// into the object.
    /// </summary>
    public override bool VisitCannedCyclesStart(ICannedCyclesRO a_obj)
    {
      var node = SelectConfigNode("pmp:config-multiaxis-drilling");

      SetAttribute(node, "mxsDrillEnable", a_obj.MultiaxisDrilling);
      SetAttribute(node, "mxsVerticalDrilling", a_obj.VerticalDrilling);

      node = SelectConfigNode("pmp:config-drill-setup");

      SetAttribute(node, "position", a_obj.SetupPosition);

      return true;
    }

    /// <summary>
    /// Tag of the output format this writer produces.
    /// </summary>
    public override string StringVersion
    {
      get { return "v2013"; }
    }

    /// <summary>
    /// Adds one cycle element per eCycleType value, each carrying the enum value as id and its
    /// supported flag from the collection.
    /// </summary>
    public override void VisitSupportedCycles(ISupportedCyclesCollectionRO a_obj)
    {
      XmlElement nodeCycles = SelectConfigNode("pmp:config-cycle-supported");

      foreach (eCycleType cType in Enum.GetValues(typeof(eCycleType)))
      {
        // The two turning stock removal cycles get no element; a message naming each by its
        // localised description is sent instead.
        if (cType == eCycleType.TURNING_SIDE_STOCK_REMOVAL_CYCLE ||
                    cType == eCycleType.TURNING_FACE_STOCK_REMOVAL_CYCLE)
        {
          domOptfileExportWriterList.SendMessage(Notifier, this, Strings.s97202002, new[] { domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eCycleType), cType) });
          continue;
        }
        // Created directly with the pmp prefix and namespace so that it matches the qualified
        // names the lookups use.
        XmlElement nodeCycle = m_document.CreateElement("pmp:cycle", "urn:dorvitro");
        SetAttribute(nodeCycle, "id", cType);
        SetAttribute(nodeCycle, "supported", a_obj[cType]);

        nodeCycles.AppendChild(nodeCycle);
      }
    }

    /// <summary>
    /// Spreads the general settings over many fixed config nodes; each SelectConfigNode call moves
    /// on to the next node before its attributes are set.
    /// </summary>
    public override void VisitGeneral(IGeneralRO a_obj)
    {
      var node = SelectConfigNode("pmp:config-units");

      SetAttribute(node, "linear", a_obj.UnitsLinear);
      SetAttribute(node, "optfileLinear", a_obj.OptfileUnitsLinear);
      SetAttribute(node, "angular", a_obj.UnitsAngular);
      SetAttribute(node, "optfileAngular", a_obj.OptfileUnitsAngular);

      node = SelectConfigNode("pmp:config-number-formatting");

      SetAttribute(node, "decimalSeparator", a_obj.DecimalSeparator);
      SetAttribute(node, "exponentLetter", a_obj.ExponentLetter);

      node = SelectConfigNode("pmp:config-frame-format");

      SetAttribute(node, "itemSeparator", a_obj.BlockItemSeparator);
      SetAttribute(node, "lineEnd", a_obj.BlockEnd);
      SetAttribute(node, "trimLeadingSpaces", a_obj.TrimLeadingSpaces);

      node = SelectConfigNode("pmp:config-frame-number");

      SetAttribute(node, "output", a_obj.BlockNumberOutput);
      SetAttribute(node, "start", a_obj.BlockNumberMin);
      SetAttribute(node, "end", a_obj.BlockNumberMax);
      SetAttribute(node, "step", a_obj.BlockNumberIncrement);

      node = SelectConfigNode("pmp:config-joinup");

      SetAttribute(node, "enableJoinupMovesBeforeTC", a_obj.JoinUpBeforeToolChange);
      SetAttribute(node, "enableJoinupMovesAfterTC", a_obj.JoinUpAfterToolChange);
      SetAttribute(node, "enableJoinupMovesNoTC", a_obj.JoinUpNoToolChange);

      node = SelectConfigNode("pmp:config-nc-file-extension");

      SetAttribute(node, "value", a_obj.OutputFileExtension);

      node = SelectConfigNode("pmp:config-nc-file-mask");

      // A null or empty name template falls back to "%cldata_%optfile".
      SetAttribute(node, "value", !string.IsNullOrEmpty(a_obj.OutputNameTemplate)
                                                    ? a_obj.OutputNameTemplate
                                                    : "%cldata_%optfile");

      node = SelectConfigNode("pmp:config-feedrates");

      SetAttribute(node, "min", a_obj.FeedrateMin);
      SetAttribute(node, "maxRapid", a_obj.FeedrateMaxRapid);
      SetAttribute(node, "maxCutting", a_obj.FeedrateMaxCutting);
      SetAttribute(node, "maxSpindleSpeed", a_obj.SpindleSpeedMax);
      SetAttribute(node, "maxInverseTime", a_obj.FeedrateMaxInverseTime);
      SetAttribute(node, "useAdvInverseTime", a_obj.FeedrateUseAdvInverseTime);
      SetAttribute(node, "restrictiveCoefficient", a_obj.FeedrateRestrictiveCoeff);

      node = SelectConfigNode("pmp:config-format");

      SetAttribute(node, "time", a_obj.TimeFormat);
      SetAttribute(node, "date", a_obj.DateFormat);
      SetAttribute(node, "duration", a_obj.DurationFormat);
      SetAttribute(node, "textCase", a_obj.TextCase);

      node = SelectConfigNode("pmp:config-comments");

      SetAttribute(node, "enable", a_obj.CommentsEnabled);
      SetAttribute(node, "startToken", a_obj.CommentsStart);
      SetAttribute(node, "endToken", a_obj.CommentsEnd);
      SetAttribute(node, "enableMultiLine", a_obj.CommentsEnableMultiLine);
      SetAttribute(node, "commentsCase", a_obj.CommentsCase);

      node = SelectConfigNode("pmp:config-toolchange");

      SetAttribute(node, "allowRepeatedToolChange", a_obj.AllowRepeatedToolChange);

      node = SelectConfigNode("pmp:config-splitting");
      
      // The (int) cast drops any fraction of the threshold, e.g. 12.7 becomes 12.
      SetAttribute(node, "splitLength", (int)a_obj.SplitCriterionThreshold);
      // Manual is written as None; every other criterion is written unchanged.
      if (a_obj.SplitCriterion == eSplitCriterion.Manual)
      {
        SetAttribute(node, "splitCriterion", eSplitCriterion.None);
      }
      else
      {
        SetAttribute(node, "splitCriterion", a_obj.SplitCriterion);
      }
      SetAttribute(node, "splitMode", a_obj.SplitMode);
      SetAttribute(node, "splitPartPostfix", a_obj.SplitPartPostfix);
      SetAttribute(node, "useSplitPostfixForFirstFile", a_obj.UseSplitPostfixForFirstFile);

      node = SelectConfigNode("pmp:config-performance");

      SetAttribute(node, "xmlAccess", a_obj.AccessToXml);

      // Joins the displayed settings as enum names with commas between them and none at the end,
      // e.g. settings A and B give "A,B"; with none the list attribute is written empty.
      var optfile = (a_obj as domGeneral).Parent;
      string displayedSettings = "";
      foreach (eSettings visibleSetting in optfile.SettingPages.DisplayedSettings)
      {
        if (!string.IsNullOrEmpty(displayedSettings))
          displayedSettings += ",";
        displayedSettings += Enum.GetName(typeof(eSettings), visibleSetting);
      }

      node = SelectConfigNode("pmp:config-displayed-settings");

      SetAttribute(node, "list", displayedSettings);
    }

    /// <summary>
    /// With no tooltips the debug node is left untouched.
    /// </summary>
    public override void VisitDebugTooltipList(IDebugTooltipListRO a_obj)
    {
      if (a_obj.Count == 0)
        return;

      var node = SelectConfigNode("pmp:config-debug");
      // Each item gets a leading comma and TrimStart removes the first one, e.g. items "a" and "b"
      // give ",a,b" and then "a,b"; leading commas of the first item itself are removed too.
      SetAttribute(node, "tooltips", string.Concat(a_obj.Select(o => "," + o)).TrimStart(','));
    }

    public override void VisitMultiaxis(IMultiaxisRO a_obj)
    {
      var node = SelectConfigNode("pmp:config-multiaxis");

      // Any linearisation mode other than None is written as true.
      SetAttribute(node, "linearization", a_obj.Linearisation != eLinearisation.None);
      // Only BeforePure3Axis gives true. BeforeAnyToolpath is also written as false and is
      // reported with a message naming Never as the value used.
      SetAttribute(node, "resetAxesBeforePure3Axis", a_obj.ResetAxes == eResetAxes.BeforePure3Axis);

      if (a_obj.ResetAxes == eResetAxes.BeforeAnyToolpath)
        domOptfileExportWriterList.SendMessage(Notifier, this, Strings.s97202004, new[] { Strings.sResetAxes, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eResetAxes), a_obj.ResetAxes), domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eResetAxes), eResetAxes.Never) });

      SetAttribute(node, "linearizeFirstMove", a_obj.LineariseFirstMove);

      node = SelectConfigNode("pmp:config-multiaxis-feedrate");

      SetAttribute(node, "useConstantSurfaceSpeed", a_obj.UseConstantSurfaceSpeed);

      node = SelectConfigNode("pmp:config-wp-definition");

      SetAttribute(node, "workplaneDefinition", a_obj.WorkplaneDefinition);
      SetAttribute(node, "eulerConvention", a_obj.EulerConvention);
      SetAttribute(node, "angleStyle", a_obj.EulerAngleStyle);
      // Only Original gives true. ToolVectorAndOrientation is written as false and reported with a
      // message naming OriginalZOnly as the value used.
      SetAttribute(node, "approachOriginalWorkplane", a_obj.WorkplaneSource == eWorkplaneSource.Original);
      if (a_obj.WorkplaneSource == eWorkplaneSource.ToolVectorAndOrientation)
        domOptfileExportWriterList.SendMessage(Notifier, this, Strings.s97202004, new[] { Strings.sWorkplaneSource, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eWorkplaneSource), a_obj.WorkplaneSource), domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eWorkplaneSource), eWorkplaneSource.OriginalZOnly) });

      SetAttribute(node, "ignoreShift", a_obj.IgnoreToolpathWorkplaneShift);

      // Tolerance settings go to their own config node after the workplane ones.
      node = SelectConfigNode("pmp:config-multiaxis-tolerance");

      SetAttribute(node, "specificTolerance", a_obj.UseSpecificTolerance);
      SetAttribute(node, "tolerance", a_obj.Tolerance);
    }

    /// <summary>
    /// Plain mapping of retract and reconfigure settings onto one config node, with no conversion.
    /// </summary>
    public override void VisitRetractReconfigure(IRetractReconfigureRO a_obj)
    {
      var node = SelectConfigNode("pmp:config-retract-reconfig");

      SetAttribute(node, "limitMode", a_obj.AngularLimitAction);
      SetAttribute(node, "minMode", a_obj.MinRotation);
      SetAttribute(node, "rotateLimit", a_obj.RotationsLimit);
      SetAttribute(node, "reconfigMode", a_obj.ReconfigureMode);
      SetAttribute(node, "withdrawal", a_obj.WithdrawalDistance);
      SetAttribute(node, "plungeDistPerc", a_obj.PlungeDistance);
      SetAttribute(node, "retractRateMode", a_obj.UseSpecificRetractFeedrate);
      SetAttribute(node, "retractRate", a_obj.RetractFeedrateSpecific);
      SetAttribute(node, "plungeRateMode", a_obj.UseSpecificPlungeFeedrate);
      SetAttribute(node, "plungeRate", a_obj.PlungeFeedrateSpecific);
    }
    
    /// <summary>
    /// Appends the format under the current parent, which is pmp:parameters after
    /// VisitFormatListStart.
    /// </summary>
    public override void VisitFormat(IFormatRO a_format)
    {
      var formatNode = AppendToLastParent("format");

      SetAttribute(formatNode, "name", a_format.Name);
      SetAttribute(formatNode, "outputToTape", a_format.OutputToTape);
      SetAttribute(formatNode, "dependency", a_format.Dependency);
      // Incremental is taken from the first parameter that uses this format; when no parameter
      // uses it the attribute is false.
      domParameterBase firstParameter = m_optFile.Parameters.FindByFormat(a_format as domFormat).FirstOrDefault();
      SetAttribute(formatNode, "incremental", firstParameter != null ? firstParameter.Incremental == eIncrementality.Yes : false);
      SetAttribute(formatNode, "sign", a_format.SignOutput);
      SetAttribute(formatNode, "leadZeros", a_format.LeadingZeros);
      SetAttribute(formatNode, "trailZeros", a_format.TrailingZeros);
      SetAttribute(formatNode, "intZero", a_format.IntegerZero);
      SetAttribute(formatNode, "decZero", a_format.DecimalZero);
      SetAttribute(formatNode, "exponent", a_format.Exponent);
      SetAttribute(formatNode, "widthMode", a_format.WidthMode);
      SetAttribute(formatNode, "textCase", a_format.TextCase);
      SetAttribute(formatNode, "width", a_format.Width);
      SetAttribute(formatNode, "decSep", a_format.DecimalSeparator);

      // Zero strings are written only when set, while decimal places and scale are always written
      // for both metric and imperial.
      if (a_format.Metric.ZeroString != null)
        SetAttribute(formatNode, "mZeroString", a_format.Metric.ZeroString);

      SetAttribute(formatNode, "mDecPlaces", a_format.Metric.DecimalPlaces);
      SetAttribute(formatNode, "mScale", a_format.Metric.ScaleFactor);

      if (a_format.Imperial.ZeroString != null)
        SetAttribute(formatNode, "iZeroString", a_format.Imperial.ZeroString);

      SetAttribute(formatNode, "iDecPlaces", a_format.Imperial.DecimalPlaces);
      SetAttribute(formatNode, "iScale", a_format.Imperial.ScaleFactor);

      SetDescription(formatNode, a_format.Description);

      // Registers the node under the format id, the same id parameter visitors pass to
      // AppendToFormatNode when placing their elements.
      m_formatNodes.Add(a_format.Id, formatNode);
    }
    
    /// <summary>
    /// One pop back up from pmp:parameters.
    /// </summary>
    public override void VisitFormatListEnd(IOptfileElementMapListRO a_list)
    {
      PopParentNode();
    }
    
    /// <summary>
    /// Formats go under the fixed pmp:parameters node.
    /// </summary>
    public override bool VisitFormatListStart(IOptfileElementMapListRO a_list)
    {
      PushLastParentNode(SelectNode("pmp:parameters"));

      return true;
    }

    /// <summary>
    /// Uses XmlElement.SetAttribute directly, bypassing the inherited helpers, so key and value are
    /// written as plain strings.
    /// </summary>
    public override void VisitStringVariable(IStringVariableRO a_string_variable)
    {
      var tokenNode = AppendToLastParent("token");

      tokenNode.SetAttribute("key", a_string_variable.Id);
      tokenNode.SetAttribute("value", a_string_variable.Value);
    }
    
    /// <summary>
    /// Tokens go under the string variables config node, and the End pops once back up from it.
    /// </summary>
    public override bool VisitStringVariableListStart(IStringVariableListRO a_list)
    {
      var tokensNode = SelectNode("pmp:configuration/pmp:config-string-variables");
      PushLastParentNode(tokensNode);
      return true;
    }
    
    public override void VisitStringVariableListEnd(IStringVariableListRO a_list)
    {
      PopParentNode();
    }

    /// <summary>
    /// Fills the info document, not the main one, from the info object and its parent optfile.
    /// </summary>
    public override bool VisitInfoStart(IInfoRO a_info)
    {
      XmlElement root = m_infoDoc.DocumentElement;
      // The version pair written here matches the one stamped into the main header by Write.
      XmlElement node = SelectNode(root, "pmp:version");
      SetAttribute(node, "file", CurrentVersionAsString);
      SetAttribute(node, "post", (a_info as domInfo).Parent.FileCreatorVersion);
      node = SelectNode(root, "pmp:customer", m_infoNsManager);
      SetAttribute(node, "name", a_info.CustomerName);
      node = SelectNode(root, "pmp:controller", m_infoNsManager);
      SetAttribute(node, "manufacturer", a_info.ControllerManufacturer);
      SetAttribute(node, "series", a_info.ControllerSeries);
      node = SelectNode(root, "pmp:machine", m_infoNsManager);
      SetAttribute(node, "manufacturer", a_info.MachineToolManufacturer);
      SetAttribute(node, "model", a_info.MachineToolModel);

      // The created and modified elements are built here, each with a date and an author.
      // Inserting created after machine and then modified after created gives the order machine,
      // created, modified.
      node = m_infoDoc.CreateElement("pmp", "created", root.NamespaceURI);
      var attr = m_infoDoc.CreateAttribute("date");
      attr.Value = domValueConverter.DateTimeToString(a_info.CreatedDate);
      node.SetAttributeNode(attr);
      attr = m_infoDoc.CreateAttribute("author");
      attr.Value = a_info.CreatedBy;
      node.SetAttributeNode(attr);
      root.InsertAfter(node, SelectNode(root, "pmp:machine", m_infoNsManager));

      node = m_infoDoc.CreateElement("pmp", "modified", root.NamespaceURI);
      attr = m_infoDoc.CreateAttribute("date");
      attr.Value = domValueConverter.DateTimeToString(a_info.LastModifiedDate);
      node.SetAttributeNode(attr);
      attr = m_infoDoc.CreateAttribute("author");
      attr.Value = a_info.LastModifiedBy;
      node.SetAttributeNode(attr);
      root.InsertAfter(node, SelectNode(root, "pmp:created", m_infoNsManager));

      // Notes are written last, onto the template's existing notes node.
      node = SelectNode(root, "pmp:notes", m_infoNsManager);
      SetAttribute(node, "special", a_info.SpecialNotes);
      SetAttribute(node, "text", a_info.CommonNotes);

      return true;
    }

    /// <summary>
    /// Writes onto the element that is current on entry, so each caller must push its parameter
    /// element first; prefix, postfix and initialisation context are left out when empty.
    /// </summary>
    public override void VisitParameterBase(domParameterBase a_param)
    {
      var parameterNode = LastParentNode;

      SetAttribute(parameterNode, "id", a_param.Id);
      SetAttributeOptional(parameterNode, "prefix", a_param.Prefix);
      SetAttributeOptional(parameterNode, "postfix", a_param.Postfix);
      SetAttributeOptional(parameterNode, "initialisationContext", a_param.InitialisationContext);

      SetAttribute(parameterNode, "readOnly", a_param.IsReadOnly);
    }
    
    public override void VisitParameterDrillingEnd(IParameterDrillingRO a_param)
    {
      PopParentNode();
    }
    
    /// <summary>
    /// A drilling parameter with no origin and no sign that also equals its factory prototype of
    /// the same id is skipped before anything is appended.
    /// </summary>
    public override bool VisitParameterDrillingStart(IParameterDrillingRO a_param)
    {
      //discard user editable drilling parameters if they are not differ from from default ones
      if (a_param.Origin == eOrigin.Unavailable && a_param.Sign == eSignFactor.Unavailable && domFactory<domParameterFactory>.Instance.Prototypes[((IParameterRO)a_param).Id].Equals(a_param as domParameterBase))
        return false;

      // Placed under its format's element rather than the current parent; pushing it makes
      // VisitParameterBase and the attributes below land on it.
      var parameterNode = AppendToFormatNode(((IParameterRO)a_param).Format.Id, "drill-param");
      PushLastParentNode(parameterNode);

      //base part of the object
      VisitParameterBase(a_param as domParameterBase);

      // Origin and sign are written only when available, and the sign becomes a negative flag that
      // is true only for Negative.
      if (a_param.Origin != eOrigin.Unavailable)
        SetAttribute(LastParentNode, "origin", a_param.Origin);

      if (a_param.Sign != eSignFactor.Unavailable)
        SetAttribute(LastParentNode, "negative", a_param.Sign == eSignFactor.Negative);

      return true;
    }

    /// <summary>
    /// One pop back up from the axis parameter element.
    /// </summary>
    public override void VisitParameterAxisEnd(IParameterAxisRO a_param)
    {
      PopParentNode();
    }

    /// <summary>
    /// Rotary axes close the same way as other axes, with one pop.
    /// </summary>
    public override void VisitParameterRotaryAxisEnd(IParameterRotaryAxisRO a_param)
    {
      VisitParameterAxisEnd(a_param);
    }
    
    public override void VisitParameterGenericEnd(IParameterGenericRO a_param)
    {
      PopParentNode();
    }

    /// <summary>
    /// A drilling parameter is skipped when both origin and sign are unavailable. Any other
    /// parameter is skipped when it equals its factory prototype, except SP, which is written even
    /// then. Kept parameters become group or param elements under their format's element.
    /// </summary>
    public override bool VisitParameterGenericStart(IParameterGenericRO a_param)
    {
      XmlElement parameterNode = null;
      if (((IParameterRO)a_param).Type == eParameterType.Drilling)
      {
        var drill = a_param as domParameterDrilling;

        //discard drilling parameters with no origin and sign
        if (drill.Origin == eOrigin.Unavailable && drill.Sign == eSignFactor.Unavailable)
          return false;
      }
      else
      {
        //skip default no command parameters
        if (domFactory<domParameterFactory>.Instance.Prototypes[((IParameterRO)a_param).Id].Equals(a_param as domParameterBase) && ((IParameterRO)a_param).Id != "SP")
          return false;
      }

      //common part
      parameterNode = AppendToFormatNode(((IParameterRO)a_param).Format.Id, (((IParameterRO)a_param).ParameterValue.IsGroup) ? "group" : "param");
      // Pushed so that VisitParameterBase and the value visitors write onto this element;
      // VisitParameterGenericEnd pops once.
      PushLastParentNode(parameterNode);

      //base part of the object
      VisitParameterBase(a_param as domParameterBase);
            
      return true;
    }
    
    /// <summary>
    /// Adds one group-value per state under the current group element. The state whose id equals
    /// the owner's initial value is marked init="true", and the owner's initialisation settings go
    /// onto the group element; e.g. with states ON and OFF and initial value OFF, only OFF is
    /// marked.
    /// </summary>
    public override void VisitGroupState(IGroupStateRO a_state)
    {
      // The state's parent's parent is the owner that holds the initial value and the
      // initialisation settings.
      var owner = (a_state as domGroupState).Parent.Parent;

      var stat = AppendToLastParent("group-value");

      SetAttribute(stat, "state", a_state.Id);
      SetAttributeOptional(stat, "value", a_state.Value);

      if (a_state.Id == (string)owner.InitialValue)
      {
        SetAttribute(stat, "init", "true");
        // Outputted is the inverse of FirstOutput, as in VisitParameterValueBase.
        SetAttribute(LastParentNode, "outputted", !owner.FirstOutput);
        SetAttribute(LastParentNode, "initType", owner.InitialisationType);
        SetAttribute(LastParentNode, "initOrder", owner.InitialisationOrder);
        SetAttributeOptional(LastParentNode, "initNotes", owner.InitialisationNotes);
      }
    }

    /// <summary>
    /// Protected states are written exactly like ordinary ones.
    /// </summary>
    public override void VisitGroupStateProtected(IGroupStateRO a_state)
    {
      VisitGroupState(a_state as domGroupState);
    }
    
    /// <summary>
    /// No container is pushed, since each parameter is placed under its own format's element.
    /// </summary>
    public override bool VisitParameterListStart(IParameterListRO a_list)
    {
      return true;
    }
    
    /// <summary>
    /// One pop back up from the user-param or user-group element.
    /// </summary>
    public override void VisitParameterUserEnd(IParameterUserRO a_param)
    {
      PopParentNode();
    }

    /// <summary>
    /// User parameters are never skipped; each one is placed under its format's element.
    /// </summary>
    public override bool VisitParameterUserStart(IParameterUserRO a_param)
    {
      // Group-valued parameters become user-group, all others user-param.
      var paramNode = AppendToFormatNode(((IParameterRO)a_param).Format.Id, (((IParameterRO)a_param).ValueType != eValueType.Group) ? "user-param" : "user-group");

      SetAttribute(paramNode, "name", ((IParameterRO)a_param).Name);
      SetAttribute(paramNode, "type", ((IParameterRO)a_param).ValueType);
      // Units are written only for Real values.
      if (((IParameterRO)a_param).ValueType == eValueType.Real)
        SetAttribute(paramNode, "units", ((IParameterRO)a_param).Units);

      SetDescription(paramNode, ((IParameterRO)a_param).Description);
      
      // Pushed after its own attributes are set, so VisitParameterBase adds the shared ones to the
      // same element.
      PushLastParentNode(paramNode);
      
      //base part of the object
      VisitParameterBase(a_param as domParameterBase);
      
      return true;
    }
    
    /// <summary>
    /// Adds initialisation attributes to the current parent, the parameter element. With
    /// InitialisationType None nothing is written; otherwise outputted is the inverse of
    /// FirstOutput, e.g. FirstOutput true gives outputted false.
    /// </summary>
    public void VisitParameterValueBase(domParameterValueBase a_value)
    {
      if (a_value.InitialisationType != eInitialisationType.None)
      {
        var valueNode = LastParentNode;
        SetAttribute(valueNode, "outputted", !a_value.FirstOutput);
        SetAttribute(valueNode, "initType", a_value.InitialisationType);
        SetAttribute(valueNode, "initValue", a_value.InitialValue);
        SetAttribute(valueNode, "initOrder", a_value.InitialisationOrder);
        SetAttributeOptional(valueNode, "initNotes", a_value.InitialisationNotes);
      }
    }
    
    /// <summary>
    /// Every value kind below writes the same initialisation attributes through
    /// VisitParameterValueBase.
    /// </summary>
    public override void VisitParameterValueDuration(IParameterValueRO a_value)
    {
      VisitParameterValueBase(a_value as domParameterValueBase);
    }
    
    /// <summary>
    /// Group values write nothing of their own; their states are written by VisitGroupState.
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
    
    /// <summary>
    /// Sets the protected flag and the password on the fixed header protection node.
    /// </summary>
    public override void VisitProtection(IProtectionRO a_protection)
    {
      XmlElement node = SelectNode("pmp:header/pmp:protection");

      SetAttribute(node, "protected", a_protection.Protected);
      SetAttribute(node, "password", a_protection.Password);
    }

    public override bool VisitRevisionListStart(IOptfileElementArrayListRO a_list)
    {
      return true;
    }
    
    /// <summary>
    /// Appends one revision element to the info document's revisions node, with date and author as
    /// attributes and the notes as content.
    /// </summary>
    public override void VisitRevision(IRevisionRO a_revision)
    {
      XmlElement revisions = SelectNode(m_infoDoc.DocumentElement, "pmp:revisions", m_infoNsManager);

      XmlElement node = CreateNode(m_infoDoc, "revision");

      SetAttribute(node, "date", domValueConverter.DateTimeToString(a_revision.Date));
      SetAttribute(node, "author", a_revision.Author);

      // The notes are escaped before going into CDATA, so the escaped form is stored literally,
      // e.g. "a<b" is stored as "a&lt;b".
      node.AppendChild(m_infoDoc.CreateCDataSection(SecurityElement.Escape(a_revision.Notes)));
      
      revisions.AppendChild(node);
    }

    /// <summary>
    /// Fills the template's single script node in place; the text is set directly on the node's
    /// first child, so the template must give that node a child.
    /// </summary>
    public override bool VisitScriptStart(IScriptRO a_script)
    {
      var scriptNode = SelectNode("pmp:script");

      SetAttribute(scriptNode, "language", a_script.Language.ToString());
      SetAttributeOptional(scriptNode, "beforePostprocessing", a_script.OnBeforePostprocessing);
      SetAttributeOptional(scriptNode, "afterPostprocessing", a_script.OnAfterPostprocessing);

      scriptNode.FirstChild.Value = a_script.Text;
      return false;
    }

    /// <summary>
    /// One pop back up from pmp:structures.
    /// </summary>
    public override void VisitStructureListEnd(IOptfileElementMapListRO a_list)
    {
      PopParentNode();
    }

    /// <summary>
    /// Structures go under the fixed pmp:structures node.
    /// </summary>
    public override bool VisitStructureListStart(IOptfileElementMapListRO a_list)
    {
      PushLastParentNode(SelectNode("pmp:structures"));

      return true;
    }

    /// <summary>
    /// Three pops climb three XML levels from whatever node is current, so the levels pushed inside
    /// a structure must add up to exactly three.
    /// </summary>
    public override void VisitStructureEnd(IStructureRO a_struct)
    {
      PopParentNode();
      PopParentNode();
      PopParentNode();
    }

    /// <summary>
    /// Appends the structure with id, name and description under the current parent.
    /// </summary>
    public override bool VisitStructureStart(IStructureRO a_struct)
    {
      var structNode = AppendToLastParent("structure");

      SetAttribute(structNode, "id", a_struct.Id);
      SetAttribute(structNode, "name", a_struct.Name);

      SetDescription(structNode, a_struct.Description);

      //node <defintion> is always needed
      var definition = structNode.AppendChild(CreateNode("definition"));

      // An empty structure returns false before any push, leaving its empty definition in place.
      if (a_struct.Items.Count == 0)
        return false;

      // The definition becomes current so the structure's items are written inside it.
      PushLastParentNode(definition);

      return true;
    }

    /// <summary>
    /// Texts go under the fixed pmp:texts node.
    /// </summary>
    public override bool VisitTextListStart(IOptfileElementMapListRO a_textList)
    {
      PushLastParentNode(SelectNode("pmp:texts"));

      return true;
    }

    public override bool VisitTextStart(ITextRO a_text)
    {
      var textNode = AppendToLastParent("text");

      SetAttribute(textNode, "id", a_text.Id);
      SetAttribute(textNode, "name", a_text.Name);

      // The text body goes to the composer keyed by name, and the XML keeps only id and name.
      m_composer.SetText(a_text.Name, a_text.Text);

      return false;
    }

    /// <summary>
    /// One pop back up from pmp:tables.
    /// </summary>
    public override void VisitTableListEnd(IOptfileElementMapListRO a_tableList)
    {
      PopParentNode();
    }

    /// <summary>
    /// Tables go under the fixed pmp:tables node.
    /// </summary>
    public override bool VisitTableListStart(IOptfileElementMapListRO a_tableList)
    {
      PushLastParentNode(SelectNode("pmp:tables"));

      return true;
    }

    public override void VisitTableEnd(ITableRO a_table)
    {
      PopParentNode();
    }

    /// <summary>
    /// Appends the table with its layout attributes and makes it current for its column list;
    /// VisitTableEnd pops once.
    /// </summary>
    public override bool VisitTableStart(ITableRO a_table)
    {
      var tableNode = AppendToLastParent("table");

      SetAttribute(tableNode, "id", a_table.Id);
      SetAttribute(tableNode, "name", a_table.Name);
      SetAttribute(tableNode, "type", a_table.Type);
      SetAttribute(tableNode, "viewAsComment", a_table.ViewAsComment);
      SetAttribute(tableNode, "outputHeading", a_table.OutputHeading);
      SetAttribute(tableNode, "heading", a_table.Heading);
      SetAttribute(tableNode, "totalString", a_table.TotalString);
      SetAttribute(tableNode, "commentStart", a_table.CommentStart);
      SetAttribute(tableNode, "commentEnd", a_table.CommentEnd);
      SetAttribute(tableNode, "horizontalSeparator", a_table.HorizontalSeparator);
      SetAttribute(tableNode, "verticalSeparator", a_table.VerticalSeparator);
      // configReference is written only when a configuration is linked, as that reference's id.
      if (a_table.ConfigurationReference != null)
        SetAttribute(tableNode, "configReference", a_table.ConfigurationReference.Id);

      SetDescription(tableNode, a_table.Description);

      PushLastParentNode(tableNode);

      return true;
    }

    /// <summary>
    /// Wraps the following block items in a block-item-list element and makes it current.
    /// </summary>
    public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_list)
    {
      PushLastParentNode(AppendToLastParent("block-item-list"));
      return true;
    }

    /// <summary>
    /// Wraps the table's columns in a column-list element and makes it current; VisitColumnListEnd
    /// pops once.
    /// </summary>
    public override bool VisitColumnListStart(IOptfileElementArrayListRO a_list)
    {
      PushLastParentNode(AppendToLastParent("column-list"));
      return true;
    }

    public override void VisitColumnListEnd(IOptfileElementArrayListRO a_list)
    {
      PopParentNode();
    }
    
    /// <summary>
    /// The column becomes current so its value holders append item-value children inside it;
    /// VisitColumnEnd pops once.
    /// </summary>
    public override bool VisitColumnStart(IColumnRO a_item)
    {
      var column = AppendToLastParent("column");

      SetAttribute(column, "name", a_item.Name);
      SetAttribute(column, "caption", a_item.Caption);
      SetAttributeOptional(column, "prefix", a_item.Prefix);
      SetAttributeOptional(column, "postfix", a_item.Postfix);
      SetAttribute(column, "outputTotal", a_item.OutputTotal);
      SetAttribute(column, "alignment", a_item.Alignment);

      PushLastParentNode(column);

      return true;
    }

    /// <summary>
    /// All three column value holder kinds share the item-value output of
    /// VisitParameterValueHolderBase.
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
      return true;
    }

    /// <summary>
    /// Each substitution maps the item id to origin and its value to replacement.
    /// </summary>
    public override void VisitCharacterSubstitution(ICharacterSubstitutionRO a_item)
    {
      var entry = AppendToLastParent("substitution-entry");

      SetAttribute(entry, "origin", a_item.Id);
      SetAttribute(entry, "replacement", a_item.Value);
    }

    /// <summary>
    /// The remove flag goes on the substitution table node, which then becomes current so entries
    /// are appended inside it.
    /// </summary>
    public override bool VisitCharacterSubstitutionListStart(ICharacterSubstitutionListRO a_list)
    {
      var entries = SelectConfigNode("pmp:config-substitution-table");

      SetAttribute(entries, "removeInternationalCharacters", a_list.RemoveInternationalCharacters);

      PushLastParentNode(entries);

      return true;
    }

    public override void VisitCharacterSubstitutionListEnd(ICharacterSubstitutionListRO a_list)
    {
      PopParentNode();
    }

    /// <summary>
    /// An empty list returns false without pushing, so the events config node is left untouched.
    /// </summary>
    public override bool VisitRunTimeEventListStart(IOptfileElementMapListRO a_list)
    {
      if (a_list.Count == 0)
        return false;

      var events = SelectConfigNode("pmp:config-pp-events");

      PushLastParentNode(events);

      return true;
    }

    public override void VisitRunTimeEventListEnd(IOptfileElementMapListRO a_list)
    {
      PopParentNode();
    }

    /// <summary>
    /// Appends one pp-event per run-time event under the events config node.
    /// </summary>
    public override void VisitRunTimeEvent(IRunTimeEventRO a_item)
    {
      var runTimeEvent = AppendToLastParent("pp-event");

      SetAttribute(runTimeEvent, "id", a_item.Id);
      // Message is written as enum value 1, and every other value is written as it is.
      SetAttribute(runTimeEvent, "value", (eRuntimeEventValue)(a_item.Value == eRuntimeEventValue.Message ? 1 : (int)a_item.Value));
    }

    public override bool VisitBlockListStart(IOptfileElementArrayListRO a_list)
    {
      return true;
    }

    /// <summary>
    /// Disabled is written only when true and blockType only when not Standard; the block becomes
    /// current for its items and VisitBlockEnd pops once.
    /// </summary>
    public override bool VisitBlockStart(IBlockRO a_list)
    {
      var block = AppendToLastParent("block");

      if (a_list.Disabled)
        SetAttribute(block, "disabled", "true");

      if (a_list.BlockType != eBlockType.Standard)
        SetAttribute(block, "blockType", a_list.BlockType.ToString());

      PushLastParentNode(block);
      return true;
    }

    public override void VisitBlockEnd(IBlockRO a_list)
    {
      PopParentNode();
    }

    /// <summary>
    /// A nested command is written as a reference by its id plus its advanced mode, with disabled
    /// added only when true.
    /// </summary>
    public override void VisitBlockNestedCommand(IBlockNestedCommandRO a_item)
    {
      var block = AppendToLastParent("block-cmd");

      if (a_item.Disabled)
        SetAttribute(block, "disabled", "true");

      SetAttribute(block, "id", a_item.Reference.Id);
      SetAttribute(block, "advanced", a_item.AdvancedMode);
    }
    
    /// <summary>
    /// A nested text is written as a reference by its id, with disabled added only when true.
    /// </summary>
    public override void VisitBlockNestedText(IBlockNestedTextRO a_item)
    {
      var block = AppendToLastParent("block-nested-text");

      if (a_item.Disabled)
        SetAttribute(block, "disabled", "true");

      SetAttribute(block, "id", a_item.Reference.Id);
    }

    public override void VisitBlockItemParameterEnd(IBlockItemParameterRO a_item)
    {
      PopParentNode();
    }
    
    /// <summary>
    /// Only values that differ from their defaults are written: AsInFormat, Ignore, Machine, Inline
    /// and AsInParameter are all left out.
    /// </summary>
    public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
    {
      var block = AppendToLastParent("cmd-item-param");

      SetAttribute(block, "id", a_item.Reference.Id);
      if (a_item.OutputToTape != eOutputToTape.AsInFormat)
        SetAttribute(block, "outputToTape", a_item.OutputToTape);
      if (a_item.Dependency != eDependency.AsInFormat)
        SetAttribute(block, "dependency", a_item.Dependency);
      if (a_item.OutputNext != eOutputNext.Ignore)
        SetAttribute(block, "outputNext", a_item.OutputNext);
      // Program is written as Program. Any value other than Program or Machine is written as
      // Machine and reported with a message naming the value, Active, the item's 2D position and
      // the id of the owner of its top parent list.
      if (a_item.CoordinateSystem != eCoordinateSystem.Machine)
      {
        SetAttribute(block, "coordinateSystem", a_item.CoordinateSystem == eCoordinateSystem.Program ? a_item.CoordinateSystem : eCoordinateSystem.Machine);
        if (a_item.CoordinateSystem != eCoordinateSystem.Program && a_item.CoordinateSystem != eCoordinateSystem.Machine)
        {
          domOptfileExportWriterList.SendMessage(Notifier, this, Strings.s97202001,
                      new[]
                      {
                        domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof (eCoordinateSystem), a_item.CoordinateSystem),
                        domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof (eCoordinateSystem), eCoordinateSystem.Active),
                        (a_item as domBlockItemParameter).Position2D,
                        (((domBlockItemParameter)a_item).TopParentList.Parent as IIdentified).Id
                      });
        }
      }
      // Position type and value are written together, and only for positions other than Inline.
      if (a_item.PositionType != eBlockItemPosition.Inline)
      {
        SetAttribute(block, "posType", a_item.PositionType);
        SetAttribute(block, "posValue", a_item.PositionValue);
      }
      // Incremental is written only for Real references and only when it differs from
      // AsInParameter.
      if (a_item.Reference.ValueType == eValueType.Real && a_item.Incremental != eIncrementality.AsInParameter)
        SetAttribute(block, "incremental", a_item.Incremental);
      // Null skips prefix or postfix, but an empty string is still written, unlike
      // SetAttributeOptional.
      if (a_item.Prefix != null)
        SetAttribute(block, "prefix", a_item.Prefix);
      if (a_item.Postfix != null)
        SetAttribute(block, "postfix", a_item.Postfix);

      PushLastParentNode(block);
      return true;
    }

    /// <summary>
    /// Always reports the Command context.
    /// </summary>
    public eContext Context
    {
      get { return eContext.Command; }
    }
    
    /// <summary>
    /// Appends an item-value with the holder type and its value as a string. For Parameter holders
    /// the value is the referenced parameter's id rather than its ToString text.
    /// </summary>
    public void VisitParameterValueHolderBase(IParameterValueHolderRO a_holder)
    {
      var block = AppendToLastParent("item-value");

      SetAttribute(block, "type", a_holder.Type);

      string value = a_holder.Value.ToString();

      if (a_holder.Type == eParameterValueHolderType.Parameter)
        value = (a_holder.Value as domParameterBase).Id;

      SetAttribute(block, "value", value);
    }

    public override void VisitParameterValueHolderExplicit(IParameterValueHolderRO a_holder)
    {
      var block = AppendToLastParent("item-value");
      SetAttribute(block, "type", a_holder.Type);

      // The value is converted by the referenced parameter's value type: Real and Duration to
      // double with invariant culture, Integer to int, Date and Time to DateTime; any other type
      // is written unchanged. Convert.ToInt32 rounds a double half to even, e.g. 2.5 becomes 2.
      var valueType = (a_holder.Parent as domBlockItemParameter).Reference.ValueType;

      //Not so good and primitive stuff
      if (valueType == eValueType.Real || valueType == eValueType.Duration)
        SetAttribute(block, "value", Convert.ToDouble(a_holder.Value, CultureInfo.InvariantCulture));
      else if (valueType == eValueType.Integer)
        SetAttribute(block, "value", Convert.ToInt32(a_holder.Value, CultureInfo.InvariantCulture));
      else if (valueType == eValueType.Date || valueType == eValueType.Time)
        SetAttribute(block, "value", Convert.ToDateTime(a_holder.Value));
      else
        SetAttribute(block, "value", a_holder.Value);
    }

    /// <summary>
    /// Expression, function and parameter holders all share VisitParameterValueHolderBase.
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

    /// <summary>
    /// Inside a block the structure is written as a reference by id. Anywhere else a message is
    /// sent and its items are written in place under the current parent.
    /// </summary>
    public override void VisitBlockItemStructure(IBlockItemStructureRO a_item)
    {
      if (a_item.Parent is domBlock)
      {
        var structItem = AppendToLastParent("cmd-item-struct");
        SetAttribute(structItem, "id", a_item.Reference.Id);
      }
      else
      {
        domOptfileExportWriterList.SendMessage(Notifier, this, Strings.s97202003, new string[0]);
        UnstructureBlockItem(a_item); // Unstructure this non-block structure immediately
      }
    }

    /// <summary>
    /// Visits each item of the referenced structure with this writer, so the items are appended
    /// under the current parent as if they were direct items.
    /// </summary>
    private void UnstructureBlockItem(IBlockItemStructureRO a_item)
    {
      foreach (IBlockItem item in a_item.Reference.Items)
      {
        item.Accept(this);
      }
    }
    
    /// <summary>
    /// Writes a table reference with its output mode; outputBlockNumber comes from the optfile's
    /// general settings, not from the item.
    /// </summary>
    public override void VisitBlockTable(IBlockTableRO a_item)
    {
      var block = AppendToLastParent("block-table");

      if (a_item.Disabled)
        SetAttribute(block, "disabled", "true");
      SetAttribute(block, "id", a_item.Reference.Id);
      SetAttribute(block, "tableItemType", a_item.TableOutputMode);
      SetAttribute(block, "outputBlockNumber", m_optFile.General.BlockNumberOutputForTables);
    }
    
    /// <summary>
    /// One pop back up from the cmd-item-text element.
    /// </summary>
    public override void VisitBlockItemTextEnd(IBlockItemTextRO a_item)
    {
      PopParentNode();
    }

    /// <summary>
    /// Unlike parameter items, dependency and outputToTape are always written here; position
    /// attributes still appear only for non-Inline positions.
    /// </summary>
    public override bool VisitBlockItemTextStart(IBlockItemTextRO a_item)
    {
      var text = AppendToLastParent("cmd-item-text");

      SetAttribute(text, "text", a_item.Text);
      SetAttribute(text, "dependency", a_item.Dependency);
      SetAttribute(text, "outputToTape", a_item.OutputToTape);
      if (a_item.PositionType != eBlockItemPosition.Inline)
      {
        SetAttribute(text, "posType", a_item.PositionType);
        SetAttribute(text, "posValue", a_item.PositionValue);
      }

      PushLastParentNode(text);
      return true;
    }

    /// <summary>
    /// Each link is written with its id and positive flag under the current item-links element.
    /// </summary>
    public override void VisitLink(ILinkRO a_link)
    {
      var link = AppendToLastParent("item-link");

      SetAttribute(link, "id", a_link.Id);
      SetAttribute(link, "positive", a_link.Positive);
    }
    
    public override void VisitLinkListEnd(IOptfileElementMapListRO a_links)
    {
      PopParentNode();
    }
    
    /// <summary>
    /// An empty list returns false without appending, so no empty item-links element appears.
    /// </summary>
    public override bool VisitLinkListStart(IOptfileElementMapListRO a_links)
    {
      if (a_links.Count == 0)
        return false;

      var links = AppendToLastParent("item-links");

      PushLastParentNode(links);

      return true;
    }

    /// <summary>
    /// Comment start and end markers are written as bare elements with no attributes.
    /// </summary>
    public override void VisitBlockItemCommentStart(IBlockItemCommentStartRO a_comment)
    {
      var comment = AppendToLastParent("cmd-item-comment-start");
    }
    
    public override void VisitBlockItemCommentEnd(IBlockItemCommentEndRO a_comment)
    {
      var comment = AppendToLastParent("cmd-item-comment-end");
    }
    
    /// <summary>
    /// If and else-if markers carry their expression; else and end-if markers are bare elements.
    /// </summary>
    public override void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
    {
      var item = AppendToLastParent("block-condition-marker-if");
      SetAttribute(item, "expression", a_item.Expression);
    }

    public override void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
    {
      var item = AppendToLastParent("block-condition-marker-else-if");
      SetAttribute(item, "expression", a_item.Expression);
    }

    public override void VisitBlockConditionMarkerElse(IBlockConditionMarkerElseRO a_item)
    {
      var item = AppendToLastParent("block-condition-marker-else");
    }

    public override void VisitBlockConditionMarkerEndIf(IBlockConditionMarkerEndIfRO a_item)
    {
      var item = AppendToLastParent("block-condition-marker-end-if");
    }

    /// <summary>
    /// When the current parent's last child is a pmp:block the description goes onto that block.
    /// Otherwise a disabled placeholder block holding a cmd-item-param with id "N" carries it; the
    /// push and pop around it leave the current parent as it was.
    /// </summary>
    public override void VisitBlockDescription(IBlockDescriptionRO a_item)
    {
      if (LastParentNode.LastChild != null && LastParentNode.LastChild.Name == "pmp:block") // In case of description after block
      {
        SetDescription(LastParentNode.LastChild as XmlElement, a_item.HtmlText);
      }
      else // In the beginning
      {
        var block = AppendToLastParent("block");
        SetAttribute(block, "disabled", "true");

        SetDescription(block, a_item.HtmlText);
        PushLastParentNode(block);

        block = AppendToLastParent("cmd-item-param");

        SetAttribute(block, "id", "N");
        PopParentNode();
      }
    }
    
    /// <summary>
    /// Null or empty values add no attribute, so optional settings stay out of the output; it is
    /// virtual, so derived writers can change this rule.
    /// </summary>
    protected virtual void SetAttributeOptional(XmlElement a_node, string a_name, string a_value)
    {
      if (!string.IsNullOrEmpty(a_value))
        a_node.SetAttribute(a_name, a_value);
    }
  }
}
