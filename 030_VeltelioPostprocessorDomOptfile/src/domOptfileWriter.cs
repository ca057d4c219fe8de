/*
 * Serializes an option-file object model into a data XML document and a separate info XML
 * document, each started from an embedded empty template, and passes both, plus texts, help
 * content, translations and kinematics data, to a composer. Write loads the templates, then calls
 * Accept so the model drives the Visit callbacks. A Start callback adds or selects an element and
 * usually makes it the current parent, and the matching End callback climbs back through the XML
 * parent chain. Formats are remembered by id so parameters can be appended beneath them. Satellite
 * option files are then written by fresh writer instances with satellite composers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Xml;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile.Properties;

namespace Veltelio.Postprocessor.Dom.Optfile
{

  /// <summary>
  /// Overrides the visitor callbacks. The current-parent field is the only cursor, so every push
  /// made in a Start callback must be undone by the same number of pops in the matching End
  /// callback.
  /// </summary>
  public class domOptfileWriter : domOptfileVisitor, IOptfileWriter
  {
    #region Private classes

    /// <summary>
    /// Composer that discards everything it is given. It is the default value of m_composer and is
    /// used by Write(domOptfile), so a document can be built without producing any package.
    /// </summary>
    private class domOptfileDataComposerNull : IOptfileDataComposer
    {
      #region IOptfileDataComposer Members

      public void SetInfo(XmlDocument a_value)
      {
      }

      public void SetData(XmlDocument a_value)
      {
      }

      public void SetText(string a_sId, string a_value)
      {
      }

      public void SetHelpDocument(string a_sName, string a_value)
      {
      }

      public void SetHelpImage(string a_sName, System.Drawing.Image a_value)
      {
      }

      public IOptfileDataComposer GetSatelliteComposer(string a_sName)
      {
        // Returns another discarding composer, so satellite writing in VisitOptfileEnd also
        // produces no output and still has a composer to call.
        return new domOptfileDataComposerNull();
      }

      public void Save(string a_sFile)
      {
      }

      #endregion

      #region IKinematicsDataComposer Members

      public void SetMtd(XmlDocument a_value)
      {
      }

      public void SetDmt(string a_sId, Stream a_value)
      {
      }

      #endregion

      public virtual void SetTranslation(string translation_name, string translation_data)
      {
      }

      #region IDisposable Members

      public void Dispose()
      {
      }

      #endregion
    }

    #endregion

    #region Non-public members

    /// <summary>
    /// Data document being built. Each Write replaces it, so after Write(domOptfile) returns it
    /// holds the result of the latest call.
    /// </summary>
    protected XmlDocument m_document = null;
    /// <summary>
    /// Maps the pmp prefix to the document namespace for every XPath lookup in the data document.
    /// </summary>
    protected XmlNamespaceManager m_namespaceManager = null;
    /// <summary>
    /// Info document holding customer, controller, machine, notes and revision data. VisitInfoStart
    /// and VisitRevision fill it, and Write passes it to the composer through SetInfo.
    /// </summary>
    protected XmlDocument m_infoDoc = null;
    protected XmlNamespaceManager m_infoNsManager = null;
    /// <summary>
    /// Configuration element of the data document. SelectConfigNode searches relative to it, so the
    /// fixed settings are found under it.
    /// </summary>
    protected XmlElement m_nodeConfig = null;
    /// <summary>
    /// Format element per format id, filled by VisitFormat with Dictionary.Add. Parameter callbacks
    /// look their format up here, so formats must be visited before parameters. An unknown id
    /// throws KeyNotFoundException.
    /// </summary>
    protected Dictionary<string, XmlElement> m_formatNodes = new Dictionary<string, XmlElement>();
    /// <summary>
    /// Current insertion point. It is not a stack: a push just replaces it, and a pop moves to the
    /// XML parent of the current element. Pushes and pops must therefore mirror the element
    /// nesting.
    /// </summary>
    protected XmlElement m_lastParentNode = null;
    /// <summary>
    /// Starts as the discarding composer, so composer calls have a target even before Write assigns
    /// one.
    /// </summary>
    protected IOptfileDataComposer m_composer = new domOptfileDataComposerNull();

    protected XmlElement LastParentNode
    {
      get
      {
        return m_lastParentNode;
      }
    }

    /// <summary>
    /// Creates a namespaced element and appends it under the current parent without making it
    /// current. Callers push it themselves when children follow. If no parent is set, the append
    /// throws NullReferenceException.
    /// </summary>
    protected XmlElement AppendToLastParent(string a_name)
    {
      XmlElement resultNode = CreateNode(a_name);
      LastParentNode.AppendChild(resultNode);
      return resultNode;
    }

    /// <summary>
    /// Appends under the element registered for the given format id instead of under the current
    /// parent, so a parameter lands in its format no matter where the visitor is.
    /// </summary>
    protected XmlElement AppendToFormatNode(string a_format, string a_name)
    {
      XmlElement resultNode = CreateNode(a_name);
      m_formatNodes[a_format].AppendChild(resultNode);
      return resultNode;
    }

    /// <summary>
    /// Returns null both when nothing matches and when the match is not an element, such as an
    /// attribute or a text node.
    /// </summary>
    protected XmlElement SelectNode(XmlNode a_node, string a_xpath)
    {
      return a_node.SelectSingleNode(a_xpath, m_namespaceManager) as XmlElement;
    }

    /// <summary>
    /// Takes an explicit namespace manager, which the info document lookups need.
    /// </summary>
    protected XmlElement SelectNode(XmlNode a_node, string a_xpath, XmlNamespaceManager a_nsManager)
    {
      return a_node.SelectSingleNode(a_xpath, a_nsManager) as XmlElement;
    }


    protected XmlElement SelectConfigNode(string a_xpath)
    {
      return SelectNode(m_nodeConfig, a_xpath);
    }



    /// <summary>
    /// Paths are relative to the data document root: for example, "pmp:header/pmp:version" finds
    /// the version element under the header.
    /// </summary>
    protected XmlElement SelectNode(string a_xpath)
    {
      return SelectNode(m_document.DocumentElement, a_xpath);
    }

    /// <summary>
    /// A node that is not an XmlElement, or a null from a failed lookup, sets the current parent to
    /// null, and the next append then throws.
    /// </summary>
    protected void PushLastParentNode(XmlNode a_node)
    {
      m_lastParentNode = a_node as XmlElement;
    }

    #endregion

    #region Public members

    /// <summary>
    /// Build number written to the header. CurrentVersionAsString spreads its digits into a dotted
    /// version.
    /// </summary>
    public const int CurrentVersion = 3186;

    public INotifier Notifier { get; set; }

    public string StringVersion
    {
      get
      {
        return "v2014 R2";
      }
    }

    public static string CurrentVersionAsString
    {
      get
      {
        string verString = CurrentVersion.ToString();
        return String.Format("{0}.{1}.{2}.{3}", verString[0], verString[1], verString[2], verString[3]);
      }
    }

    public string OptfileId
    {
      get
      {
        return "Option file";
      }
    }

    /// <summary>
    /// Builds both documents from scratch and lets the model visit this writer. The composer is
    /// assigned first because callbacks such as VisitTextStart and VisitOptfileEnd already send
    /// content to it during the traversal.
    /// </summary>
    public void Write(domOptfile a_optFile, string a_fileName, IOptfileDataComposer a_composer)
    {
      m_composer = a_composer;

      //info
      m_infoDoc = new XmlDocument();
      // The templates must already contain every element that later callbacks select: a missing
      // element makes the lookup return null, and the write that follows then throws.
      m_infoDoc.LoadXml(Properties.Resources.EmptyInfoXml);
      m_infoNsManager = new XmlNamespaceManager(m_infoDoc.NameTable);
      // The prefix must match the one used in the XPath strings. Both documents use the same
      // namespace URI.
      m_infoNsManager.AddNamespace("pmp", "urn:dorvitro");

      //data
      m_document = new XmlDocument();
      m_document.LoadXml(Properties.Resources.EmptyOptfileXml);
      m_namespaceManager = new XmlNamespaceManager(m_document.NameTable);
      m_namespaceManager.AddNamespace("pmp", "urn:dorvitro");

      // Looked up once, so each config lookup searches only the configuration subtree.
      m_nodeConfig = SelectNode("pmp:configuration");
      XmlElement nodeVersion = SelectNode("pmp:header/pmp:version");
      // The header records both this writer's version and the version of the program that created
      // the option file.
      SetAttribute(nodeVersion, "value", CurrentVersionAsString);
      SetAttribute(nodeVersion, "pmpost", a_optFile.FileCreatorVersion);
      // The cast selects the IOptfileVisitor overload of Accept. From here the model calls back
      // the Visit methods below.
      a_optFile.Accept((IOptfileVisitor)this);

      // Called after the traversal, so the composer receives the finished documents.
      m_composer.SetData(m_document);
      m_composer.SetInfo(m_infoDoc);
    }

    /// <summary>
    /// Builds the data document with a discarding composer and returns it, so texts, help content,
    /// info data and satellite output go nowhere. A model without a file passes null as the file
    /// name.
    /// </summary>
    public XmlDocument Write(domOptfile a_optFile)
    {
      Write(a_optFile, a_optFile.File != null ? a_optFile.File.FullName : null, new domOptfileDataComposerNull());
      return m_document;
    }

    /// <summary>
    /// Returns a new composer of the same class on every call.
    /// </summary>
    public IOptfileDataComposer CreateComposer(domOptfile a_optfile)
    {
      return new domOptfileDataComposerPmoptz3();
    }



    /// <summary>
    /// Fallback for values whose static type matches no other overload, which is how enums arrive.
    /// An enum member is written by its name rather than its number, and any other value goes
    /// through Convert.ToString with the invariant culture.
    /// </summary>
    private void SetAttribute(XmlElement a_node, string a_name, object a_value)
    {
      if (a_value.GetType().IsEnum)
        a_node.SetAttribute(a_name, Enum.GetName(a_value.GetType(), a_value));
      else
        a_node.SetAttribute(a_name, Convert.ToString(a_value, CultureInfo.InvariantCulture));
    }

    private void SetAttribute(XmlElement a_node, string a_name, string a_value)
    {
      a_node.SetAttribute(a_name, a_value);
    }

    private void SetAttribute(XmlElement a_node, string a_name, int a_value)
    {
      a_node.SetAttribute(a_name, a_value.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The invariant culture keeps a point as the decimal separator, so 1234.5 is written as
    /// "1234.5" even where the machine culture uses a comma.
    /// </summary>
    private void SetAttribute(XmlElement a_node, string a_name, double a_value)
    {
      a_node.SetAttribute(a_name, a_value.ToString(CultureInfo.InvariantCulture));
    }

    private void SetAttribute(XmlElement a_node, string a_name, float a_value)
    {
      a_node.SetAttribute(a_name, a_value.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// bool.ToString gives "True" or "False", and lowering yields "true" or "false".
    /// </summary>
    private void SetAttribute(XmlElement a_node, string a_name, bool a_value)
    {
      a_node.SetAttribute(a_name, a_value.ToString(CultureInfo.InvariantCulture).ToLowerInvariant());
    }


    /// <summary>
    /// For the 3+2 and mxs preset types, the base gets a fixed suffix and the preset itself is not
    /// read. Otherwise one letter per flag is appended in the order workplane transformation, RTCP,
    /// tool length compensation, with "n" for set and "f" for clear. For example, base
    /// "acc_cfg_3axis_" with true, false, true gives "acc_cfg_3axis_nfn".
    /// </summary>
    protected string GetAccPresetString(IAccPresetRO a_preset, eAccPresetType a_type, string a_baseString)
    {
      string resString = a_baseString;

      switch (a_type)
      {
        case eAccPresetType.PresetAs3plus2:
          return resString + "3+2";
        case eAccPresetType.PresetAsMxs:
          return resString + "mxs";
      }

      resString += a_preset.WorkplaneTransformation ? "n" : "f";
      resString += a_preset.RTCP ? "n" : "f";
      resString += a_preset.ToolLengthCompensation ? "n" : "f";
      return resString;
    }

    /// <summary>
    /// Leaves the attribute out when the description is null or empty.
    /// </summary>
    protected void SetDescription(XmlElement a_node, string a_description)
    {
      SetAttributeOptional(a_node, "description", a_description);
    }

    /// <summary>
    /// Every element gets the pmp prefix and the document namespace, so it matches the XPath
    /// lookups and the template elements.
    /// </summary>
    protected XmlElement CreateNode(string a_name)
    {
      return m_document.CreateElement("pmp", a_name, "urn:dorvitro");
    }

    /// <summary>
    /// Elements must be created by the document they are appended to, or AppendChild throws
    /// ArgumentException. This overload serves the info document.
    /// </summary>
    protected XmlElement CreateNode(XmlDocument a_doc, string a_name)
    {
      return a_doc.CreateElement("pmp", a_name, "urn:dorvitro");
    }

    /// <summary>
    /// Moves the cursor one level up the XML tree. Popping from the root element gives null,
    /// because its parent is the XmlDocument, which is not an XmlElement.
    /// </summary>
    public void PopParentNode()
    {
      m_lastParentNode = LastParentNode.ParentNode as XmlElement;
    }

    #endregion

    #region Visitor members

    /// <summary>
    /// Only the main file loops over its satellites, and satellites return at once, which stops the
    /// recursion. Each satellite gets its own writer and a composer obtained from the current one
    /// by its id, with an empty file name.
    /// </summary>
    public override void VisitOptfileEnd(IOptfileRO a_optfile)
    {
      if (a_optfile.IsSatellite)
        return;

      foreach (domOptfileSatellite sattelite in (a_optfile as domOptfile).OptfileSatellites.Values)
        new domOptfileWriter().Write(sattelite, String.Empty, m_composer.GetSatelliteComposer(sattelite.Id));
    }

    /// <summary>
    /// Returning true lets the visitor continue into the file's children.
    /// </summary>
    public override bool VisitOptfileStart(IOptfileRO a_optfile)
    {
      XmlElement node = SelectConfigNode("pmp:config-merge-output-with-parent");
      SetAttribute(node, "value", a_optfile.MergeOutputWithParent);


      return true;
    }

    /// <summary>
    /// The two pops undo the command element pushed in VisitCommandGenericStart and the definition
    /// element pushed in VisitCommandBase.
    /// </summary>
    public override void VisitCommandGenericEnd(ICommandGenericRO a_cmd)
    {
      PopParentNode();
      PopParentNode();
    }

    /// <summary>
    /// Expects the current parent to be the command element just pushed. It fills that element's
    /// attributes, then appends a definition child and makes it current, so block content lands
    /// inside it. This extra level is why every command End callback pops twice.
    /// </summary>
    public void VisitCommandBase(domCommandBase a_cmd)
    {
      XmlElement node = LastParentNode;

      SetAttributeOptional(node, "advResponse", a_cmd.Advanced);
      SetAttribute(node, "id", a_cmd.Id);
      SetAttribute(node, "state", a_cmd.State);
      SetAttributeOptional(node, "disallowedMessage", a_cmd.DisallowedMessage);
      SetDescription(node, a_cmd.Description);

      XmlElement nodeDefinition = AppendToLastParent("definition");
      PushLastParentNode(nodeDefinition);
    }

    /// <summary>
    /// SP is always written. A command with no blocks, no advanced response and no description is
    /// written only if its state or disallowed message differs from the factory prototype with the
    /// same id. A command with any such content is always written.
    /// </summary>
    protected virtual bool IsNeedCommandOutput(ICommandGenericRO a_cmd)
    {
      if (a_cmd.Id == "SP")
        return true;

      if (a_cmd.Blocks.IsEmpty && String.IsNullOrWhiteSpace(a_cmd.Advanced) && String.IsNullOrWhiteSpace(a_cmd.Description))
      {
        domCommandBase prototype = domCommandFactory.Instance.Prototypes[a_cmd.Id];

        // String.Compare treats two nulls as equal but orders null before any string, so a null
        // message against an empty one counts as a difference.
        return a_cmd.State != prototype.State || String.Compare(a_cmd.DisallowedMessage, prototype.DisallowedMessage) != 0;
      }
      return true;
    }

    /// <summary>
    /// Returning false happens before any append or push, so a skipped command leaves the document
    /// unchanged.
    /// </summary>
    public override bool VisitCommandGenericStart(ICommandGenericRO a_cmd)
    {
      if (!IsNeedCommandOutput(a_cmd))
        return false;

      XmlElement nodeCommand = AppendToLastParent("command");
      PushLastParentNode(nodeCommand);

      VisitCommandBase(a_cmd as domCommandBase);

      return true;
    }

    public override void VisitCommandListEnd(IOptfileElementMapListRO a_list)
    {
      PopParentNode();
    }

    /// <summary>
    /// Commands are appended under the template's commands element, and the list End callback pops
    /// back from it.
    /// </summary>
    public override bool VisitCommandListStart(IOptfileElementMapListRO a_list)
    {
      XmlNode nodeCommands = SelectNode("pmp:commands");
      PushLastParentNode(nodeCommands);
      return true;
    }

    /// <summary>
    /// Pops the definition level and the user-command level pushed in VisitCommandBase and
    /// VisitCommandUserStart.
    /// </summary>
    public override void VisitCommandUserEnd(ICommandUserRO a_cmd)
    {
      PopParentNode();
      PopParentNode();
    }

    /// <summary>
    /// Unlike generic commands, user commands are always written, and they carry their name.
    /// </summary>
    public override bool VisitCommandUserStart(ICommandUserRO a_cmd)
    {
      XmlElement nodeCommand = AppendToLastParent("user-command");
      SetAttribute(nodeCommand, "name", a_cmd.Name);
      PushLastParentNode(nodeCommand);

      VisitCommandBase(a_cmd as domCommandBase);

      return true;
    }

    /// <summary>
    /// Maps the active profile type to a preset key. A type not listed leaves the key empty, and an
    /// empty accPreset attribute is then written. The cast requires the object to be a domAcc.
    /// </summary>
    public override void VisitAcc(IAccRO a_obj)
    {
      XmlElement node = SelectConfigNode("pmp:config-automatic-coordinate-control");
      SetAttribute(node, "accEnable", a_obj.Enabled);
      string accPreset = String.Empty;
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
      // Each mode's configuration string is built from its own preset and preset type, as traced
      // in GetAccPresetString.
      SetAttribute(node, "cfg3axis", GetAccPresetString(a_obj.Preset3axis, a_obj.Preset3axisType, "acc_cfg_3axis_"));
      SetAttribute(node, "cfg3plus2", GetAccPresetString(a_obj.Preset3plus2, a_obj.Preset3plus2axisType, "acc_cfg_3plus2_"));
      SetAttribute(node, "cfgMultiaxis", GetAccPresetString(a_obj.Preset5axis, a_obj.Preset5axisType, "acc_cfg_multiaxis_"));
      SetAttribute(node, "smartAxisModeDetection", a_obj.SmartAxisModeDetection);

      // The machine attach point settings are written in the same visit but live on a different
      // config element.
      node = SelectConfigNode("pmp:config-machine-attach-point");
      SetAttribute(node, "mapoPointType", a_obj.MachineAttachPoint);
      SetAttribute(node, "mapo3AxisTT", a_obj.Mapo3AxisToolTip);

    }

    /// <summary>
    /// Writes the arc settings to the circular config element and the spline mode to the spline
    /// element. Each value goes through the overload that matches its static type.
    /// </summary>
    public override void VisitArcsSplines(IArcsSplinesRO a_obj)
    {
      XmlElement node = SelectConfigNode("pmp:config-circular");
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
      SetAttribute(node, "helicalSupport", a_obj.HelicalSupport);

      node = SelectConfigNode("pmp:config-spline");
      SetAttribute(node, "mode", a_obj.SplineMode);
    }

    /// <summary>
    /// Returning true lets the visitor continue into the canned-cycles children.
    /// </summary>
    public override bool VisitCannedCyclesStart(ICannedCyclesRO a_obj)
    {
      XmlElement node = SelectConfigNode("pmp:config-multiaxis-drilling");
      SetAttribute(node, "mxsDrillEnable", a_obj.MultiaxisDrilling);
      SetAttribute(node, "mxsVerticalDrilling", a_obj.VerticalDrilling);
      SetAttribute(node, "mxsPolarDrillingMode", a_obj.PolarDrillingMode);


      node = SelectConfigNode("pmp:config-drill-setup");
      SetAttribute(node, "position", a_obj.SetupPosition);

      return true;
    }

    /// <summary>
    /// Writes one cycle element for every member of eCycleType, not only those set in the
    /// collection. Each element gets the enum name as its id and the flag looked up for that
    /// member.
    /// </summary>
    public override void VisitSupportedCycles(ISupportedCyclesCollectionRO a_obj)
    {
      XmlElement parentNode = SelectConfigNode("pmp:config-cycle-supported");
      foreach (eCycleType cycleType in Enum.GetValues(typeof(eCycleType)))
      {
        // The qualified name carries the prefix, which gives the same pmp:cycle element that
        // CreateNode would make.
        XmlElement node = m_document.CreateElement("pmp:cycle", "urn:dorvitro");
        SetAttribute(node, "id", cycleType);
        SetAttribute(node, "supported", a_obj[cycleType]);
        parentNode.AppendChild(node);
      }
    }

    /// <summary>
    /// Copies the general settings onto many fixed config elements, one lookup per element, so each
    /// element must exist in the template.
    /// </summary>
    public override void VisitGeneral(IGeneralRO a_obj)
    {
      XmlElement node = SelectConfigNode("pmp:config-units");
      SetAttribute(node, "linear", a_obj.UnitsLinear);
      SetAttribute(node, "optfileLinear", a_obj.OptfileUnitsLinear);
      SetAttribute(node, "angular", a_obj.UnitsAngular);
      SetAttribute(node, "optfileAngular", a_obj.OptfileUnitsAngular);

      node = SelectConfigNode("pmp:config-probing");
      SetAttribute(node, "support", a_obj.ProbingSupport);

      node = SelectConfigNode("pmp:config-turning");
      SetAttribute(node, "support", a_obj.TurningSupport);
      SetAttribute(node, "program-point", a_obj.TurningProgramPoint);

      node = SelectConfigNode("pmp:config-model-location");
      SetAttribute(node, "support", a_obj.UseModelLocation);

      node = SelectConfigNode("pmp:config-error-file-header");
      SetAttribute(node, "value", a_obj.ErrorFileHeader);

      node = SelectConfigNode("pmp:config-eof-string");
      SetAttribute(node, "value", a_obj.EOFString);

      node = SelectConfigNode("pmp:config-number-formatting");
      SetAttribute(node, "decimalSeparator", a_obj.DecimalSeparator);
      SetAttribute(node, "exponentLetter", a_obj.ExponentLetter);

      node = SelectConfigNode("pmp:config-frame-format");
      SetAttribute(node, "itemSeparator", a_obj.BlockItemSeparator);
      SetAttribute(node, "lineEnd", a_obj.BlockEnd);
      SetAttribute(node, "trimLeadingSpaces", a_obj.TrimLeadingSpaces);

      node = SelectConfigNode("pmp:config-frame-number");
      SetAttribute(node, "output", a_obj.BlockNumberOutput);
      SetAttribute(node, "outputForNestedTexts", a_obj.BlockNumberOutputForNestedTexts);
      SetAttribute(node, "outputForTables", a_obj.BlockNumberOutputForTables);
      SetAttribute(node, "start", a_obj.BlockNumberMin);
      SetAttribute(node, "end", a_obj.BlockNumberMax);
      SetAttribute(node, "step", a_obj.BlockNumberIncrement);
      SetAttribute(node, "outputEach", a_obj.OutputBlockNumberEach);

      node = SelectConfigNode("pmp:config-joinup");
      SetAttribute(node, "enableJoinupMovesBeforeTC", a_obj.JoinUpBeforeToolChange);
      SetAttribute(node, "enableJoinupMovesAfterTC", a_obj.JoinUpAfterToolChange);
      SetAttribute(node, "enableJoinupMovesNoTC", a_obj.JoinUpNoToolChange);

      node = SelectConfigNode("pmp:config-nc-file-extension");
      SetAttribute(node, "value", a_obj.OutputFileExtension);

      node = SelectConfigNode("pmp:config-nc-file-mask");
      SetAttribute(node, "value", a_obj.OutputNameTemplate);

      node = SelectConfigNode("pmp:config-feedrates");
      SetAttribute(node, "min", a_obj.FeedrateMin);
      SetAttribute(node, "maxRapid", a_obj.FeedrateMaxRapid);
      SetAttribute(node, "maxCutting", a_obj.FeedrateMaxCutting);
      SetAttribute(node, "maxSpindleSpeed", a_obj.SpindleSpeedMax);
      SetAttribute(node, "maxInverseTime", a_obj.FeedrateMaxInverseTime);
      SetAttribute(node, "minBlockCycleTime", a_obj.FeedrateMinBlockCycleTime);
      SetAttribute(node, "useAdvInverseTime", a_obj.FeedrateUseAdvInverseTime);
      SetAttribute(node, "useFeedModeFromCLDATA", a_obj.UseFeedModeFromCLDATA);
      SetAttribute(node, "restrictiveCoefficient", a_obj.FeedrateRestrictiveCoeff);

      node = SelectConfigNode("pmp:config-format");
      SetAttribute(node, "time", a_obj.TimeFormat);
      SetAttribute(node, "date", a_obj.DateFormat);
      SetAttribute(node, "duration", a_obj.DurationFormat);
      SetAttribute(node, "textCase", a_obj.TextCase);
      SetAttribute(node, "translateTo", a_obj.TranslateTo);



      node = SelectConfigNode("pmp:config-comments");
      SetAttribute(node, "enable", a_obj.CommentsEnabled);
      SetAttribute(node, "startToken", a_obj.CommentsStart);
      SetAttribute(node, "endToken", a_obj.CommentsEnd);
      SetAttribute(node, "enableMultiLine", a_obj.CommentsEnableMultiLine);
      SetAttribute(node, "enableTranslation", a_obj.CommentsEnableTranslation);
      SetAttribute(node, "commentsCase", a_obj.CommentsCase);

      node = SelectConfigNode("pmp:config-toolchange");
      SetAttribute(node, "allowRepeatedToolChange", a_obj.AllowRepeatedToolChange);


      node = SelectConfigNode("pmp:config-splitting");
      SetAttribute(node, "length", a_obj.SplitCriterionThreshold);
      SetAttribute(node, "criterion", a_obj.SplitCriterion);
      SetAttribute(node, "mode", a_obj.SplitMode);
      SetAttribute(node, "partPostfix", a_obj.SplitPartPostfix);
      SetAttribute(node, "partNumberWidth", a_obj.SplitPartNumberWidth);
      SetAttribute(node, "useFirstPostfix", a_obj.UseSplitPostfixForFirstFile);

      node = SelectConfigNode("pmp:config-performance");
      SetAttribute(node, "xmlAccess", a_obj.AccessToXml);

      // Joins the displayed settings pages by name with commas, putting a comma only before the
      // second and later names. Pages A then B give "A,B", and no pages give an empty attribute.
      string displayedSettings = String.Empty;
      // The cast requires the object to be a domGeneral, so that its parent's settings pages can
      // be read.
      foreach (eSettings settingsPage in (a_obj as domGeneral).Parent.SettingPages.DisplayedSettings)
        displayedSettings += (String.IsNullOrEmpty(displayedSettings) ? "" : ",") + Enum.GetName(typeof(eSettings), settingsPage);
      node = SelectConfigNode("pmp:config-displayed-settings");
      SetAttribute(node, "list", displayedSettings);
    }

    public override void VisitDebugTooltipList(IDebugTooltipListRO a_obj)
    {
      // An empty list writes nothing and leaves the template element as it is.
      if (a_obj.Count == 0)
        return;

      XmlElement node = SelectConfigNode("pmp:config-debug");
      // Each item gets a leading comma, then leading commas are trimmed: items a and b give ",a,b"
      // and then "a,b". The trim removes every leading comma, so leading empty items vanish as
      // well.
      SetAttribute(node, "tooltips", String.Concat(a_obj.Select(o => "," + o)).TrimStart(','));
    }

    /// <summary>
    /// Records the kinematics type, path and overtravel flag on the config element, then hands the
    /// kinematics model to a separate writer that sends its data straight to the composer.
    /// Returning false stops the visitor from descending into the kinematics.
    /// </summary>
    public override bool VisitKinematicsStart(IKinematicsRO a_obj)
    {

      XmlElement node = SelectConfigNode("pmp:config-kinematics");
      SetAttribute(node, "type", a_obj.MtdType);
      SetAttribute(node, "path", a_obj.MtdPath);

      SetAttribute(node, "bypassLinearAxisOvertravelChecks", a_obj.BypassLinearAxisOvertravelChecks);
      // The explicit cast throws InvalidCastException unless the current composer also implements
      // IKinematicsDataComposer. The as-cast requires the model to be a domKinematics.
      new domKinematicsWriter().Write(a_obj as domKinematics, (IKinematicsDataComposer)m_composer);


      return false;
    }

    /// <summary>
    /// Spreads the multi-axis settings over four config elements: general multi-axis, feedrate,
    /// workplane definition and tolerance.
    /// </summary>
    public override void VisitMultiaxis(IMultiaxisRO a_obj)
    {
      XmlElement node = SelectConfigNode("pmp:config-multiaxis");
      SetAttribute(node, "linearization", a_obj.Linearisation);
      SetAttribute(node, "useRotaryAxesForPositioning", a_obj.UseRotaryAxesForPositioning);
      SetAttribute(node, "linearizeJoinUpMoves", a_obj.LineariseJoinUpMoves);
      SetAttribute(node, "linearizeFirstMove", a_obj.LineariseFirstMove);
      SetAttribute(node, "maximumMachinesAngleChange", a_obj.MaximumMachinesAngleChange);
      SetAttribute(node, "adjustmentMoveForAxialReset", a_obj.AdjustmentMoveForAxialReset);
      SetAttribute(node, "resetAxes", a_obj.ResetAxes);
      SetAttribute(node, "rotationResponseBehaviour", a_obj.RotationResponseBehaviour);

      node = SelectConfigNode("pmp:config-multiaxis-feedrate");
      SetAttribute(node, "useConstantSurfaceSpeed", a_obj.UseConstantSurfaceSpeed);

      node = SelectConfigNode("pmp:config-wp-definition");
      SetAttribute(node, "workplaneDefinition", a_obj.WorkplaneDefinition);
      SetAttribute(node, "eulerConvention", a_obj.EulerConvention);
      SetAttribute(node, "angleStyle", a_obj.EulerAngleStyle);
      SetAttribute(node, "workplaneSource", a_obj.WorkplaneSource);
      SetAttribute(node, "ignoreShift", a_obj.IgnoreToolpathWorkplaneShift);
      SetAttribute(node, "workplaneEulerAnglesBasedOnItv", a_obj.WorkplaneEulerAnglesBasedOnItv);

      node = SelectConfigNode("pmp:config-multiaxis-tolerance");
      SetAttribute(node, "specificTolerance", a_obj.UseSpecificTolerance);
      SetAttribute(node, "tolerance", a_obj.Tolerance);
    }

    /// <summary>
    /// Writes the retract and reconfigure settings on a single config element. Each value goes
    /// through the overload that matches its static type.
    /// </summary>
    public override void VisitRetractReconfigure(IRetractReconfigureRO a_obj)
    {
      XmlElement node = SelectConfigNode("pmp:config-retract-reconfig");
      SetAttribute(node, "limitMode", a_obj.AngularLimitAction);
      SetAttribute(node, "minMode", a_obj.MinRotation);
      SetAttribute(node, "rotateLimit", a_obj.RotationsLimit);
      SetAttribute(node, "reconfigMode", a_obj.ReconfigureMode);
      SetAttribute(node, "withdrawal", a_obj.WithdrawalDistance);
      SetAttribute(node, "withdrawalDistanceAutomatic", a_obj.WithdrawalDistanceAutomatic);
      SetAttribute(node, "plungeDistPerc", a_obj.PlungeDistance);
      SetAttribute(node, "retractRateMode", a_obj.UseSpecificRetractFeedrate);
      SetAttribute(node, "retractRate", a_obj.RetractFeedrateSpecific);
      SetAttribute(node, "plungeRateMode", a_obj.UseSpecificPlungeFeedrate);
      SetAttribute(node, "plungeRate", a_obj.PlungeFeedrateSpecific);
      SetAttribute(node, "lineariseRetractReconfigureMoves", a_obj.LineariseRetractReconfigureMoves);
    }

    /// <summary>
    /// Appended under the current parent, which VisitFormatListStart set to the parameters element,
    /// and registered by id so parameter callbacks can append into it.
    /// </summary>
    public override void VisitFormat(IFormatRO a_format)
    {
      XmlElement node = AppendToLastParent("format");
      SetAttribute(node, "name", a_format.Name);
      SetAttribute(node, "outputToTape", a_format.OutputToTape);
      SetAttribute(node, "dependency", a_format.Dependency);
      SetAttribute(node, "sign", a_format.SignOutput);
      SetAttribute(node, "leadZeros", a_format.LeadingZeros);
      SetAttribute(node, "trailZeros", a_format.TrailingZeros);
      SetAttribute(node, "intZero", a_format.IntegerZero);
      SetAttribute(node, "decZero", a_format.DecimalZero);
      SetAttribute(node, "exponent", a_format.Exponent);
      SetAttribute(node, "widthMode", a_format.WidthMode);
      SetAttribute(node, "textCase", a_format.TextCase);
      SetAttribute(node, "width", a_format.Width);
      SetAttribute(node, "decSep", a_format.DecimalSeparator);
      // The zero-string attributes are left out when unset. All other format attributes are always
      // written.
      if (a_format.Metric.ZeroString != null)
        SetAttribute(node, "mZeroString", a_format.Metric.ZeroString);
      SetAttribute(node, "mDecPlaces", a_format.Metric.DecimalPlaces);
      SetAttribute(node, "mScale", a_format.Metric.ScaleFactor);
      if (a_format.Imperial.ZeroString != null)
        SetAttribute(node, "iZeroString", a_format.Imperial.ZeroString);
      SetAttribute(node, "iDecPlaces", a_format.Imperial.DecimalPlaces);
      SetAttribute(node, "iScale", a_format.Imperial.ScaleFactor);

      SetDescription(node, a_format.Description);

      // Add throws on a repeated id, and the dictionary is never cleared, so this instance can
      // register each format id only once.
      m_formatNodes.Add(a_format.Id, node);
    }

    public override void VisitFormatListEnd(IOptfileElementMapListRO a_list)
    {
      PopParentNode();
    }

    /// <summary>
    /// Formats go under the template's parameters element.
    /// </summary>
    public override bool VisitFormatListStart(IOptfileElementMapListRO a_list)
    {
      XmlNode nodeCommands = SelectNode("pmp:parameters");
      PushLastParentNode(nodeCommands);
      return true;
    }

    /// <summary>
    /// Writes key and value directly, without the overloads. The current parent is the
    /// string-variables element pushed by the list start.
    /// </summary>
    public override void VisitStringVariable(IStringVariableRO a_string_variable)
    {
      XmlElement node = AppendToLastParent("token");
      node.SetAttribute("key", a_string_variable.Id);
      node.SetAttribute("value", a_string_variable.Value);
    }

    public override bool VisitStringVariableListStart(IStringVariableListRO a_list)
    {
      XmlNode parent = SelectNode("pmp:configuration/pmp:config-string-variables");
      PushLastParentNode(parent);
      return true;
    }

    public override void VisitStringVariableListEnd(IStringVariableListRO a_list)
    {
      PopParentNode();
    }

    /// <summary>
    /// Fills the info document template, so each element looked up must already exist in it.
    /// </summary>
    public override bool VisitInfoStart(IInfoRO a_info)
    {
      XmlElement parentNode = m_infoDoc.DocumentElement;
      XmlElement node = SelectNode(parentNode, "pmp:version");
      SetAttribute(node, "file", CurrentVersionAsString);
      node = SelectNode(parentNode, "pmp:customer", m_infoNsManager);
      SetAttribute(node, "name", a_info.CustomerName);
      node = SelectNode(parentNode, "pmp:controller", m_infoNsManager);
      SetAttribute(node, "manufacturer", a_info.ControllerManufacturer);
      SetAttribute(node, "series", a_info.ControllerSeries);
      node = SelectNode(parentNode, "pmp:machine", m_infoNsManager);
      SetAttribute(node, "manufacturer", a_info.MachineToolManufacturer);
      SetAttribute(node, "model", a_info.MachineToolModel);
      node = SelectNode(parentNode, "pmp:notes", m_infoNsManager);
      SetAttribute(node, "special", a_info.SpecialNotes);
      SetAttribute(node, "text", a_info.CommonNotes);
      node = SelectNode(parentNode, "pmp:sourceUrl", m_infoNsManager);
      SetAttribute(node, "value", a_info.SourceUrl);
      node = SelectNode(parentNode, "pmp:modificationStatus", m_infoNsManager);
      SetAttribute(node, "value", a_info.ModificationStatus);
      return true;
    }

    /// <summary>
    /// Writes the attributes shared by all parameter kinds on the element just pushed. incremental
    /// appears only for non-group parameters set to Yes, and translatable only for string
    /// parameters. readOnly is always written.
    /// </summary>
    public void VisitParameterBase(domParameterBase a_param)
    {
      XmlElement paramNode = LastParentNode;
      SetAttribute(paramNode, "id", a_param.Id);
      SetAttributeOptional(paramNode, "prefix", a_param.Prefix);
      SetAttributeOptional(paramNode, "postfix", a_param.Postfix);
      SetAttributeOptional(paramNode, "initialisationContext", a_param.InitialisationContext);
      if ((a_param.ValueType != eValueType.Group) && (a_param.Incremental == eIncrementality.Yes))
        SetAttribute(paramNode, "incremental", a_param.Incremental);
      SetAttribute(paramNode, "readOnly", a_param.IsReadOnly);
      if (a_param.ValueType == eValueType.String)
        SetAttribute(paramNode, "translatable", a_param.IsTranslatable);
    }

    public override void VisitParameterDrillingEnd(IParameterDrillingRO a_param)
    {
      PopParentNode();
    }

    /// <summary>
    /// A drilling parameter with neither origin nor sign, and equal to its factory prototype, is
    /// skipped. Otherwise it goes under its format's element. Origin and sign are written only when
    /// available, with the sign stored as negative true or false.
    /// </summary>
    public override bool VisitParameterDrillingStart(IParameterDrillingRO a_param)
    {
      if ((a_param.Origin == eOrigin.Unavailable) && (a_param.Sign == eSignFactor.Unavailable) && (domParameterFactory.Instance.Prototypes[((IParameterRO)a_param).Id].Equals(a_param as domParameterBase)))
        return false;
      XmlElement parameterNode = AppendToFormatNode(a_param.Format.Id, "drill-param");
      PushLastParentNode(parameterNode);
      VisitParameterBase(a_param as domParameterBase);
      if (a_param.Origin != eOrigin.Unavailable)
        SetAttribute(LastParentNode, "origin", (object)a_param.Origin);
      if (a_param.Sign != eSignFactor.Unavailable)
        SetAttribute(LastParentNode, "negative", (a_param.Sign == eSignFactor.Negative));

      return true;
    }

    public override void VisitParameterAxisEnd(IParameterAxisRO a_param)
    {
      PopParentNode();
    }

    /// <summary>
    /// Appended under the format element. The axis name and its position are written only when an
    /// axis is assigned, and the cast requires that axis to be a domAxisBase.
    /// </summary>
    public override bool VisitParameterAxisStart(IParameterAxisRO a_param)
    {
      XmlElement parameterNode = AppendToFormatNode(a_param.Format.Id, "axis-param");
      PushLastParentNode(parameterNode);
      VisitParameterBase(a_param as domParameterBase);
      if (a_param.Axis != null)
      {
        domAxisBase axis = a_param.Axis as domAxisBase;
        SetAttribute(parameterNode, "axis", axis.Name);
        SetAttribute(parameterNode, "linear", axis.Position.ToString());
      }

      return true;
    }

    /// <summary>
    /// Same as the linear axis, but the position is stored under rotary, and roll-over and angle
    /// style are always written. The cast requires a domParameterRotaryAxis.
    /// </summary>
    public override bool VisitParameterRotaryAxisStart(IParameterRotaryAxisRO a_param)
    {
      XmlElement parameterNode = AppendToFormatNode(a_param.Format.Id, "axis-param");
      PushLastParentNode(parameterNode);
      VisitParameterBase(a_param as domParameterBase);
      if (a_param.Axis != null)
      {
        domAxisBase axis = a_param.Axis as domAxisBase;
        SetAttribute(parameterNode, "axis", axis.Name);
        SetAttribute(parameterNode, "rotary", axis.Position.ToString());
      }
      SetAttribute(parameterNode, "rollover", (a_param as domParameterRotaryAxis).AngleRollOver);
      SetAttribute(parameterNode, "angleStyle", a_param.AngleStyle);

      return true;
    }

    /// <summary>
    /// Delegates, so both axis kinds pop the same single level.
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
    /// A generic drilling parameter is kept when origin or sign is available, without any prototype
    /// check. Any other parameter is skipped when it equals its factory prototype, except SP, which
    /// is always kept.
    /// </summary>
    protected virtual bool CheckGenericParameterForWritting(IParameterGenericRO a_param)
    {
      if (a_param.Type == eParameterType.Drilling)
      {
        domParameterDrilling p = a_param as domParameterDrilling;
        if (p.Origin == eOrigin.Unavailable && p.Sign == eSignFactor.Unavailable)
          return false;
      }
      else if (domParameterFactory.Instance.Prototypes[a_param.Id].Equals(a_param as domParameterBase) && a_param.Id != "SP")
        return false;

      return true;
    }

    /// <summary>
    /// A skipped parameter adds nothing and pushes nothing. A parameter whose value is a group
    /// becomes a group element, and any other becomes a param element, under its format's element.
    /// </summary>
    public override bool VisitParameterGenericStart(IParameterGenericRO a_param)
    {
      XmlElement parameterNode = null;

      if (!CheckGenericParameterForWritting(a_param))
        return false;

      parameterNode = AppendToFormatNode(a_param.Format.Id, a_param.ParameterValue.IsGroup ? "group" : "param");


      PushLastParentNode(parameterNode);

      VisitParameterBase(a_param as domParameterBase);

      return true;
    }

    /// <summary>
    /// Writes one group-value element per state under the group's element. For the state whose id
    /// equals the initial value, it also marks init and writes the initialisation attributes on the
    /// group element itself, where outputted is the inverse of FirstOutput. The owning value sits
    /// two Parent levels up from the state.
    /// </summary>
    public override void VisitGroupState(IGroupStateRO a_state)
    {
      domParameterValueBase parvalue = (a_state as domGroupState).Parent.Parent;
      XmlElement valueNode = AppendToLastParent("group-value");
      SetAttribute(valueNode, "state", a_state.Id);
      SetAttributeOptional(valueNode, "value", a_state.Value);

      // InitialValue is cast to String, so for groups it must hold a state id or null.
      if (a_state.Id == (String)parvalue.InitialValue)
      {
        SetAttribute(valueNode, "init", "true");
        SetAttribute(LastParentNode, "outputted", !parvalue.FirstOutput);
        SetAttribute(LastParentNode, "initType", parvalue.InitialisationType);
        SetAttribute(LastParentNode, "initOrder", parvalue.InitialisationOrder);
        SetAttributeOptional(LastParentNode, "initNotes", parvalue.InitialisationNotes);
      }
    }

    public override void VisitGroupStateProtected(IGroupStateRO a_state)
    {
      VisitGroupState(a_state as domGroupState);
    }

    public override bool VisitParameterListStart(IParameterListRO a_list)
    {


      return true;
    }

    public override void VisitParameterUserEnd(IParameterUserRO a_param)
    {
      PopParentNode();
    }

    /// <summary>
    /// User parameters are always written. A group value type gives user-group and any other gives
    /// user-param, and units are written only for Real. The element is pushed before
    /// VisitParameterBase, because that method writes onto the current parent.
    /// </summary>
    public override bool VisitParameterUserStart(IParameterUserRO a_param)
    {
      XmlElement parameterNode = AppendToFormatNode(a_param.Format.Id, a_param.ValueType == eValueType.Group ? "user-group" : "user-param");
      SetAttribute(parameterNode, "name", a_param.Name);
      SetAttribute(parameterNode, "type", a_param.ValueType);
      if (a_param.ValueType == eValueType.Real)
        SetAttribute(parameterNode, "units", a_param.Units);
      SetDescription(parameterNode, a_param.Description);
      PushLastParentNode(parameterNode);
      VisitParameterBase(a_param as domParameterBase);

      return true;
    }

    /// <summary>
    /// Writes initialisation attributes on the current parameter element only when an
    /// initialisation type is set, so with None the parameter carries none of them. initValue goes
    /// through the object overload, so a real 2.5 is written as "2.5" in any culture.
    /// </summary>
    public void VisitParameterValueBase(domParameterValueBase a_value)
    {
      if (a_value.InitialisationType != eInitialisationType.None)
      {
        XmlElement parameterNode = LastParentNode;
        SetAttribute(parameterNode, "outputted", !a_value.FirstOutput);
        SetAttribute(parameterNode, "initType", a_value.InitialisationType);
        SetAttribute(parameterNode, "initValue", a_value.InitialValue);
        SetAttribute(parameterNode, "initOrder", a_value.InitialisationOrder);
        SetAttributeOptional(parameterNode, "initNotes", a_value.InitialisationNotes);
      }
    }

    /// <summary>
    /// Every simple value kind shares the same initialisation output.
    /// </summary>
    public override void VisitParameterValueDuration(IParameterValueRO a_value)
    {
      VisitParameterValueBase(a_value as domParameterValueBase);
    }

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
    /// protected is true only for the Password mode. The password attribute is written whatever the
    /// mode.
    /// </summary>
    public override void VisitProtection(IProtectionRO a_protection)
    {
      XmlElement node = SelectNode("pmp:header/pmp:protection");
      domProtection protection = a_protection as domProtection;
      SetAttribute(node, "protected", protection.ProtectionMode == eProtectionMode.Password);
      SetAttribute(node, "password", a_protection.Password);
    }

    public override bool VisitRevisionListStart(IOptfileElementArrayListRO a_list)
    {
      return true;
    }

    /// <summary>
    /// Revisions go to the info document, so the node is created by that document. action is the
    /// lowercased enum text, and date uses the domValueConverter format.
    /// </summary>
    public override void VisitRevision(IRevisionRO a_revision)
    {
      XmlElement revisionsNode = SelectNode(m_infoDoc.DocumentElement, "pmp:revisions", m_infoNsManager);
      XmlElement node = CreateNode(m_infoDoc, "revision");
      SetAttribute(node, "action", a_revision.Action.ToString().ToLower());
      SetAttribute(node, "date", domValueConverter.DateTimeToString(a_revision.Date));
      SetAttribute(node, "author", a_revision.Author);
      SetAttribute(node, "application", a_revision.Application);
      SetAttribute(node, "version", a_revision.Version);
      SetAttribute(node, "filename", a_revision.FileName);
      // Notes are escaped with SecurityElement.Escape and then placed in CDATA, so the stored text
      // keeps the escapes: "a<b" is stored as "a&lt;b".
      node.AppendChild(m_infoDoc.CreateCDataSection(SecurityElement.Escape(a_revision.Notes)));
      revisionsNode.AppendChild(node);
    }

    /// <summary>
    /// Overwrites the value of the script element's first child, which the template must supply.
    /// Empty event handlers are omitted. Returning false means nothing beneath the script is
    /// visited.
    /// </summary>
    public override bool VisitScriptStart(IScriptRO a_script)
    {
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

    /// <summary>
    /// Structures are appended under the template's structures element.
    /// </summary>
    public override bool VisitStructureListStart(IOptfileElementMapListRO a_list)
    {
      XmlNode nodeCommands = SelectNode("pmp:structures");
      PushLastParentNode(nodeCommands);
      return true;
    }

    public override void VisitStructureEnd(IStructureRO a_struct)
    {
      // Three pops are done here, but VisitStructureStart pushes only the "definition" node. The
      // other two levels must come from pushes made while the structure's items are visited.
      PopParentNode();
      PopParentNode();
      PopParentNode();
    }

    /// <summary>
    /// Creates the structure element, then a definition child that becomes current, so the
    /// structure's content nests inside definition.
    /// </summary>
    public override bool VisitStructureStart(IStructureRO a_struct)
    {
      XmlElement nodeStruct = AppendToLastParent("structure");
      SetAttribute(nodeStruct, "id", a_struct.Id);
      SetAttribute(nodeStruct, "name", a_struct.Name);
      SetDescription(nodeStruct, a_struct.Description);

      XmlNode node = nodeStruct.AppendChild(CreateNode("definition"));
      // A structure with no items gets an empty "block-item-list", which the reader requires.
      PushLastParentNode(node);

      return true;
    }

    public override bool VisitTextListStart(IOptfileElementMapListRO a_textList)
    {
      XmlNode nodeTexts = SelectNode("pmp:texts");
      PushLastParentNode(nodeTexts);
      return true;
    }

    /// <summary>
    /// Only id and name go into the XML; the text body goes to the composer under the text's name.
    /// Returning false means the text's children are not visited and nothing is pushed, so there is
    /// no matching pop.
    /// </summary>
    public override bool VisitTextStart(ITextRO a_text)
    {
      XmlElement nodeText = AppendToLastParent("text");
      SetAttribute(nodeText, "id", a_text.Id);
      SetAttribute(nodeText, "name", a_text.Name);

      m_composer.SetText(a_text.Name, a_text.Text);

      return false;
    }

    public override bool VisitHelpDocumentListStart(IOptfileElementMapListRO a_helpDocumentList)
    {
      XmlNode nodeHelpDocuments = SelectNode("pmp:help-documents");
      PushLastParentNode(nodeHelpDocuments);
      return true;
    }

    /// <summary>
    /// Records the help document in the XML and hands its HTML to the composer, keyed by name. Help
    /// images below do the same with image data.
    /// </summary>
    public override void VisitHelpDocument(IHelpDocumentRO a_helpDocument)
    {
      XmlElement nodeHelpDocument = AppendToLastParent("help-document");
      SetAttribute(nodeHelpDocument, "id", a_helpDocument.Id);
      SetAttribute(nodeHelpDocument, "name", a_helpDocument.Name);

      m_composer.SetHelpDocument(a_helpDocument.Name, a_helpDocument.HtmlText);
    }

    public override bool VisitHelpImageListStart(IOptfileElementMapListRO a_helpImageList)
    {
      XmlNode nodeHelpImages = SelectNode("pmp:help-images");
      PushLastParentNode(nodeHelpImages);
      return true;
    }

    public override void VisitHelpImage(IHelpImageRO a_helpImage)
    {
      XmlElement nodeHelpImage = AppendToLastParent("help-image");
      SetAttribute(nodeHelpImage, "id", a_helpImage.Id);
      SetAttribute(nodeHelpImage, "name", a_helpImage.Name);

      m_composer.SetHelpImage(a_helpImage.Name, a_helpImage.Image);
    }

    public override void VisitTableListEnd(IOptfileElementMapListRO a_tableList)
    {
      PopParentNode();
    }

    public override bool VisitTableListStart(IOptfileElementMapListRO a_tableList)
    {
      XmlNode nodeTables = SelectNode("pmp:tables");
      PushLastParentNode(nodeTables);
      return true;
    }

    /// <summary>
    /// Pops from the table element back to the tables element.
    /// </summary>
    public override void VisitTableEnd(ITableRO a_table)
    {
      PopParentNode();
    }

    /// <summary>
    /// Writes all table settings, and the configuration reference id only when one is set. It then
    /// makes the table current, so its column list and blocks nest inside it.
    /// </summary>
    public override bool VisitTableStart(ITableRO a_table)
    {
      XmlElement tableNode = AppendToLastParent("table");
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
      if (a_table.ConfigurationReference != null)
        SetAttribute(tableNode, "configReference", a_table.ConfigurationReference.Id);

      SetDescription(tableNode, a_table.Description);

      PushLastParentNode(tableNode);

      return true;
    }

    /// <summary>
    /// Each block item list is appended under the current element and becomes current, so the items
    /// that follow nest inside it.
    /// </summary>
    public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_list)
    {
      XmlNode cmdItemList = AppendToLastParent("block-item-list");
      PushLastParentNode(cmdItemList);

      return true;
    }



    /// <summary>
    /// Columns go into a column-list under the current table.
    /// </summary>
    public override bool VisitColumnListStart(IOptfileElementArrayListRO a_list)
    {
      XmlNode cmdItemList = AppendToLastParent("column-list");
      PushLastParentNode(cmdItemList);

      return true;
    }

    public override void VisitColumnListEnd(IOptfileElementArrayListRO a_list)
    {
      PopParentNode();
    }

    /// <summary>
    /// Prefix and postfix are omitted when empty. The column is pushed, so its value holder's
    /// item-value element nests inside it.
    /// </summary>
    public override bool VisitColumnStart(IColumnRO a_item)
    {
      XmlElement columnNode = AppendToLastParent("column");
      SetAttribute(columnNode, "name", a_item.Name);
      SetAttribute(columnNode, "caption", a_item.Caption);
      SetAttributeOptional(columnNode, "prefix", a_item.Prefix);
      SetAttributeOptional(columnNode, "postfix", a_item.Postfix);
      SetAttribute(columnNode, "outputTotal", a_item.OutputTotal);
      SetAttribute(columnNode, "alignment", a_item.Alignment);
      SetAttribute(columnNode, "sortBy", a_item.SortBy);
      PushLastParentNode(columnNode);

      return true;
    }

    /// <summary>
    /// Column value holders write the same item-value element as block parameter holders.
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
    /// origin holds the substitution's id, and replacement holds its value.
    /// </summary>
    public override void VisitCharacterSubstitution(ICharacterSubstitutionRO a_item)
    {
      XmlElement substitutionNode = AppendToLastParent("substitution-entry");
      SetAttribute(substitutionNode, "origin", a_item.Id);
      SetAttribute(substitutionNode, "replacement", a_item.Value);
    }

    /// <summary>
    /// Writes the international-character flag on the substitution config element and makes that
    /// element current, so each entry is appended under it.
    /// </summary>
    public override bool VisitCharacterSubstitutionListStart(ICharacterSubstitutionListRO a_list)
    {
      XmlElement substitutionNode = SelectConfigNode("pmp:config-substitution-table");
      SetAttribute(substitutionNode, "removeInternationalCharacters", a_list.RemoveInternationalCharacters);
      PushLastParentNode(substitutionNode);
      return true;
    }

    public override void VisitCharacterSubstitutionListEnd(ICharacterSubstitutionListRO a_list)
    {
      PopParentNode();
    }

    /// <summary>
    /// An empty list returns false before any push, so the config element is left untouched.
    /// </summary>
    public override bool VisitRunTimeEventListStart(IOptfileElementMapListRO a_list)
    {
      if (a_list.Count == 0)
        return false;

      XmlElement runTimeNode = SelectConfigNode("pmp:config-pp-events");
      PushLastParentNode(runTimeNode);
      return true;
    }

    public override void VisitRunTimeEventListEnd(IOptfileElementMapListRO a_list)
    {
      PopParentNode();
    }

    /// <summary>
    /// Events whose value is Message are not written; all other events record their id and level.
    /// </summary>
    public override void VisitRunTimeEvent(IRunTimeEventRO a_item)
    {
      if (a_item.Value == eRuntimeEventValue.Message)
        return;

      XmlElement runTimeNode = AppendToLastParent("pp-event");
      SetAttribute(runTimeNode, "id", a_item.Id);
      SetAttribute(runTimeNode, "level", a_item.Level);
    }

    public override bool VisitTranslationListStart(ITranslationListRO a_list)
    {
      return true;
    }

    public override void VisitTranslationListEnd(ITranslationListRO a_list)
    {
    }

    /// <summary>
    /// Translations are not stored in the XML; each language's contents go straight to the
    /// composer.
    /// </summary>
    public override void VisitTranslation(ITranslationRO a_obj)
    {
      m_composer.SetTranslation(a_obj.LanguageId, a_obj.Contents);
    }

    public override bool VisitBlockListStart(IOptfileElementArrayListRO a_list)
    {
      return true;
    }

    /// <summary>
    /// disabled and blockType appear only when they differ from the default, so a standard enabled
    /// block is a bare element.
    /// </summary>
    public override bool VisitBlockStart(IBlockRO a_list)
    {
      XmlElement blockNode = AppendToLastParent("block");

      if (a_list.Disabled)
        SetAttribute(blockNode, "disabled", "true");

      if (a_list.BlockType != eBlockType.Standard)
        SetAttribute(blockNode, "blockType", a_list.BlockType.ToString());

      PushLastParentNode(blockNode);

      return true;
    }

    public override void VisitBlockEnd(IBlockRO a_list)
    {
      PopParentNode();
    }

    /// <summary>
    /// A nested command refers to its target by id. advanced is always written.
    /// </summary>
    public override void VisitBlockNestedCommand(IBlockNestedCommandRO a_item)
    {
      XmlElement nestedCommandNode = AppendToLastParent("block-cmd");
      if (a_item.Disabled)
        SetAttribute(nestedCommandNode, "disabled", "true");
      SetAttribute(nestedCommandNode, "id", a_item.Reference.Id);
      SetAttribute(nestedCommandNode, "advanced", a_item.AdvancedMode);
    }

    public override void VisitBlockNestedText(IBlockNestedTextRO a_item)
    {
      XmlElement nestedTextNode = AppendToLastParent("block-nested-text");
      if (a_item.Disabled)
        SetAttribute(nestedTextNode, "disabled", "true");
      SetAttribute(nestedTextNode, "id", a_item.Reference.Id);
    }

    public override void VisitBlockDescription(IBlockDescriptionRO a_item)
    {
      XmlElement nestedTextNode = AppendToLastParent("block-description");
      SetAttribute(nestedTextNode, "html-text", a_item.HtmlText);
    }

    public override void VisitBlockItemParameterEnd(IBlockItemParameterRO a_item)
    {
      PopParentNode();
    }

    /// <summary>
    /// Writes only the settings that differ from their defaults, so a plain item carries just its
    /// id. incremental applies only to real parameters. Prefix and postfix are written whenever
    /// they are not null, so an empty string is kept, unlike with SetAttributeOptional. The element
    /// is pushed so its value holder nests inside it.
    /// </summary>
    public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
    {
      XmlElement parameterNode = AppendToLastParent("cmd-item-param");
      SetAttribute(parameterNode, "id", a_item.Reference.Id);
      if (a_item.OutputToTape != eOutputToTape.AsInFormat)
        SetAttribute(parameterNode, "outputToTape", a_item.OutputToTape);
      if (a_item.Dependency != eDependency.AsInFormat)
        SetAttribute(parameterNode, "dependency", a_item.Dependency);
      if (a_item.OutputNext != eOutputNext.Ignore)
        SetAttribute(parameterNode, "outputNext", a_item.OutputNext);
      if (a_item.CoordinateSystem != eCoordinateSystem.Active)
        SetAttribute(parameterNode, "coordinateSystem", a_item.CoordinateSystem);
      if (a_item.PositionType != eBlockItemPosition.Inline)
      {
        SetAttribute(parameterNode, "posType", a_item.PositionType);
        SetAttribute(parameterNode, "posValue", a_item.PositionValue);
      }
      if ((a_item.Reference.ValueType == eValueType.Real) && (a_item.Incremental != eIncrementality.AsInParameter))
        SetAttribute(parameterNode, "incremental", a_item.Incremental);
      if (a_item.Prefix != null)
        SetAttribute(parameterNode, "prefix", a_item.Prefix);
      if (a_item.Postfix != null)
        SetAttribute(parameterNode, "postfix", a_item.Postfix);
      if (a_item.Translate)
        SetAttribute(parameterNode, "translate", a_item.Translate);
      PushLastParentNode(parameterNode);

      return true;
    }

    /// <summary>
    /// Writes the holder's type and its value as text. For a parameter reference, the value is
    /// replaced by the referenced parameter's id. ToString is called first, so Value must not be
    /// null even for parameter references.
    /// </summary>
    public void VisitParameterValueHolderBase(IParameterValueHolderRO a_holder)
    {
      XmlElement valueNode = AppendToLastParent("item-value");
      SetAttribute(valueNode, "type", a_holder.Type);
      string value = a_holder.Value.ToString();
      if (a_holder.Type == eParameterValueHolderType.Parameter)
        value = (a_holder.Value as domParameterBase).Id;
      SetAttribute(valueNode, "value", value);
    }

    /// <summary>
    /// Chooses the conversion from the referenced parameter's value type. Real and Duration go
    /// through double, and Integer through int, both in the invariant culture, so a value of 3.0 is
    /// written as "3". Date and Time go through the object overload as a DateTime. The parent must
    /// be a domBlockItemParameter.
    /// </summary>
    public override void VisitParameterValueHolderExplicit(IParameterValueHolderRO a_holder)
    {
      XmlElement valueNode = AppendToLastParent("item-value");
      SetAttribute(valueNode, "type", a_holder.Type);
      eValueType type = (a_holder.Parent as domBlockItemParameter).Reference.ValueType;
      if (type == eValueType.Real || type == eValueType.Duration)
        SetAttribute(valueNode, "value", Convert.ToDouble(a_holder.Value, CultureInfo.InvariantCulture));
      else if (type == eValueType.Integer)
        SetAttribute(valueNode, "value", Convert.ToInt32(a_holder.Value, CultureInfo.InvariantCulture));
      else if (type == eValueType.Date || type == eValueType.Time)
        SetAttribute(valueNode, "value", Convert.ToDateTime(a_holder.Value));
      else
        SetAttribute(valueNode, "value", a_holder.Value);
    }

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
      XmlElement structureNode = AppendToLastParent("cmd-item-struct");
      SetAttribute(structureNode, "id", a_item.Reference.Id);
    }

    /// <summary>
    /// tableItemType records the table output mode, and disabled is written only when set.
    /// </summary>
    public override void VisitBlockTable(IBlockTableRO a_item)
    {
      XmlElement tableNode = AppendToLastParent("block-table");
      if (a_item.Disabled)
        SetAttribute(tableNode, "disabled", "true");
      SetAttribute(tableNode, "id", a_item.Reference.Id);
      SetAttribute(tableNode, "tableItemType", a_item.TableOutputMode);
    }

    public override void VisitBlockItemTextEnd(IBlockItemTextRO a_item)
    {
      PopParentNode();
    }

    /// <summary>
    /// Unlike parameter items, dependency and outputToTape are always written. translate is written
    /// only when true, and position only when not inline. The element is pushed so its links can
    /// nest inside it.
    /// </summary>
    public override bool VisitBlockItemTextStart(IBlockItemTextRO a_item)
    {
      XmlElement textNode = AppendToLastParent("cmd-item-text");
      SetAttribute(textNode, "text", a_item.Text);
      SetAttribute(textNode, "dependency", a_item.Dependency);
      SetAttribute(textNode, "outputToTape", a_item.OutputToTape);
      if (a_item.Translate)
        SetAttribute(textNode, "translate", a_item.Translate);
      if (a_item.PositionType != eBlockItemPosition.Inline)
      {
        SetAttribute(textNode, "posType", a_item.PositionType);
        SetAttribute(textNode, "posValue", a_item.PositionValue);
      }
      PushLastParentNode(textNode);

      return true;
    }

    /// <summary>
    /// positive records the link's polarity, using the overload that matches its type.
    /// </summary>
    public override void VisitLink(ILinkRO a_link)
    {
      XmlElement linkNode = AppendToLastParent("item-link");
      SetAttribute(linkNode, "id", a_link.Id);
      SetAttribute(linkNode, "positive", a_link.Positive);
    }

    public override void VisitLinkListEnd(IOptfileElementMapListRO a_links)
    {
      PopParentNode();
    }

    /// <summary>
    /// An empty link list returns false and adds no item-links element, so items without links stay
    /// bare.
    /// </summary>
    public override bool VisitLinkListStart(IOptfileElementMapListRO a_links)
    {
      if (a_links.Count == 0)
        return false;

      XmlElement linkNode = AppendToLastParent("item-links");
      PushLastParentNode(linkNode);
      return true;
    }

    /// <summary>
    /// Comment start and end markers are empty elements, and nothing is pushed for them.
    /// </summary>
    public override void VisitBlockItemCommentStart(IBlockItemCommentStartRO a_comment)
    {
      XmlElement linkNode = AppendToLastParent("cmd-item-comment-start");
    }

    public override void VisitBlockItemCommentEnd(IBlockItemCommentEndRO a_comment)
    {
      XmlElement linkNode = AppendToLastParent("cmd-item-comment-end");
    }

    /// <summary>
    /// Condition markers are flat siblings inside the block rather than nesting elements. The if
    /// and else-if markers carry their expression.
    /// </summary>
    public override void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
    {
      XmlElement blockConditionIfNode = AppendToLastParent("block-condition-marker-if");
      SetAttribute(blockConditionIfNode, "expression", a_item.Expression);
      if (a_item.Disabled)
        SetAttribute(blockConditionIfNode, "disabled", "true");
    }

    public override void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
    {
      XmlElement blockConditionIfNode = AppendToLastParent("block-condition-marker-else-if");
      SetAttribute(blockConditionIfNode, "expression", a_item.Expression);
      if (a_item.Disabled)
        SetAttribute(blockConditionIfNode, "disabled", "true");
    }

    public override void VisitBlockConditionMarkerElse(IBlockConditionMarkerElseRO a_item)
    {
      XmlElement blockConditionNode = AppendToLastParent("block-condition-marker-else");
      if (a_item.Disabled)
        SetAttribute(blockConditionNode, "disabled", "true");
    }

    public override void VisitBlockConditionMarkerEndIf(IBlockConditionMarkerEndIfRO a_item)
    {
      XmlElement blockConditionNode = AppendToLastParent("block-condition-marker-end-if");
      if (a_item.Disabled)
        SetAttribute(blockConditionNode, "disabled", "true");
    }

    /// <summary>
    /// Null and empty values both leave the attribute out, so an empty string cannot be stored
    /// through this method. The method is virtual, so a derived writer can change the rule.
    /// </summary>
    protected virtual void SetAttributeOptional(XmlElement a_node, string a_name, string a_value)
    {
      if (!String.IsNullOrEmpty(a_value))
        a_node.SetAttribute(a_name, a_value);
    }
    #endregion
  }
}
