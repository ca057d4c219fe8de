/*
 * Turns an in-memory option-file model into XML by acting as a visitor over it. Write loads two
 * template documents from resources, a main document and an info document, stamps the header
 * version, and calls Accept on the model. The Visit callbacks then fill in attributes and child
 * elements. Nested elements are built around one current element: Start methods push it with
 * PushLastParentNode, End methods move it to its DOM parent, and AppendToLastParent adds children
 * under it. Configuration visits skip that current element and write into fixed nodes found by
 * XPath. When the traversal ends, the composer receives both documents, and each satellite of a
 * non-satellite file is written by a fresh writer into its own satellite composer.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.CommonResources.Properties;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
	public class domOptfileWriter2013R2 : domOptfileExportWriterBase
	{
		/// <summary>
		/// File-format number written into the header version and the info version attributes
		/// through CurrentVersionAsString.
		/// </summary>
		public const int CurrentVersion = 3137;
		/// <summary>
		/// Info document and its namespace manager, rebuilt on every Write call. The manager is
		/// separate from m_namespaceManager because it must use the info document's own NameTable.
		/// </summary>
		protected XmlDocument m_infoDoc = null;
		protected XmlNamespaceManager m_infoNsManager = null;

		public domOptfileWriter2013R2()
		{
			// Assigned to the base Version property, which is separate from CurrentVersion, the
			// value that goes into the written XML.
			Version = new Version("6.5.3168.0");
		}

		/// <summary>
		/// The element that AppendToLastParent adds to. It changes only through PushLastParentNode
		/// and PopParentNode.
		/// </summary>
		protected XmlElement LastParentNode
		{
			get
			{
				return m_lastParentNode;
			}
		}

		public override string StringVersion
		{
			get
			{
				return "v2013 R2";
			}
		}

		/// <summary>
		/// Creates the element with CreateNode and appends it under the current element, but does
		/// not push it. Callers that want to nest further must pass the result to
		/// PushLastParentNode.
		/// </summary>
		protected XmlElement AppendToLastParent(string a_name)
		{
			var newNode = CreateNode(a_name);
			LastParentNode.AppendChild(newNode);
			return newNode;
		}

		/// <summary>
		/// Puts commas between the first four characters of CurrentVersion. For example, 3137 gives
		/// "3,1,3,7". This assumes the number has at least four decimal digits.
		/// </summary>
		public static string CurrentVersionAsString
		{
			get
			{
				var currentVersion = CurrentVersion.ToString();
				return String.Format("{0},{1},{2},{3}", currentVersion[0], currentVersion[1], currentVersion[2], currentVersion[3]);
			}
		}

		public eContext Context
		{
			get
			{
				return eContext.Init | eContext.Init_UINT |
					eContext.UserP;
			}
		}

		/// <summary>
		/// The order of steps matters. Each namespace manager must have "pmp" registered before any
		/// SelectNode call, because every XPath used here carries that prefix. The configuration
		/// node and the header version must be set up before Accept starts the visit callbacks. The
		/// composer receives the documents only after the traversal has finished building them.
		/// </summary>
		public override void Write(domOptfile a_optFile, string a_fileName, IOptfileDataComposer a_composer)
		{
			m_optFile = a_optFile;
			// The model is prepared before any XML is built, so the visit callbacks see its
			// prepared state.
			PrepareOptfileToExport(m_optFile);
			m_composer = a_composer;
			m_infoDoc = new XmlDocument();
			// Both documents start from fresh template copies on each call, so attributes from an
			// earlier Write never carry over.
			m_infoDoc.LoadXml(Properties.Resources.EmptyInfoXml);
			m_infoNsManager = new XmlNamespaceManager(m_infoDoc.NameTable);
            m_infoNsManager.AddNamespace("pmp", @"urn:dorvitro");
			m_document = new XmlDocument();
			m_document.LoadXml(Properties.Resources.EmptyOptfileXml2013R2);
			m_namespaceManager = new XmlNamespaceManager(m_document.NameTable);
			m_namespaceManager.AddNamespace("pmp", @"urn:dorvitro");
			// The configuration element is cached before the traversal so that configuration
			// visits have it available.
			m_nodeConfig = SelectNode("pmp:configuration");
			var headerVersionNode = SelectNode("pmp:header/pmp:version");
			SetAttribute(headerVersionNode, "value", CurrentVersionAsString);
			SetAttribute(headerVersionNode, "pmpost", a_optFile.FileCreatorVersion);
			// Accept drives all the Visit callbacks below. They write into m_document and
			// m_infoDoc through the shared current element.
			a_optFile.Accept(this);
			m_composer.SetData(m_document);
			m_composer.SetInfo(m_infoDoc);
		}

		/// <summary>
		/// Always returns a domOptfileDataComposerPmoptz2, whatever optfile is passed in.
		/// </summary>
		public override IOptfileDataComposer CreateComposer(domOptfile a_optfile)
		{
			return new domOptfileDataComposerPmoptz2();
		}

		/// <summary>
		/// Convenience overload. It runs the full Write with a domOptfileDataComposerNull and
		/// returns only the main document. The file name is null when the optfile has no File.
		/// </summary>
		public override XmlDocument Write(domOptfile a_optFile)
		{
			Write(a_optFile, a_optFile.File != null ? a_optFile.File.FullName : null, new domOptfileExportWriterBase.domOptfileDataComposerNull());
			return m_document;
		}

		/// <summary>
		/// Appends a suffix to a_baseString. For the 3+2 and mxs preset types the suffix is fixed,
		/// and the preset's flags are ignored. For any other type it is three letters, one each for
		/// WorkplaneTransformation, RTCP and ToolLengthCompensation, where "n" means true and "f"
		/// means false. For example, "acc_cfg_3axis_" with true, false, true gives
		/// "acc_cfg_3axis_nfn".
		/// </summary>
		protected string GetAccPresetString(IAccPresetRO a_preset, eAccPresetType a_type, string a_baseString)
		{
			var result = a_baseString;
			switch (a_type)
			{
				case eAccPresetType.PresetAs3plus2:
					result += "3+2";
					break;
				case eAccPresetType.PresetAsMxs:
					result += "mxs";
					break;
				default:
					result += a_preset.WorkplaneTransformation ? "n" : "f";
					result += a_preset.RTCP ? "n" : "f";
					result += a_preset.ToolLengthCompensation ? "n" : "f";
					break;
			}
			return result;
		}

		/// <summary>
		/// Goes through SetAttributeOptional, so a null or empty description adds no attribute.
		/// </summary>
		protected void SetDescription(XmlElement a_node, string a_description)
		{
			SetAttributeOptional(a_node, "description", a_description);
		}

		/// <summary>
		/// Moves to the DOM parent of the current element rather than back to whatever was current
		/// before the last push. After pushing a node taken from SelectNode, popping therefore
		/// lands on that node's parent in the template. If the parent is not an element, for
		/// example the document itself, the current element becomes null.
		/// </summary>
		public void PopParentNode()
		{
			m_lastParentNode = LastParentNode.ParentNode as XmlElement;
		}

		public override void VisitOptfileEnd(IOptfileRO a_optfile)
		{
			// Only a main file writes satellites, so satellites are written one level deep and
			// never recursively.
			if (a_optfile.IsSatellite)
				return;
			// Each satellite gets a new writer instance, so its documents and current element
			// never touch this writer's state. Its data goes to the composer that
			// GetSatelliteComposer returns for the satellite's Id.
			foreach (var satellite in (a_optfile as domOptfile).OptfileSatellites.Values)
				new domOptfileWriter2013R2().Write(satellite, String.Empty, this.m_composer.GetSatelliteComposer(satellite.Id));
		}

		public override bool VisitOptfileStart(IOptfileRO a_optfile)
		{
			// CheckFreeKinematics runs before anything is written for the file.
			CheckFreeKinematics(a_optfile);
			var node = SelectConfigNode("pmp:config-merge-output-with-parent");
			SetAttribute(node, "value", a_optfile.MergeOutputWithParent);
			return true;
		}

		public override void VisitCommandGenericEnd(ICommandGenericRO a_cmd)
		{
			// Two pops undo the two pushes made for a generic command: the "command" element and
			// its "definition" child.
			PopParentNode();
			PopParentNode();
		}

		/// <summary>
		/// Expects the command element to be current already. It writes the shared command
		/// attributes there, then pushes a new "definition" child, so after this call the current
		/// element is one level deeper than the command.
		/// </summary>
		public void VisitCommandBase(domCommandBase a_cmd)
		{
			var commandNode = LastParentNode;
			SetAttributeOptional(commandNode, "advResponse", a_cmd.Advanced);
			SetAttribute(commandNode, "id", a_cmd.Id);
			SetAttribute(commandNode, "state", a_cmd.State);
			SetAttributeOptional(commandNode, "disallowedMessage", a_cmd.DisallowedMessage);
			SetDescription(commandNode, a_cmd.Description);
			PushLastParentNode(AppendToLastParent("definition"));
		}

		protected virtual bool IsNeedCommandOutput(ICommandGenericRO a_cmd)
		{
			// "SP" is always written. Any other command is written only if it has blocks, a
			// non-blank Advanced or Description, or a State that differs from the factory
			// prototype with the same Id. So a command identical to its prototype in these
			// respects produces no XML.
			return a_cmd.Id == "SP" ? true : !a_cmd.Blocks.IsEmpty || !String.IsNullOrWhiteSpace(a_cmd.Advanced) || !String.IsNullOrWhiteSpace(a_cmd.Description)
				|| !(a_cmd.State == domFactory<domCommandFactory>.Instance.Prototypes[a_cmd.Id].State);
		}

		public override bool VisitCommandGenericStart(ICommandGenericRO a_cmd)
		{
			// A command that is skipped pushes nothing, so the current element stays where it was.
			if (!IsNeedCommandOutput(a_cmd))
				return false;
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
			// Pushes the fixed commands element from the template. The matching pop then moves to
			// that element's parent.
			PushLastParentNode(SelectNode("pmp:commands"));
			return true;
		}

		public override void VisitCommandUserEnd(ICommandUserRO a_cmd)
		{
			PopParentNode();
			PopParentNode();
		}

		/// <summary>
		/// The "user-command" element is pushed, and VisitCommandBase then pushes its "definition",
		/// so VisitCommandUserEnd pops twice.
		/// </summary>
		public override bool VisitCommandUserStart(ICommandUserRO a_cmd)
		{
			var commandNode = AppendToLastParent("user-command");
			SetAttribute(commandNode, "name", a_cmd.Name);
			PushLastParentNode(commandNode);
			VisitCommandBase(a_cmd as domCommandBase);
			return true;
		}

		public override void VisitAcc(IAccRO a_obj)
		{
			var configNode = SelectConfigNode("pmp:config-automatic-coordinate-control");
			SetAttribute(configNode, "accEnable", a_obj.Enabled);
			// The model object must be a domAcc, because the active profile is read through that
			// type.
			var activeProfileType = (a_obj as domAcc).ActiveProfile.Type;
			var presetString = String.Empty;
			// A profile type not listed here leaves presetString empty, and accPreset is then
			// written as an empty string.
			switch (activeProfileType)
			{
				case eAccProfileType.Axis3:
					presetString = "acc_preset_3axis";
					break;
				case eAccProfileType.MultiAxisNoRtcp:
					presetString = "acc_preset_mxs";
					break;
				case eAccProfileType.MultiAxisRtcp:
					presetString = "acc_preset_mxs_rtcp";
					break;
				case eAccProfileType.MultiAxisRtcp3plus2:
					presetString = "acc_preset_mxs_rtcp_wp";
					break;
			}
			SetAttribute(configNode, "accPreset", presetString);
			SetAttribute(configNode, "cfg3axis", GetAccPresetString(a_obj.Preset3axis, a_obj.Preset3axisType, "acc_cfg_3axis_"));
			SetAttribute(configNode, "cfg3plus2", GetAccPresetString(a_obj.Preset3plus2, a_obj.Preset3plus2axisType, "acc_cfg_3plus2_"));
			SetAttribute(configNode, "cfgMultiaxis", GetAccPresetString(a_obj.Preset5axis, a_obj.Preset5axisType, "acc_cfg_multiaxis_"));
			SetAttribute(configNode, "smartAxisModeDetection", a_obj.SmartAxisModeDetection);
			// Machine attach point settings also come from the ACC object but go into a separate
			// configuration node.
			configNode = SelectConfigNode("pmp:config-machine-attach-point");
			SetAttribute(configNode, "mapoPointType", a_obj.MachineAttachPoint);
			SetAttribute(configNode, "mapo3AxisTT", a_obj.Mapo3AxisToolTip);
		}

		public override void VisitArcsSplines(IArcsSplinesRO a_obj)
		{
			var configNode = SelectConfigNode("pmp:config-circular");
			SetAttribute(configNode, "interpolation_xy", a_obj.Enabled3AxisXY);
			SetAttribute(configNode, "interpolation_xz", a_obj.Enabled3AxisXZ);
			SetAttribute(configNode, "interpolation_yz", a_obj.Enabled3AxisYZ);
			SetAttribute(configNode, "interp_3p2_wp_xy", a_obj.Enabled3plus2WpXY);
			SetAttribute(configNode, "interp_3p2_wp_xz", a_obj.Enabled3plus2WpXZ);
			SetAttribute(configNode, "interp_3p2_wp_yz", a_obj.Enabled3plus2WpYZ);
			SetAttribute(configNode, "interp_3p2_mxs_xy", a_obj.Enabled3plus2MxsXY);
			SetAttribute(configNode, "interp_3p2_mxs_xz", a_obj.Enabled3plus2MxsXZ);
			SetAttribute(configNode, "interp_3p2_mxs_yz", a_obj.Enabled3plus2MxsYZ);
			SetAttribute(configNode, "quadrant", a_obj.QuadrantSplit);
			SetAttribute(configNode, "linSource", a_obj.InternalLinearisation);
			SetAttribute(configNode, "minRadius", a_obj.MinRadius);
			SetAttribute(configNode, "maxRadius", a_obj.MaxRadius);
			SetAttribute(configNode, "minHeight", a_obj.MinHeight);
			SetAttribute(configNode, "supportArbitraryArcs", a_obj.ArbitraryPlaneArcsSupported);
			SetAttribute(configNode, "fullCircleSupport", a_obj.FullCircleSupport);
			SetAttribute(configNode, "arcPlanarTolerance", a_obj.ArcPlanarTolerance);
			SetAttribute(configNode, "angleStyle", a_obj.ArcAngleStyle);
			SetAttribute(configNode, "helicalSupport", a_obj.HelicalSupport);
			configNode = SelectConfigNode("pmp:config-spline");
			SetAttribute(configNode, "mode", a_obj.SplineMode);
		}

		public override bool VisitCannedCyclesStart(ICannedCyclesRO a_obj)
		{
			// Writes only configuration attributes and pushes nothing, so no matching pop is
			// needed.
			var configNode = SelectConfigNode("pmp:config-multiaxis-drilling");
			SetAttribute(configNode, "mxsDrillEnable", a_obj.MultiaxisDrilling);
			SetAttribute(configNode, "mxsVerticalDrilling", a_obj.VerticalDrilling);
			configNode = SelectConfigNode("pmp:config-drill-setup");
			SetAttribute(configNode, "position", a_obj.SetupPosition);
			return true;
		}

		public override void VisitSupportedCycles(ISupportedCyclesCollectionRO a_obj)
		{
			var listNode = SelectConfigNode("pmp:config-cycle-supported");
			// Iterates every eCycleType value rather than the collection's own entries, so every
			// value except the two turning cycles below gets a "cycle" element with its supported
			// flag.
			foreach (eCycleType cycleType in Enum.GetValues(typeof(eCycleType)))
			{
				// The two turning stock-removal cycles get no element. Each one is reported
				// through SendMessage with message s97202002 and its localised enum description.
				if (cycleType == eCycleType.TURNING_SIDE_STOCK_REMOVAL_CYCLE || cycleType == eCycleType.TURNING_FACE_STOCK_REMOVAL_CYCLE)
				{
					domOptfileExportWriterList.SendMessage(Notifier, this, Strings.s97202002, domEnumConverterBase<DescriptionLocalisedAttribute>.GetString(typeof(eCycleType), cycleType));
					continue;
				}
				// Each cycle element is created directly in the "pmp" namespace and appended to
				// the configuration node, not to the current element.
				var node = m_document.CreateElement("pmp", "cycle", m_namespaceManager.LookupNamespace("pmp"));
				SetAttribute(node, "id", cycleType);
				SetAttribute(node, "supported", a_obj[cycleType]);
				listNode.AppendChild(node);
			}
		}

		public override void VisitGeneral(IGeneralRO a_obj)
		{
			var configNode = SelectConfigNode("pmp:config-units");
			SetAttribute(configNode, "linear", a_obj.UnitsLinear);
			SetAttribute(configNode, "optfileLinear", a_obj.OptfileUnitsLinear);
			SetAttribute(configNode, "angular", a_obj.UnitsAngular);
			SetAttribute(configNode, "optfileAngular", a_obj.OptfileUnitsAngular);
			configNode = SelectConfigNode("pmp:config-number-formatting");
			SetAttribute(configNode, "decimalSeparator", a_obj.DecimalSeparator);
			SetAttribute(configNode, "exponentLetter", a_obj.ExponentLetter);
			configNode = SelectConfigNode("pmp:config-frame-format");
			SetAttribute(configNode, "itemSeparator", a_obj.BlockItemSeparator);
			SetAttribute(configNode, "lineEnd", a_obj.BlockEnd);
			SetAttribute(configNode, "trimLeadingSpaces", a_obj.TrimLeadingSpaces);
			configNode = SelectConfigNode("pmp:config-frame-number");
			SetAttribute(configNode, "output", a_obj.BlockNumberOutput);
			SetAttribute(configNode, "outputForNestedTexts", a_obj.BlockNumberOutputForNestedTexts);
			SetAttribute(configNode, "outputForTables", a_obj.BlockNumberOutputForTables);
			SetAttribute(configNode, "start", a_obj.BlockNumberMin);
			SetAttribute(configNode, "end", a_obj.BlockNumberMax);
			SetAttribute(configNode, "step", a_obj.BlockNumberIncrement);
			SetAttribute(configNode, "outputEach", a_obj.OutputBlockNumberEach);
			configNode = SelectConfigNode("pmp:config-joinup");
			SetAttribute(configNode, "enableJoinupMovesBeforeTC", a_obj.JoinUpBeforeToolChange);
			SetAttribute(configNode, "enableJoinupMovesAfterTC", a_obj.JoinUpAfterToolChange);
			SetAttribute(configNode, "enableJoinupMovesNoTC", a_obj.JoinUpNoToolChange);
			configNode = SelectConfigNode("pmp:config-nc-file-extension");
			SetAttribute(configNode, "value", a_obj.OutputFileExtension);
			configNode = SelectConfigNode("pmp:config-nc-file-mask");
			SetAttribute(configNode, "value", a_obj.OutputNameTemplate);
			configNode = SelectConfigNode("pmp:config-feedrates");
			SetAttribute(configNode, "min", a_obj.FeedrateMin);
			SetAttribute(configNode, "maxRapid", a_obj.FeedrateMaxRapid);
			SetAttribute(configNode, "maxCutting", a_obj.FeedrateMaxCutting);
			SetAttribute(configNode, "maxSpindleSpeed", a_obj.SpindleSpeedMax);
			SetAttribute(configNode, "maxInverseTime", a_obj.FeedrateMaxInverseTime);
			SetAttribute(configNode, "useAdvInverseTime", a_obj.FeedrateUseAdvInverseTime);
			SetAttribute(configNode, "restrictiveCoefficient", a_obj.FeedrateRestrictiveCoeff);
			configNode = SelectConfigNode("pmp:config-format");
			SetAttribute(configNode, "time", a_obj.TimeFormat);
			SetAttribute(configNode, "date", a_obj.DateFormat);
			SetAttribute(configNode, "duration", a_obj.DurationFormat);
			SetAttribute(configNode, "textCase", a_obj.TextCase);
			configNode = SelectConfigNode("pmp:config-comments");
			SetAttribute(configNode, "enable", a_obj.CommentsEnabled);
			SetAttribute(configNode, "startToken", a_obj.CommentsStart);
			SetAttribute(configNode, "endToken", a_obj.CommentsEnd);
			SetAttribute(configNode, "enableMultiLine", a_obj.CommentsEnableMultiLine);
			SetAttribute(configNode, "commentsCase", a_obj.CommentsCase);
			configNode = SelectConfigNode("pmp:config-toolchange");
			SetAttribute(configNode, "allowRepeatedToolChange", a_obj.AllowRepeatedToolChange);
			configNode = SelectConfigNode("pmp:config-splitting");
			// The threshold goes through an explicit int cast before being written.
			SetAttribute(configNode, "length", (int)a_obj.SplitCriterionThreshold);
			// A Manual split criterion is written as None. Every other criterion is written as it
			// is.
			if (a_obj.SplitCriterion == eSplitCriterion.Manual)
				SetAttribute(configNode, "criterion", eSplitCriterion.None);
			else
				SetAttribute(configNode, "criterion", a_obj.SplitCriterion);
			SetAttribute(configNode, "mode", a_obj.SplitMode);
			SetAttribute(configNode, "partPostfix", a_obj.SplitPartPostfix);
			SetAttribute(configNode, "partNumberWidth", a_obj.SplitPartNumberWidth);
			SetAttribute(configNode, "useFirstPostfix", a_obj.UseSplitPostfixForFirstFile);
			configNode = SelectConfigNode("pmp:config-performance");
			SetAttribute(configNode, "xmlAccess", a_obj.AccessToXml);

			// Joins the enum names of the displayed settings with commas. For example, two
			// settings give "A,B". An empty list gives an empty "list" attribute.
			var displayedSettingsString = String.Empty;
			// Casting to domGeneral is needed to reach the parent's setting pages.
			foreach (var setting in ((domGeneral)a_obj).Parent.SettingPages.DisplayedSettings)
			{
				if (!String.IsNullOrEmpty(displayedSettingsString))
					displayedSettingsString += ",";
				displayedSettingsString += Enum.GetName(typeof(eSettings), setting);
			}

			configNode = SelectConfigNode("pmp:config-displayed-settings");
			SetAttribute(configNode, "list", displayedSettingsString);
		}

		public override void VisitDebugTooltipList(IDebugTooltipListRO a_obj)
		{
			// An empty tooltip list leaves the debug configuration node untouched.
			if (a_obj.Count == 0)
				return;
			var rootNode = SelectConfigNode("pmp:config-debug");
			// Puts a comma before every item and then strips the leading commas. For example, "a"
			// and "b" become ",a,b" and then "a,b". Leading empty items disappear along with their
			// commas.
			SetAttribute(rootNode, "tooltips", String.Concat(a_obj.Select(o => "," + o)).TrimStart(','));
		}

		public override void VisitMultiaxis(IMultiaxisRO a_obj)
		{
			var configNode = SelectConfigNode("pmp:config-multiaxis");
			// Both linearization flags come from the same test: true for any Linearisation other
			// than None.
			SetAttribute(configNode, "linearization", a_obj.Linearisation != eLinearisation.None);
			SetAttribute(configNode, "linearizeJoinUpMoves", a_obj.Linearisation != eLinearisation.None);
			SetAttribute(configNode, "resetAxes", a_obj.ResetAxes);
			SetAttribute(configNode, "linearizeFirstMove", a_obj.LineariseFirstMove);
			configNode = SelectConfigNode("pmp:config-multiaxis-feedrate");
			SetAttribute(configNode, "useConstantSurfaceSpeed", a_obj.UseConstantSurfaceSpeed);
			configNode = SelectConfigNode("pmp:config-wp-definition");
			SetAttribute(configNode, "workplaneDefinition", a_obj.WorkplaneDefinition);
			SetAttribute(configNode, "eulerConvention", a_obj.EulerConvention);
			SetAttribute(configNode, "angleStyle", a_obj.EulerAngleStyle);
			SetAttribute(configNode, "workplaneSource", a_obj.WorkplaneSource);
			SetAttribute(configNode, "ignoreShift", a_obj.IgnoreToolpathWorkplaneShift);
			configNode = SelectConfigNode("pmp:config-multiaxis-tolerance");
			SetAttribute(configNode, "specificTolerance", a_obj.UseSpecificTolerance);
			SetAttribute(configNode, "tolerance", a_obj.Tolerance);
		}

		public override void VisitRetractReconfigure(IRetractReconfigureRO a_obj)
		{
			var configNode = SelectConfigNode("pmp:config-retract-reconfig");
			SetAttribute(configNode, "limitMode", a_obj.AngularLimitAction);
			SetAttribute(configNode, "minMode", a_obj.MinRotation);
			SetAttribute(configNode, "rotateLimit", a_obj.RotationsLimit);
			SetAttribute(configNode, "reconfigMode", a_obj.ReconfigureMode);
			SetAttribute(configNode, "withdrawal", a_obj.WithdrawalDistance);
			SetAttribute(configNode, "plungeDistPerc", a_obj.PlungeDistance);
			SetAttribute(configNode, "retractRateMode", a_obj.UseSpecificRetractFeedrate);
			SetAttribute(configNode, "retractRate", a_obj.RetractFeedrateSpecific);
			SetAttribute(configNode, "plungeRateMode", a_obj.UseSpecificPlungeFeedrate);
			SetAttribute(configNode, "plungeRate", a_obj.PlungeFeedrateSpecific);
			SetAttribute(configNode, "lineariseRetractReconfigureMoves", a_obj.LineariseRetractReconfigureMoves);
		}

		public override void VisitFormat(IFormatRO a_format)
		{
			// Appended under the current element, which is the parameters node pushed by
			// VisitFormatListStart.
			var formatNode = AppendToLastParent("format");
			SetAttribute(formatNode, "name", a_format.Name);
			SetAttribute(formatNode, "outputToTape", a_format.OutputToTape);
			SetAttribute(formatNode, "dependency", a_format.Dependency);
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
			// Each zero string is written only when it is non-null, while decimal places and scale
			// are always written.
			if (a_format.Metric.ZeroString != null)
			{
				SetAttribute(formatNode, "mZeroString", a_format.Metric.ZeroString);
			}
			SetAttribute(formatNode, "mDecPlaces", a_format.Metric.DecimalPlaces);
			SetAttribute(formatNode, "mScale", a_format.Metric.ScaleFactor);
			if (a_format.Imperial.ZeroString != null)
			{
				SetAttribute(formatNode, "iZeroString", a_format.Imperial.ZeroString);
			}
			SetAttribute(formatNode, "iDecPlaces", a_format.Imperial.DecimalPlaces);
			SetAttribute(formatNode, "iScale", a_format.Imperial.ScaleFactor);

			SetDescription(formatNode, a_format.Description);
			// The node is recorded under the format's Id so that parameters visited later can be
			// placed inside it through AppendToFormatNode.
			m_formatNodes.Add(a_format.Id, formatNode);
		}

		public override void VisitFormatListEnd(IOptfileElementMapListRO a_list)
		{
			PopParentNode();
		}

		public override bool VisitFormatListStart(IOptfileElementMapListRO a_list)
		{
			// Formats go under the template's parameters element. VisitFormatListEnd pops back to
			// that element's parent.
			PushLastParentNode(SelectNode("pmp:parameters"));
			return true;
		}

		/// <summary>
		/// Sets the key and value with XmlElement.SetAttribute directly, so an empty value is still
		/// written.
		/// </summary>
		public override void VisitStringVariable(IStringVariableRO a_string_variable)
		{
			var node = AppendToLastParent("token");
			node.SetAttribute("key", a_string_variable.Id);
			node.SetAttribute("value", a_string_variable.Value);
		}

		public override bool VisitStringVariableListStart(IStringVariableListRO a_list)
		{
			// The path is resolved from the document root instead of through SelectConfigNode.
			var stringVariablesNode = SelectNode("pmp:configuration/pmp:config-string-variables");
			PushLastParentNode(stringVariablesNode);
			return true;
		}

		public override void VisitStringVariableListEnd(IStringVariableListRO a_list)
		{
			PopParentNode();
		}

		/// <summary>
		/// Fills the info document's root: version, customer, controller, machine and notes nodes
		/// that already exist in the template. It also builds new "created" and "modified"
		/// elements.
		/// </summary>
		public override bool VisitInfoStart(IInfoRO a_info)
		{
			var parentNode = m_infoDoc.DocumentElement;
			var versionNode = SelectNode(parentNode, "pmp:version");
			SetAttribute(versionNode, "file", CurrentVersionAsString);
			SetAttribute(versionNode, "post", (a_info as domInfo).Parent.FileCreatorVersion);
			versionNode = SelectNode(parentNode, "pmp:customer", m_infoNsManager);
			SetAttribute(versionNode, "name", a_info.CustomerName);
			versionNode = SelectNode(parentNode, "pmp:controller", m_infoNsManager);
			SetAttribute(versionNode, "manufacturer", a_info.ControllerManufacturer);
			SetAttribute(versionNode, "series", a_info.ControllerSeries);
			versionNode = SelectNode(parentNode, "pmp:machine", m_infoNsManager);
			SetAttribute(versionNode, "manufacturer", a_info.MachineToolManufacturer);
			SetAttribute(versionNode, "model", a_info.MachineToolModel);
			// The created element is inserted right after "machine", and "modified" right after
			// "created". The resulting order is machine, created, modified.
			versionNode = m_infoDoc.CreateElement("pmp", "created", parentNode.NamespaceURI);
			XmlAttribute attribute = m_infoDoc.CreateAttribute("date");
            // Dates are turned into text with domValueConverter.DateTimeToString, for both the
            // created and the modified dates.
            attribute.Value = domValueConverter.DateTimeToString(a_info.CreatedDate);
			versionNode.SetAttributeNode(attribute);
			attribute = m_infoDoc.CreateAttribute("author");
			attribute.Value = a_info.CreatedBy;
			versionNode.SetAttributeNode(attribute);
			parentNode.InsertAfter(versionNode, SelectNode(parentNode, "pmp:machine", m_infoNsManager));
			versionNode = m_infoDoc.CreateElement("pmp", "modified", parentNode.NamespaceURI);
			attribute = m_infoDoc.CreateAttribute("date");
            attribute.Value = domValueConverter.DateTimeToString(a_info.LastModifiedDate);
			versionNode.SetAttributeNode(attribute);
			attribute = m_infoDoc.CreateAttribute("author");
			attribute.Value = a_info.LastModifiedBy;
			versionNode.SetAttributeNode(attribute);
			parentNode.InsertAfter(versionNode, SelectNode(parentNode, "pmp:created", m_infoNsManager));
			versionNode = SelectNode(parentNode, "pmp:notes", m_infoNsManager);
			SetAttribute(versionNode, "special", a_info.SpecialNotes);
			SetAttribute(versionNode, "text", a_info.CommonNotes);
			return true;
		}

		/// <summary>
		/// Expects the parameter element to be current. It writes the attributes shared by all
		/// parameter kinds.
		/// </summary>
		public override void VisitParameterBase(domParameterBase a_param)
		{
			var paramNode = LastParentNode;
			SetAttribute(paramNode, "id", a_param.Id);
			SetAttributeOptional(paramNode, "prefix", a_param.Prefix);
			SetAttributeOptional(paramNode, "postfix", a_param.Postfix);
			SetAttributeOptional(paramNode, "initialisationContext", a_param.InitialisationContext);
			// "incremental" is written only when it is Yes and the value type is not Group.
			// Otherwise the attribute is left out.
			if (a_param.ValueType != eValueType.Group && a_param.Incremental == eIncrementality.Yes)
				SetAttribute(paramNode, "incremental", a_param.Incremental);
			SetAttribute(paramNode, "readOnly", a_param.IsReadOnly);
		}

		public override void VisitParameterDrillingEnd(IParameterDrillingRO a_param)
		{
			PopParentNode();
		}

		public override bool VisitParameterDrillingStart(IParameterDrillingRO a_param)
		{
			// A drilling parameter is left out when origin and sign are both Unavailable and it
			// equals its factory prototype. In that case nothing is appended or pushed.
			if (a_param.Origin == eOrigin.Unavailable
				&& a_param.Sign == eSignFactor.Unavailable
				&& domFactory<domParameterFactory>.Instance.Prototypes[((IParameterRO)a_param).Id].Equals(a_param as domParameterBase))
			{
				return false;
			}
			// The element goes under its format's node, not under the current element. It is
			// pushed so that the base and value visits write into it.
			XmlElement drillingArrayNode = AppendToFormatNode(a_param.Format.Id, "drill-param");
			PushLastParentNode(drillingArrayNode);
			VisitParameterBase(a_param as domParameterBase);
			if (a_param.Origin != eOrigin.Unavailable)
				SetAttribute(LastParentNode, "origin", a_param.Origin);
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
			// Rotary axes end the same way as plain axes, with a single pop.
			VisitParameterAxisEnd(a_param);
		}
		public override void VisitParameterGenericEnd(IParameterGenericRO a_param)
		{
			PopParentNode();
		}

		public override bool VisitParameterGenericStart(IParameterGenericRO a_param)
		{
			XmlElement node = null;
			// Drilling parameters with both origin and sign Unavailable are skipped whatever the
			// prototype says. Any other parameter is skipped when it equals its prototype, except
			// "SP", which is always written.
			if (a_param.Type == eParameterType.Drilling)
			{
				var paramDrilling = a_param as domParameterDrilling;
				if (paramDrilling.Origin == eOrigin.Unavailable && paramDrilling.Sign == eSignFactor.Unavailable)
					return false;
			}
			else if(domFactory<domParameterFactory>.Instance.Prototypes[a_param.Id].Equals(a_param as domParameterBase)
				&& a_param.Id != "SP")
			{
				return false;
			}
			// The element is placed under its format's node. Since PopParentNode follows the DOM,
			// the End pop makes that format node current, not the element that was current before.
			node = AppendToFormatNode(a_param.Format.Id, a_param.ParameterValue.IsGroup ? "group" : "param");
			PushLastParentNode(node);
			VisitParameterBase(a_param as domParameterBase);
			return true;
		}

		public override void VisitGroupState(IGroupStateRO a_state)
		{
			// The group value object is two Parent levels above the state. Its initialisation data
			// is written only for the state that matches its InitialValue.
			var valueObject = (a_state as domGroupState).Parent.Parent;
			var stateNode = AppendToLastParent("group-value");
			SetAttribute(stateNode, "state", a_state.Id);
			SetAttributeOptional(stateNode, "value", a_state.Value);
			// The matching state gets init="true". The enclosing parameter element, which is the
			// current element, receives the initialisation attributes. "outputted" is the negation
			// of FirstOutput.
			if (a_state.Id == (string)valueObject.InitialValue)
			{
				SetAttribute(stateNode, "init", "true");
				SetAttribute(LastParentNode, "outputted", !valueObject.FirstOutput);
				SetAttribute(LastParentNode, "initType", valueObject.InitialisationType);
				SetAttribute(LastParentNode, "initOrder", valueObject.InitialisationOrder);
				SetAttributeOptional(LastParentNode, "initNotes", valueObject.InitialisationNotes);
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

		public override bool VisitParameterUserStart(IParameterUserRO a_param)
		{
            // The element is placed under its format's node. A Group value type gives
            // "user-group", and any other type gives "user-param".
            XmlElement node = AppendToFormatNode(a_param.Format.Id, a_param.ValueType == eValueType.Group ? "user-group" : "user-param");
			SetAttribute(node, "name", a_param.Name);
			SetAttribute(node, "type", a_param.ValueType);
            // Units are written only for Real values.
            if (a_param.ValueType == eValueType.Real)
                SetAttribute(node, "units", a_param.Units);
            SetDescription(node, a_param.Description);
			PushLastParentNode(node);
			VisitParameterBase(a_param as domParameterBase);
			return true;
		}

		/// <summary>
		/// Writes initialisation attributes onto the current parameter element only when
		/// InitialisationType is not None. The other value visits below forward here.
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

		public override void VisitProtection(IProtectionRO a_protection)
		{
			var protectionNode = SelectNode("pmp:header/pmp:protection");
			SetAttribute(protectionNode, "protected", a_protection.Protected);
			// Both attributes go to the header's protection element.
			SetAttribute(protectionNode, "password", a_protection.Password);
		}

		public override bool VisitRevisionListStart(IOptfileElementArrayListRO a_list)
		{
			return true;
		}

		public override void VisitRevision(IRevisionRO a_revision)
		{
			// Each revision is appended to the revisions element of the info document, not to the
			// main document.
			var parentNode = SelectNode(m_infoDoc.DocumentElement, "pmp:revisions", m_infoNsManager);
			var versionNode = CreateNode(m_infoDoc, "revision");
            SetAttribute(versionNode, "date", domValueConverter.DateTimeToString(a_revision.Date));
			SetAttribute(versionNode, "author", a_revision.Author);
            // The notes are escaped with SecurityElement.Escape before going into the CDATA
            // section, so a "<" is stored there as "&lt;".
            versionNode.AppendChild(m_infoDoc.CreateCDataSection(SecurityElement.Escape(a_revision.Notes)));
			parentNode.AppendChild(versionNode);
		}

		public override bool VisitScriptStart(IScriptRO a_script)
		{
			var scriptNode = SelectNode("pmp:script");
			SetAttribute(scriptNode, "language", a_script.Language.ToString());
			SetAttributeOptional(scriptNode, "beforePostprocessing", a_script.OnBeforePostprocessing);
			SetAttributeOptional(scriptNode, "afterPostprocessing", a_script.OnAfterPostprocessing);
			// The template's script element must have a first child node, because the script text
			// is assigned to that child's Value. Nothing is pushed, so returning false needs no
			// pop.
			scriptNode.FirstChild.Value = a_script.Text;
			return false;
		}

		public override void VisitStructureListEnd(IOptfileElementMapListRO a_list)
		{
			PopParentNode();
		}

		public override bool VisitStructureListStart(IOptfileElementMapListRO a_list)
		{
			// Structures go under the template's structures element.
			PushLastParentNode(SelectNode("pmp:structures"));
			return true;
		}

		public override void VisitStructureEnd(IStructureRO a_struct)
		{
			// Climbs three element levels from wherever the structure's item visits left the
			// current element.
			PopParentNode();
			PopParentNode();
			PopParentNode();
		}

		public override bool VisitStructureStart(IStructureRO a_struct)
		{
			var node = AppendToLastParent("structure");
			SetAttribute(node, "id", a_struct.Id);
			SetAttribute(node, "name", a_struct.Name);
			SetDescription(node, a_struct.Description);
			// The "definition" child is added even for an empty structure. It is pushed only when
			// there are items, and the empty case returns false without pushing.
			var defNode = node.AppendChild(CreateNode("definition"));
			if (a_struct.Items.Count == 0)
				return false;
			PushLastParentNode(defNode);
			return true;
		}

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
			// The text element carries only the id and name. The text body goes to the composer,
			// keyed by the text's Name.
			m_composer.SetText(a_text.Name, a_text.Text);
			return false;
		}

		public override void VisitTableListEnd(IOptfileElementMapListRO a_tableList)
		{
			PopParentNode();
		}

		public override bool VisitTableListStart(IOptfileElementMapListRO a_tableList)
		{
			PushLastParentNode(SelectNode("pmp:tables"));
			return true;
		}

		public override void VisitTableEnd(ITableRO a_table)
		{
			PopParentNode();
		}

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
			// configReference is written only when a configuration reference is set, using its Id.
			if (a_table.ConfigurationReference != null)
				SetAttribute(tableNode, "configReference", a_table.ConfigurationReference.Id);
			SetDescription(tableNode, a_table.Description);
			PushLastParentNode(tableNode);
			return true;
		}

		public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_list)
		{
			// The list element is created under the current table or column and made current for
			// its items.
			PushLastParentNode(AppendToLastParent("block-item-list"));
			return true;
		}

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
		/// Pushed so that the column's value holder visits append their "item-value" elements
		/// inside it.
		/// </summary>
		public override bool VisitColumnStart(IColumnRO a_item)
		{
			var columnNode = AppendToLastParent("column");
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

		public override void VisitCharacterSubstitution(ICharacterSubstitutionRO a_item)
		{
			var substitutionEntryNode = AppendToLastParent("substitution-entry");
			SetAttribute(substitutionEntryNode, "origin", a_item.Id);
			SetAttribute(substitutionEntryNode, "replacement", a_item.Value);
		}

		public override bool VisitCharacterSubstitutionListStart(ICharacterSubstitutionListRO a_list)
		{
			var substitutionTableNode = SelectConfigNode("pmp:config-substitution-table");
			SetAttribute(substitutionTableNode, "removeInternationalCharacters", a_list.RemoveInternationalCharacters);
			PushLastParentNode(substitutionTableNode);
			return true;
		}

		public override void VisitCharacterSubstitutionListEnd(ICharacterSubstitutionListRO a_list)
		{
			PopParentNode();
		}

		public override bool VisitRunTimeEventListStart(IOptfileElementMapListRO a_list)
		{
			// An empty event list changes nothing and pushes nothing.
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
			var ptsNode = AppendToLastParent("pp-event");
			SetAttribute(ptsNode, "id", a_item.Id);
			// A Message value is written as the enum value with integer 1. Every other value is
			// written unchanged.
			SetAttribute(ptsNode, "value", (eRuntimeEventValue)(a_item.Value != eRuntimeEventValue.Message ? (int)a_item.Value : 1));
		}

		public override bool VisitBlockListStart(IOptfileElementArrayListRO a_list)
		{
			return true;
		}

		public override bool VisitBlockStart(IBlockRO a_list)
		{
			// disabled and blockType are written only when they differ from false and Standard.
			var blockNode = AppendToLastParent("block");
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

		public override void VisitBlockNestedCommand(IBlockNestedCommandRO a_item)
		{
			var blockCommandNode = AppendToLastParent("block-cmd");
			if (a_item.Disabled)
				SetAttribute(blockCommandNode, "disabled", "true");
			// The block command refers to its command by the reference's Id.
			SetAttribute(blockCommandNode, "id", a_item.Reference.Id);
			SetAttribute(blockCommandNode, "advanced", a_item.AdvancedMode);
		}

		public override void VisitBlockNestedText(IBlockNestedTextRO a_item)
		{
			var blockNestedTextNode = AppendToLastParent("block-nested-text");
			if (a_item.Disabled)
				SetAttribute(blockNestedTextNode, "disabled", "true");
			SetAttribute(blockNestedTextNode, "id", a_item.Reference.Id);
		}

		public override void VisitBlockItemParameterEnd(IBlockItemParameterRO a_item)
		{
			PopParentNode();
		}

		public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_item)
		{
			// Each optional attribute is written only when it differs from its default:
			// AsInFormat, Ignore, Active, Inline or AsInParameter. Incremental applies only when
			// the referenced parameter is Real.
			var itemNode = AppendToLastParent("cmd-item-param");
			SetAttribute(itemNode, "id", a_item.Reference.Id);
            if (a_item.OutputToTape != eOutputToTape.AsInFormat)
                SetAttribute(itemNode, "outputToTape", a_item.OutputToTape);
			if (a_item.Dependency != eDependency.AsInFormat)
				SetAttribute(itemNode, "dependency", a_item.Dependency);
			if (a_item.OutputNext != eOutputNext.Ignore)
				SetAttribute(itemNode, "outputNext", a_item.OutputNext);
			if (a_item.CoordinateSystem != eCoordinateSystem.Active)
				SetAttribute(itemNode, "coordinateSystem", a_item.CoordinateSystem);
			if (a_item.PositionType != eBlockItemPosition.Inline)
			{
				SetAttribute(itemNode, "posType", a_item.PositionType);
				SetAttribute(itemNode, "posValue", a_item.PositionValue);
			}
			if (a_item.Reference.ValueType == eValueType.Real && a_item.Incremental != eIncrementality.AsInParameter)
				SetAttribute(itemNode, "incremental", a_item.Incremental);
			// Prefix and postfix use null checks, not SetAttributeOptional, so an empty string is
			// still written as an empty attribute.
			if (a_item.Prefix != null)
				SetAttribute(itemNode, "prefix", a_item.Prefix);
			if (a_item.Postfix != null)
				SetAttribute(itemNode, "postfix", a_item.Postfix);
			PushLastParentNode(itemNode);
			return true;
		}

		/// <summary>
		/// The value comes from ToString on the holder's value. The exception is the Parameter
		/// type, where the referenced parameter's Id is written instead.
		/// </summary>
		public void VisitParameterValueHolderBase(IParameterValueHolderRO a_holder)
		{
			var holderNode = AppendToLastParent("item-value");
			SetAttribute(holderNode, "type", a_holder.Type);
			string value = a_holder.Value.ToString();
			if (a_holder.Type == eParameterValueHolderType.Parameter)
			{
				value = (a_holder.Value as domParameterBase).Id;
			}
			SetAttribute(holderNode, "value", value);
		}

		public override void VisitParameterValueHolderExplicit(IParameterValueHolderRO a_holder)
		{
			var holderNode = AppendToLastParent("item-value");
			SetAttribute(holderNode, "type", a_holder.Type);
			// The holder's parent must be a domBlockItemParameter, because the referenced
			// parameter's value type decides how the value is converted.
			var t = (a_holder.Parent as domBlockItemParameter).Reference.ValueType;
			if (t == eValueType.Real || t == eValueType.Duration)
			{
				// Real and Duration values are converted to double, and Integer values to Int32,
				// both with the invariant culture. Date and Time values go through
				// Convert.ToDateTime. Any other type is written as it is.
				SetAttribute(holderNode, "value", Convert.ToDouble(a_holder.Value, CultureInfo.InvariantCulture));
				return;
			}
			if (t == eValueType.Integer)
			{
				SetAttribute(holderNode, "value", Convert.ToInt32(a_holder.Value, CultureInfo.InvariantCulture));
				return;
			}
			if (t == eValueType.Date || t == eValueType.Time)
			{
				SetAttribute(holderNode, "value", Convert.ToDateTime(a_holder.Value));
				return;
			}
			SetAttribute(holderNode, "value", a_holder.Value);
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
			// Inside a block, a structure item is written as a reference by Id. Anywhere else,
			// message s97202003 is sent and the structure's items are written inline instead.
			if (a_item.Parent is domBlock)
			{
				var structureNode = AppendToLastParent("cmd-item-struct");
				SetAttribute(structureNode, "id", a_item.Reference.Id);
			}
			else
			{
				domOptfileExportWriterList.SendMessage(Notifier, this, Strings.s97202003);
				UnstructureBlockItem(a_item);
			}
		}

		private void UnstructureBlockItem(IBlockItemStructureRO a_item)
		{
			// Each item of the referenced structure accepts this visitor, so its XML is appended
			// wherever the current element is.
			foreach (var item in a_item.Reference.Items)
			{
				item.Accept(this);
			}
		}

		public override void VisitBlockTable(IBlockTableRO a_item)
		{
			var tableNode = AppendToLastParent("block-table");
			if (a_item.Disabled)
				SetAttribute(tableNode, "disabled", "true");
			SetAttribute(tableNode, "id", a_item.Reference.Id);
			SetAttribute(tableNode, "tableItemType", a_item.TableOutputMode);
		}

		public override void VisitBlockItemTextEnd(IBlockItemTextRO a_item)
		{
			PopParentNode();
		}

		public override bool VisitBlockItemTextStart(IBlockItemTextRO a_item)
		{
			var itemNode = AppendToLastParent("cmd-item-text");
			// Unlike parameter items, text items always write dependency and outputToTape.
			SetAttribute(itemNode, "text", a_item.Text);
			SetAttribute(itemNode, "dependency", a_item.Dependency);
            SetAttribute(itemNode, "outputToTape", a_item.OutputToTape);
			if (a_item.PositionType != eBlockItemPosition.Inline)
			{
				SetAttribute(itemNode, "posType", a_item.PositionType);
				SetAttribute(itemNode, "posValue", a_item.PositionValue);
			}
			PushLastParentNode(itemNode);
			return true;
		}

		public override void VisitLink(ILinkRO a_link)
		{
			var linkNode = AppendToLastParent("item-link");
			SetAttribute(linkNode, "id", a_link.Id);
			SetAttribute(linkNode, "positive", a_link.Positive);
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
			AppendToLastParent("cmd-item-comment-start");
		}

		public override void VisitBlockItemCommentEnd(IBlockItemCommentEndRO a_comment)
		{
			AppendToLastParent("cmd-item-comment-end");
		}

		public override void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_item)
		{
			var node = AppendToLastParent("block-condition-marker-if");
			SetAttribute(node, "expression", a_item.Expression);
		}

		public override void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_item)
		{
			var node = AppendToLastParent("block-condition-marker-else-if");
			SetAttribute(node, "expression", a_item.Expression);
		}

		public override void VisitBlockConditionMarkerElse(IBlockConditionMarkerElseRO a_item)
		{
			AppendToLastParent("block-condition-marker-else");
		}

		public override void VisitBlockConditionMarkerEndIf(IBlockConditionMarkerEndIfRO a_item)
		{
			AppendToLastParent("block-condition-marker-end-if");
		}

		public override void VisitBlockDescription(IBlockDescriptionRO a_item)
		{
			// If the current element's last child is a block, the description is attached to that
			// block. The comparison uses the prefixed name "pmp:block".
			if ((LastParentNode.LastChild != null) && (LastParentNode.LastChild.Name == "pmp:block"))
			{
				SetDescription(LastParentNode.LastChild as XmlElement, a_item.HtmlText);
				return;
			}
			// Otherwise a disabled placeholder block is created to hold the description, with one
			// "cmd-item-param" whose id is "N". The pop that follows makes the block's DOM parent
			// current again, which is the element that was current before the push.
			var blockNode = AppendToLastParent("block");
			SetAttribute(blockNode, "disabled", "true");
			SetDescription(blockNode, a_item.HtmlText);
			PushLastParentNode(blockNode);
			var itemNode = AppendToLastParent("cmd-item-param");
			SetAttribute(itemNode, "id", "N");
			PopParentNode();
		}

		/// <summary>
		/// Skips null and empty values. Because the method is virtual, derived writers can change
		/// this for every optional string attribute and description.
		/// </summary>
		protected virtual void SetAttributeOptional(XmlElement a_node, string a_name, string a_value)
		{
			if (!String.IsNullOrEmpty(a_value))
				a_node.SetAttribute(a_name, a_value);
		}
	}

}
