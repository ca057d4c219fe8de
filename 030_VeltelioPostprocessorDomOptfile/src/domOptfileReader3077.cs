/*
 * Reads an option-file XML document into the shared m_optfile model by overriding the loaders of
 * domOptfileReader3075. The configuration loaders read attributes from fixed pmp:configuration
 * paths and copy them, sometimes converted or forced, into the General, ArcsSplines, Multiaxis,
 * CannedCycles, RetractReconfigure and ACC sections. The content loaders build formats,
 * parameters, tables, columns, commands, blocks and block items. Parameter and table ids pass
 * through m_obsoleteParameters and m_obsoleteTables before any lookup. A command that a block
 * refers to is loaded on demand when it is missing. PostLoad then runs a fixed sequence of
 * corrections over the finished model.
 */
using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Utilities;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Declares no fields of its own; m_optfile, the obsolete-id maps, m_loadedCommand,
    /// m_loadedCommands and m_eIncremental_current all come from the base chain and are shared by
    /// every loader here.
    /// </summary>
    public class domOptfileReader3077 : domOptfileReader3075
    {
        public domOptfileReader3077(Veltelio.Postprocessor.Dom.Fundamental.INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        #region Configuration loading
        /// <summary>
        /// Called from LoadConfigGeneral with the config-frame-number element. Start, end and step
        /// are parsed as doubles, so fractional block numbers can be stored. A missing attribute
        /// reaches ParseDouble as an empty string, because XmlElement.GetAttribute returns "" for
        /// an absent attribute.
        /// </summary>
        public override void LoadConfigGeneralFrameNumber(System.Xml.XmlElement a_node)
        {
            m_optfile.General.BlockNumberOutput = ParseBool(a_node.GetAttribute("output"));
            m_optfile.General.BlockNumberMin = ParseDouble(a_node.GetAttribute("start"));
            m_optfile.General.BlockNumberMax = ParseDouble(a_node.GetAttribute("end"));
            m_optfile.General.BlockNumberIncrement = ParseDouble(a_node.GetAttribute("step"));
        }

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            // Forced off whatever the document holds; no attribute is read for it.
            m_optfile.General.UseModelLocation = false;

            // The configuration options from the 'Miscellaneous' tab on output format dialog
            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-format");
            // In .NET custom time formats "MM" means month and "mm" means minutes, so "HH:MM:SS"
            // would print the month in place of the minutes. Only the four exact strings below are
            // rewritten, for example "hh:MM:SS t" becomes "hh:mm:ss t". Any other value, including
            // different spacing or case, is stored unchanged.
            string sTime = node.GetAttribute("time");
            // Time formatting on the UI has capital HH:MM:SS to show it is 24 hour clock
            // This format is not supported by .net library so has to be converted to HH:mm:ss
            if (sTime == "HH:MM:SS")
                sTime = "HH:mm:ss";
            else if (sTime == "H:MM:SS")
                sTime = "H:mm:ss";
            else if (sTime == "hh:MM:SS t")
                sTime = "hh:mm:ss t";
            else if (sTime == "h:MM:SS t")
                sTime = "h:mm:ss t";

            // The date rewrites run the other way from the time rewrites: lowercase "mm" would be
            // read as minutes, so month placeholders become uppercase, for example "d/m/yy"
            // becomes "d/M/yy". "System Date" is renamed to the token the date parser accepts. Any
            // other value passes through as given.
            string sDate = node.GetAttribute("date");
            // MDF outputs this as "System Date" but the parser is expecting "Short System Date"
            if (sDate == "System Date")
                sDate = "Short System Date";
            else if (sDate == "dd/mm/yyyy")
                sDate = "dd/MM/yyyy";
            else if (sDate == "dd/mm/yy")
                sDate = "dd/MM/yy";
            else if (sDate == "d/m/yy")
                sDate = "d/M/yy";
            else if (sDate == "yy/mm/dd")
                sDate = "yy/MM/dd";

            m_optfile.General.TimeFormat = sTime;
            m_optfile.General.DateFormat = sDate;
            // The duration string is not rewritten here; all of its conversion happens in
            // ConvertDurationFormat.
            m_optfile.General.DurationFormat = ConvertDurationFormat(node.GetAttribute("duration"));

            node = SelectNode(a_root, "pmp:configuration/pmp:config-performance");
            m_optfile.General.AccessToXml = uEnum<eAccessToXml>.Parse(node.GetAttribute("xmlAccess"), true);

            node = SelectNode(a_root, "pmp:configuration/pmp:config-nc-file-extension");
            m_optfile.General.OutputFileExtension = node.GetAttribute("value");

            node = SelectNode(a_root, "pmp:configuration/pmp:config-units");
            m_optfile.General.UnitsLinear = uEnum<eUnitsLinear>.Parse(node.GetAttribute("linear"), true);
            m_optfile.General.UnitsAngular = uEnum<eUnitsAngular>.Parse(node.GetAttribute("angular"), true);
            m_optfile.General.OptfileUnitsLinear = uEnum<eOptfileUnitsLinear>.Parse(node.GetAttribute("optfileLinear"), true);
            m_optfile.General.OptfileUnitsAngular = uEnum<eOptfileUnitsAngular>.Parse(node.GetAttribute("optfileAngular"), true);

            node = SelectNode(a_root, "pmp:configuration/pmp:config-number-formatting");
            m_optfile.General.DecimalSeparator = node.GetAttribute("decimalSeparator");
            m_optfile.General.ExponentLetter = node.GetAttribute("exponentLetter");

            node = SelectNode(a_root, "pmp:configuration/pmp:config-frame-format");
            m_optfile.General.BlockItemSeparator = node.GetAttribute("itemSeparator");
            m_optfile.General.BlockEnd = node.GetAttribute("lineEnd");
            m_optfile.General.TrimLeadingSpaces = ParseBool(node.GetAttribute("trimLeadingSpaces"));

            // Goes through the virtual LoadConfigGeneralFrameNumber, so a derived reader can
            // change only the frame-number part without copying this method.
            LoadConfigGeneralFrameNumber(SelectNode(a_root, "pmp:configuration/pmp:config-frame-number"));

            node = SelectNode(a_root, "pmp:configuration/pmp:config-joinup");
            m_optfile.General.JoinUpBeforeToolChange = ParseBool(node.GetAttribute("enableJoinupMovesBeforeTC"));
            m_optfile.General.JoinUpAfterToolChange = ParseBool(node.GetAttribute("enableJoinupMovesAfterTC"));
            // Derived, not read: it is true when either flag is on. For example, before = true and
            // after = false gives true; only false and false gives false.
            m_optfile.General.JoinUpNoToolChange = m_optfile.General.JoinUpBeforeToolChange | m_optfile.General.JoinUpAfterToolChange;

            node = SelectNode(a_root, "pmp:configuration/pmp:config-feedrates");
            m_optfile.General.FeedrateMin = ParseDouble(node.GetAttribute("min"));
            m_optfile.General.FeedrateMaxRapid = ParseDouble(node.GetAttribute("maxRapid"));
            m_optfile.General.FeedrateMaxCutting = ParseDouble(node.GetAttribute("maxCutting"));
            m_optfile.General.SpindleSpeedMax = ParseDouble(node.GetAttribute("maxSpindleSpeed"));
            m_optfile.General.FeedrateMaxInverseTime = ParseDouble(node.GetAttribute("maxInverseTime"));
            m_optfile.General.FeedrateUseAdvInverseTime = ParseBool(node.GetAttribute("useAdvInverseTime"));
            m_optfile.General.FeedrateRestrictiveCoeff = ParseDouble(node.GetAttribute("restrictiveCoefficient"));

            // Read comments attributes
            node = SelectNode(a_root, "pmp:configuration/pmp:config-comments");
            m_optfile.General.CommentsEnabled = ParseBool(node.GetAttribute("enable"));
            m_optfile.General.CommentsStart = node.GetAttribute("startToken");
            m_optfile.General.CommentsEnd = node.GetAttribute("endToken");
            m_optfile.General.CommentsEnableMultiLine = ParseBool(node.GetAttribute("enableMultiLine"));
            // Only two outcomes exist: "uppercase" true gives Upper, and anything else, including
            // a missing attribute, gives NotChanged.
            m_optfile.General.CommentsCase = ParseBool(node.GetAttribute("uppercase")) ? eTextCase.Upper : eTextCase.NotChanged;

            // Events are loaded after comments and before the substitution table. Any dependency
            // of the event loader on the comment settings relies on this order.
            LoadConfigGeneralEvents(a_root);

            // The list is cleared before it is refilled, so loading into an already populated
            // m_optfile replaces the substitutions instead of appending duplicates.
            m_optfile.CharacterSubstitutions.Clear();
            node = SelectNode(a_root, "pmp:configuration/pmp:config-substitution-table");
            foreach (XmlElement entry in SelectNodes(node, "pmp:substitution-entry"))
                m_optfile.CharacterSubstitutions.Add(domFactory<domOptfileFactory>.Instance.CreateCharacterSubstitution(entry.GetAttribute("origin"),
                                                    entry.GetAttribute("replacement")));
            // Read from the table element itself, not from its entries, and set after the entries
            // are added.
            m_optfile.CharacterSubstitutions.RemoveInternationalCharacters = ParseBool(node.GetAttribute("removeInternationalCharacters"));    

            // Hook that runs only after every General setting above has been assigned.
            PostLoadConfigGeneral(a_root);
        }

        /// <summary>
        /// Each of the nine interpolation flags is read on its own, one per plane (XY, XZ, YZ) for
        /// plain 3-axis, 3+2 workplane and 3+2 multiaxis moves; none is derived from another.
        /// </summary>
        public override void LoadConfigArcsSplines(System.Xml.XmlNode a_root)
        {
            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-circular");
            m_optfile.ArcsSplines.Enabled3AxisXY        = ParseBool(node.GetAttribute("interpolation_xy"));
            m_optfile.ArcsSplines.Enabled3AxisXZ        = ParseBool(node.GetAttribute("interpolation_xz"));
            m_optfile.ArcsSplines.Enabled3AxisYZ        = ParseBool(node.GetAttribute("interpolation_yz"));
            m_optfile.ArcsSplines.Enabled3plus2WpXY     = ParseBool(node.GetAttribute("interp_3p2_wp_xy"));
            m_optfile.ArcsSplines.Enabled3plus2WpXZ     = ParseBool(node.GetAttribute("interp_3p2_wp_xz"));
            m_optfile.ArcsSplines.Enabled3plus2WpYZ     = ParseBool(node.GetAttribute("interp_3p2_wp_yz"));
            m_optfile.ArcsSplines.Enabled3plus2MxsXY    = ParseBool(node.GetAttribute("interp_3p2_mxs_xy"));
            m_optfile.ArcsSplines.Enabled3plus2MxsXZ    = ParseBool(node.GetAttribute("interp_3p2_mxs_xz"));
            m_optfile.ArcsSplines.Enabled3plus2MxsYZ    = ParseBool(node.GetAttribute("interp_3p2_mxs_yz"));
            m_optfile.ArcsSplines.QuadrantSplit         = ParseBool(node.GetAttribute("quadrant"));
            m_optfile.ArcsSplines.InternalLinearisation = ParseBool(node.GetAttribute("linSource"));
            m_optfile.ArcsSplines.MaxRadius             = ParseDouble(node.GetAttribute("maxRadius"));
            m_optfile.ArcsSplines.MinRadius             = ParseDouble(node.GetAttribute("minRadius"));
            m_optfile.ArcsSplines.MinHeight             = ParseDouble(node.GetAttribute("minHeight"));
            m_optfile.ArcsSplines.ArbitraryPlaneArcsSupported = ParseBool(node.GetAttribute("supportArbitraryArcs"));
            m_optfile.ArcsSplines.ArcPlanarTolerance    = ParseDouble(node.GetAttribute("arcPlanarTolerance"));

            node = SelectNode(a_root, "pmp:configuration/pmp:config-spline");
            m_optfile.ArcsSplines.SplineMode            = uEnum<eSplineMode>.Parse(node.GetAttribute("mode"), true);
            // Set to true unconditionally; the document has no attribute for helical support.
            m_optfile.ArcsSplines.HelicalSupport = true;
        }

        /// <summary>
        /// Returns false before touching anything when PreLoadConfigMultiaxis rejects the root.
        /// Otherwise it reads the sections in order and returns true.
        /// </summary>
        public override bool LoadConfigMultiaxis(System.Xml.XmlNode a_root)
        {
            if (!PreLoadConfigMultiaxis(a_root))
                return false;

            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-wp-definition");
            m_optfile.Multiaxis.WorkplaneDefinition = uEnum<eWorkplaneDefinition>.Parse(node.GetAttribute("workplaneDefinition"), true);

            string eulerConvention = node.GetAttribute("eulerConvention");

            // These conventions may be specified only from 3.0 upwards
            if (eulerConvention.EndsWith("Relative"))
                eulerConvention = "Relative" + eulerConvention.Substring(0, 3);      

            m_optfile.Multiaxis.EulerConvention = uEnum<eEulerConventions>.Parse(eulerConvention, true);
            m_optfile.Multiaxis.IgnoreToolpathWorkplaneShift = ParseBool(node.GetAttribute("ignoreShift"));

            // Basic multiaxis settings come from a separate config-multiaxis element. They are
            // loaded through the virtual method so overrides apply.
            LoadConfigMultiaxisBasic(SelectNode(a_root, "pmp:configuration/pmp:config-multiaxis"));
            
            node = SelectNode(a_root, "pmp:configuration/pmp:config-multiaxis-tolerance");
            m_optfile.Multiaxis.UseSpecificTolerance = ParseBool(node.GetAttribute("specificTolerance"));
            m_optfile.Multiaxis.Tolerance = ParseDouble(node.GetAttribute("tolerance"));

            node = SelectNode(a_root, "pmp:configuration/pmp:config-multiaxis-feedrate");
            // Unlike the ParseBool calls, this uses Convert.ToBoolean, which accepts only "true"
            // or "false" in any case and throws FormatException for other text, including the
            // empty string of a missing attribute.
            m_optfile.Multiaxis.UseConstantSurfaceSpeed	= System.Convert.ToBoolean(node.GetAttribute("useConstantSurfaceSpeed"));

            return true;
        }

        /// <summary>
        /// Load machine describing XML node.
        /// </summary>
        public override void LoadConfigMultiaxisBasic(XmlElement a_node)
        {
            // One attribute drives two settings together: on gives ByToolAxisAndPoint with
            // linearised join-up moves, and off gives None with no linearisation of join-ups.
            if (ParseBool(a_node.GetAttribute("linearization")))
            {
                m_optfile.Multiaxis.Linearisation = eLinearisation.ByToolAxisAndPoint;
                m_optfile.Multiaxis.LineariseJoinUpMoves = true;
            }
            else
            {
                m_optfile.Multiaxis.Linearisation = eLinearisation.None;
                m_optfile.Multiaxis.LineariseJoinUpMoves = false;
            }
            m_optfile.Multiaxis.MachineAngleStyle = uEnum<eAngleStyles>.Parse(a_node.GetAttribute("angleStyle"), true);
            // Fixed at 360 and never read from the document, like the positioning flag below.
            m_optfile.Multiaxis.MaximumMachinesAngleChange = 360;
            m_optfile.Multiaxis.UseRotaryAxesForPositioning = true;
        }

        public override void LoadConfigDrill(XmlNode a_root)
        {
            // Read drilling cycles expansion config
            XmlElement node = SelectNode(a_root, "pmp:configuration/pmp:config-drill-cycle-expansion");
            // One "helical" flag enables or disables all four helical cycle types together. The
            // "threading" flag below does the same for the four thread-mill types, so the document
            // cannot set them one by one.
            bool bHelical = ParseBool(node.GetAttribute("helical"));
            m_optfile.CannedCycles.Supported[eCycleType.HELICAL]                 = bHelical;
            m_optfile.CannedCycles.Supported[eCycleType.HELICAL_CLOCKWISE]       = bHelical;
            m_optfile.CannedCycles.Supported[eCycleType.REVERSE_HELICAL]         = bHelical;
            m_optfile.CannedCycles.Supported[eCycleType.REVERSE_HELICAL_CW]      = bHelical;
            bool bThreading = ParseBool(node.GetAttribute("threading"));
            m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CLIMB]       = bThreading;
            m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CONVENTIONAL] = bThreading;
            m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_RIGHT_CLIMB]      = bThreading;
            m_optfile.CannedCycles.Supported[eCycleType.THREAD_MILL_LEFT_CONVENTIONAL]  = bThreading;

            node = SelectNode(a_root, "pmp:configuration/pmp:config-multiaxis-drilling");
            m_optfile.CannedCycles.MultiaxisDrilling = ParseBool(node.GetAttribute("mxsDrillEnable"));
            // Vertical drilling is read from the same config-multiaxis-drilling element as
            // mxsDrillEnable.
            LoadConfigDrillVerticalDrilling(node);
        }
        
        /// <summary>
        /// Load vertical drilling type from XML node.
        /// </summary>
        /// <param name="a_node">Parent xml node.</param>
        public override void LoadConfigDrillVerticalDrilling(XmlElement a_node)
        {
            m_optfile.CannedCycles.VerticalDrilling = uEnum<eAxisMode>.Parse(a_node.GetAttribute("mxsVerticalDrilling"), true);
            // Polar drilling is not read separately; it copies whatever vertical drilling mode was
            // just parsed.
            m_optfile.CannedCycles.PolarDrillingMode = m_optfile.CannedCycles.VerticalDrilling;
        }

        public override void LoadConfigRetractReconfig(XmlNode a_node)
        {
            // Read the retraction and reconfiguration config
            XmlElement node = SelectNode(a_node, "pmp:configuration/pmp:config-retract-reconfig");
            m_optfile.RetractReconfigure.AngularLimitAction = uEnum<eAngularLimitAction>.Parse(node.GetAttribute("limitMode"), true);
            m_optfile.RetractReconfigure.MinRotation = ParseBool(node.GetAttribute("minMode"));
            // Convert.ToInt32 accepts only an integer string and throws on an empty or non-integer
            // value, so the rotation limit must be present in the document.
            m_optfile.RetractReconfigure.RotationsLimit = System.Convert.ToInt32(node.GetAttribute("rotateLimit"));
            m_optfile.RetractReconfigure.ReconfigureMode = uEnum<eReconfigureMode>.Parse(node.GetAttribute("reconfigMode"), true);
            m_optfile.RetractReconfigure.WithdrawalDistance = ParseDouble(node.GetAttribute("withdrawal"));
            m_optfile.RetractReconfigure.PlungeDistance = ParseDouble(node.GetAttribute("plungeDistPerc"));
            m_optfile.RetractReconfigure.UseSpecificRetractFeedrate = ParseBool(node.GetAttribute("retractRateMode"));
            m_optfile.RetractReconfigure.RetractFeedrateSpecific = ParseDouble(node.GetAttribute("retractRate"));
            m_optfile.RetractReconfigure.UseSpecificPlungeFeedrate = ParseBool(node.GetAttribute("plungeRateMode"));
            m_optfile.RetractReconfigure.PlungeFeedrateSpecific = ParseDouble(node.GetAttribute("plungeRate"));
            // Always false; no attribute controls it here.
            m_optfile.RetractReconfigure.LineariseRetractReconfigureMoves = false;
        }

        #endregion

        #region Content loading

        /// <summary>
        /// Obtains the format from a_list through EnsureFormat, keyed by the node's name, then
        /// overwrites each format property from the node's attributes.
        /// </summary>
        public override domFormat LoadFormat(System.Xml.XmlElement a_node, domFormatList a_list)
        {
            domFormat format = EnsureFormat(a_list, a_node.GetAttribute("name"));

            format.OutputToTape = uEnum<eOutputToTape>.Parse(a_node.GetAttribute("outputToTape"), true);
            format.Dependency = uEnum<eDependency>.Parse(a_node.GetAttribute("dependency"), true);
            m_eIncremental_current = eIncrementality.No;
            // The incremental flag is not stored on the format. It goes into the reader-wide
            // m_eIncremental_current and stays there until the next LoadFormat call replaces it.
            m_eIncremental_current = ParseBool(a_node.GetAttribute("incremental")) ? eIncrementality.Yes : eIncrementality.No;
            format.SignOutput = uEnum<eSignOutput>.Parse(a_node.GetAttribute("sign"), true);
            format.LeadingZeros = ParseBool(a_node.GetAttribute("leadZeros"));
            format.TrailingZeros = ParseBool(a_node.GetAttribute("trailZeros"));
            format.IntegerZero = uEnum<eIntegerZero>.Parse(a_node.GetAttribute("intZero"), true);
            format.DecimalZero = uEnum<eDecimalZero>.Parse(a_node.GetAttribute("decZero"), true);
            format.Exponent = System.Convert.ToInt32(a_node.GetAttribute("exponent"));
            format.WidthMode = uEnum<eWidthMode>.Parse(a_node.GetAttribute("widthMode"), true);
            format.Width = System.Convert.ToInt32(a_node.GetAttribute("width"));
            format.DecimalSeparator = ParseBool(a_node.GetAttribute("decSep"));

            // HasAttribute separates an absent attribute, stored as null, from a present but empty
            // one, stored as "". GetAttribute alone returns "" in both cases.
            if (a_node.HasAttribute("mZeroString"))
                format.Metric.ZeroString = a_node.GetAttribute("mZeroString");
            else
                format.Metric.ZeroString = null;

            format.Metric.DecimalPlaces = System.Convert.ToInt32(a_node.GetAttribute("mDecPlaces"));
            format.Metric.ScaleFactor = ParseDouble(a_node.GetAttribute("mScale"));

            if (a_node.HasAttribute("iZeroString"))
                format.Imperial.ZeroString = a_node.GetAttribute("iZeroString");
            else
                format.Imperial.ZeroString = null;

            format.Imperial.DecimalPlaces = System.Convert.ToInt32(a_node.GetAttribute("iDecPlaces"));
            format.Imperial.ScaleFactor = ParseDouble(a_node.GetAttribute("iScale"));

            // Set only when present, so a format already held in a_list keeps its earlier
            // description when the node has none.
            if (a_node.HasAttribute("description"))
                format.Description = a_node.GetAttribute("description");

            return format;
        }

        /// <summary>
        /// Returns null when PreLoadParameter vetoes the id, and also when the element name matches
        /// none of the four branches. The shared attributes below are applied only to a parameter
        /// that was actually loaded.
        /// </summary>
        public override domParameterBase LoadParameter(XmlElement a_node, domFormat a_format)
        {
            if (!PreLoadParameter(a_node.GetAttribute("id")))
                return null;

            // The veto check above uses the id as written in the file; loading uses its
            // replacement from m_obsoleteParameters.
            string sId = m_obsoleteParameters.GetReplacement(a_node.GetAttribute("id"));

            domParameterBase param = null;
            if (a_node.Name.Equals("pmp:user-param") || a_node.Name.Equals("pmp:param"))
                param = this.LoadParameterTyped(a_node, sId);
            else if (a_node.Name.Equals("pmp:user-group") || a_node.Name.Equals("pmp:group"))
                param = this.LoadParameterGroup(a_node, sId);
            else if (a_node.Name.Equals("pmp:axis-param"))
                param = this.LoadParameterAxis(a_node, sId, a_format);
            else if (a_node.Name.Equals("pmp:drill-param"))
                param = this.LoadParameterDrill(a_node, sId);

            if (param != null)
            {
                param.Incremental = GetIncrementality(a_node);
                param.Format = a_format;

                if (a_node.HasAttribute("prefix"))
                    param.Prefix = a_node.GetAttribute("prefix");

                if (a_node.HasAttribute("postfix"))
                    param.Postfix = a_node.GetAttribute("postfix");

                if (a_node.HasAttribute("readOnly"))
                    param.IsReadOnly = ParseBool(a_node.GetAttribute("readOnly"));

                // Runs after the readOnly attribute and overrides it. A user parameter whose
                // original id (not the replaced sId) has a prototype in Parameters always ends up
                // writable.
                if (param.IsUser && m_optfile.Parameters.ContainsPrototype(a_node.GetAttribute("id")))
                    param.IsReadOnly = false;

                if (param.IsUser && a_node.HasAttribute("description"))
                    param.Description = a_node.GetAttribute("description");
            }

            return param;
        }

        /// <summary>
        /// Reuses an existing parameter or creates one of type Group. Each pmp:group-value child
        /// then adds or updates a state in the group's state list.
        /// </summary>
        public override domParameterBase LoadParameterGroup(XmlElement a_node, string a_sId)
        {
            domParameterBase group = GetParameter(a_node, a_sId);

            if (group == null)
                group = CreateParameter(a_node, a_sId, eValueType.Group);

            domGroupStateList states = (group.ParameterValue as domParameterValueGroup).States;

            foreach (XmlElement item in SelectNodes(a_node, "pmp:group-value"))
            {
                // State names pass through the state name checker first. A name that comes back
                // null or empty is skipped, so that entry adds no state.
                string sState = domNameChecker<domNameCheckerOfState>.Instance.Correct(item.GetAttribute("state"));
                if (string.IsNullOrEmpty(sState))
                    continue;

                domGroupState state = EnsureState(states, sState);

                string sValue = item.GetAttribute("value");
                // An empty value attribute leaves the state's existing value in place.
                if (!string.IsNullOrEmpty(sValue))
                    state.Value = sValue;

                if (item.HasAttribute("init"))
                    LoadGroupInitValue(sState, a_node, group.ParameterValue);
            }

            return group;
        }

        /// <summary>
        /// Finds the axis parameter, links it to a kinematic axis by name, switches incremental
        /// rotary axes to relative angles, and reads its initial value.
        /// </summary>
        public override domParameterBase LoadParameterAxis(XmlElement a_node, string a_id, domFormat a_format)
        {
            domParameterAxis param = GetParameter(a_node, a_id) as domParameterAxis;

            string axisId = a_node.GetAttribute("axis");
            if (!string.IsNullOrEmpty(axisId) && m_optfile.Kinematics != null)
            {
                // The first axis in AxisChain whose Name equals the attribute exactly wins. With
                // no match, or no kinematics, param.Axis is left as it was.
                foreach(IAxis iAxis in m_optfile.Kinematics.AxisChain)
                {
                    if (iAxis.Name.Equals(axisId))
                    {
                        param.Axis = iAxis as domAxisBase;
                        break;
                    }
                }
            }

            // Only an incremental rotary axis that is not a workplane axis is switched to
            // Relative. For example, an incremental linear axis or an absolute rotary axis keeps
            // its angle style.
            if (GetIncrementality(a_node) == eIncrementality.Yes && param.IsRotary && !param.IsWorkplaneAxis)
                (param as domParameterRotaryAxis).AngleStyle = eAngleStyles.Relative;

            LoadParameterInitValue(a_node, param.ParameterValue);
            return param;
        }

        /// <summary>
        /// Origin and sign are applied only when the parameter is a drilling parameter and the
        /// attribute is present. The initial value is read for every kind of parameter.
        /// </summary>
        public virtual domParameterBase LoadParameterDrill(XmlElement a_node, string a_id)
        {
            domParameterBase param = GetParameter(a_node, a_id);

            if (param.IsDrilling)
            {
                domParameterDrilling drillParam = param as domParameterDrilling;

                if (a_node.HasAttribute("origin"))
                    drillParam.Origin = uEnum<eOrigin>.Parse(a_node.GetAttribute("origin"), true);

                if (a_node.HasAttribute("negative"))
                    drillParam.Sign = ParseBool(a_node.GetAttribute("negative")) ? eSignFactor.Negative : eSignFactor.Positive;
            }

            LoadParameterInitValue(a_node, param.ParameterValue);
            return param;
        }

        /// <summary>
        /// For a group, the state name itself is the value passed to InitialiseParam.
        /// </summary>
        public override void LoadGroupInitValue(string a_state, System.Xml.XmlElement a_node, domParameterValueBase a_value)
        {
            InitialiseParam(a_value.Parent, a_state, ParseBool(a_node.GetAttribute("outputted")),
                    uEnum<eInitialisationType>.Parse(a_node.GetAttribute("initType"), true));
            
            if (a_value.IsInitialised)
                a_value.InitialisationOrder = System.Convert.ToInt32(a_node.GetAttribute("initOrder"));

            a_value.InitialisationNotes = LoadInitNotes(a_node);
        }

        /// <summary>
        /// Without an initType attribute the method returns before anything is initialised. The raw
        /// initValue string is then converted according to the value's type before InitialiseParam
        /// is called.
        /// </summary>
        public override void LoadParameterInitValue(System.Xml.XmlElement a_node, domParameterValueBase a_value)
        {
            if (!a_node.HasAttribute("initType"))
                return;

            object oValue = a_node.GetAttribute("initValue");
            switch (a_value.Type)
            {
                case eValueType.Integer:
                    // int.Parse uses the current culture and throws when initValue is empty or not
                    // an integer.
                    oValue = int.Parse(a_node.GetAttribute("initValue"));
                    break;

                case eValueType.Real:
                    oValue = ParseDouble(a_node.GetAttribute("initValue"));
                    break;

                case eValueType.Date:
                case eValueType.Time:
                    DateTime oDate;
                    // Read in the invariant form the writers store. A date or time that cannot be
                    // parsed falls back to the moment of loading, so the stored value depends on
                    // when the file was read.
                    if (DateTime.TryParse(a_node.GetAttribute("initValue"), System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out oDate))
                        oValue = oDate;
                    else
                        oValue = DateTime.Now;

                    break;
            }

            InitialiseParam(a_value.Parent, oValue, ParseBool(a_node.GetAttribute("outputted")),
                uEnum<eInitialisationType>.Parse(a_node.GetAttribute("initType"), true));

            if (a_value.IsInitialised)
                a_value.InitialisationOrder = System.Convert.ToInt32(a_node.GetAttribute("initOrder"));

            a_value.InitialisationNotes = LoadInitNotes(a_node);
        }

        /// <summary>
        /// An absent attribute gives string.Empty rather than null, so callers always receive a
        /// string.
        /// </summary>
        protected override string LoadInitNotes(System.Xml.XmlElement a_node)
        {
            if (a_node.HasAttribute("initNotes"))
                return a_node.GetAttribute("initNotes");
            else
                return string.Empty;
        }
        /// <summary>
        /// The table id is mapped through m_obsoleteTables. An existing table under that id is
        /// updated in place, with its name and type replaced; otherwise a new table is created and
        /// added.
        /// </summary>
        public override void LoadTable(System.Xml.XmlElement a_node)
        {
            string sId = m_obsoleteTables.GetReplacement(a_node.GetAttribute("id"));
            string sName = a_node.GetAttribute("name");
            eTableType inType = uEnum<eTableType>.Parse(a_node.GetAttribute("type"), true);

            domTable table;
            if (m_optfile.Tables.ContainsKey(sId))
            {
                table = m_optfile.Tables[sId];
                table.Name = sName;
                table.Type = inType;
            }
            else
            {
                table = domFactory<domTableFactory>.Instance.CreateTable(sId, sName, inType);
                m_optfile.Tables.Add(table);
            }

            table.ViewAsComment = ParseBool(a_node.GetAttribute("viewAsComment"));
            table.OutputHeading = ParseBool(a_node.GetAttribute("outputHeading"));
            table.Heading = a_node.GetAttribute("heading");
            table.TotalString = a_node.GetAttribute("totalString");
            table.CommentStart = a_node.GetAttribute("commentStart");
            table.CommentEnd = a_node.GetAttribute("commentEnd");
            table.HorizontalSeparator = a_node.GetAttribute("horizontalSeparator");
            table.VerticalSeparator = a_node.GetAttribute("verticalSeparator");
            table.TotalString = a_node.GetAttribute("totalString");
            table.Description = GetDescription(a_node);

            // For program setup tables
            if (a_node.HasAttribute("configReference"))
            {
                // When the referenced table is not yet known, a placeholder named after its id is
                // added. A later LoadTable for that id then takes the ContainsKey branch and fills
                // the same object, so ConfigurationReference ends up pointing to the fully loaded
                // table.
                string sRefId = m_obsoleteTables.GetReplacement(a_node.GetAttribute("configReference"));
                if (!m_optfile.Tables.ContainsKey(sRefId))
                    m_optfile.Tables.Add(domFactory<domTableFactory>.Instance.CreateTable(sRefId, sRefId, inType));

                table.ConfigurationReference = m_optfile.Tables[sRefId];
            }

            // Columns are loaded last, once the table is registered and all its properties are
            // set.
            LoadColumnList(a_node, table);
        }

        protected override string GetDescription(XmlElement a_node)
        {
            if (a_node.HasAttribute("description"))
                return a_node.GetAttribute("description");
            else
                return string.Empty;
        }

        /// <summary>
        /// The column is created before PreLoadColumn because that call fills its ValueHolder. When
        /// PreLoadColumn rejects the node, the column is dropped and null is returned.
        /// </summary>
        public override domColumn LoadColumn(XmlElement a_node)
        {
            domColumn column = domFactory<domBlockListFactory>.Instance.CreateColumn();

            if (!PreLoadColumn(a_node, column))
                return null;

            column.Caption = a_node.GetAttribute("caption");
            column.Prefix = a_node.GetAttribute("prefix");
            column.Postfix = a_node.GetAttribute("postfix");
            column.OutputTotal = ParseBool(a_node.GetAttribute("outputTotal"));
            column.Alignment = uEnum<eHorisontalAlignment>.Parse(a_node.GetAttribute("alignment"), true);

            return column;
        }

        /// <summary>
        /// Requires a pmp:item-value child and returns false without it. A Parameter value is
        /// resolved through the obsolete-id map; any other holder type keeps the raw value string.
        /// </summary>
        public override bool PreLoadColumn(XmlElement a_node, domColumn a_column)
        {
            XmlElement valueNode = SelectNode(a_node, "pmp:item-value");
            if (valueNode == null)
                return false;

            eParameterValueHolderType type = uEnum<eParameterValueHolderType>.Parse(valueNode.GetAttribute("type"), true);
            object value;

            if (type == eParameterValueHolderType.Parameter)
            {
                string sId = m_obsoleteParameters.GetReplacement(valueNode.GetAttribute("value"));
                value = GetParameter(a_node, sId);
                if (value == null)
                {
                    // The warning shows the id as written in the file, not its replacement.
                    SendWarning("Used unknown parameter's id " + valueNode.GetAttribute("value") + " in column.");
                    return false;
                }
            }
            else
                value = valueNode.GetAttribute("value");

            a_column.ValueHolder = domFactory<domBlockListFactory>.Instance.CreateColumnValueHolder(type, value, m_optfile.Parameters, m_optfile.Commands);
            return true;
        }
        /// <summary>
        /// Returns at once when PreLoadCommand rejects the id. Otherwise it builds the command,
        /// loads its definition blocks, runs PostLoadCommand, and records the id in
        /// m_loadedCommands.
        /// </summary>
        public override void LoadCommand(System.Xml.XmlElement a_node)
        {
            string sId = a_node.GetAttribute("id");
            if (!PreLoadCommand(sId))
                return;

            m_loadedCommand      = CreateCommand(sId, a_node.GetAttribute("name"));
            m_loadedCommand.State = uEnum<eCommandState>.Parse(a_node.GetAttribute("state"), true);
            m_loadedCommand.Advanced = a_node.GetAttribute("advResponse");
            m_loadedCommand.DisallowedMessage = a_node.GetAttribute("disallowedMessage");
            m_loadedCommand.Description = GetDescription(a_node);
            // Loading the definition can reach CreateBlockItemNestedCommand, which may call
            // LoadCommand again for a referenced command that is not loaded yet.
            m_loadedCommand.Blocks = LoadCommandDefinition(SelectNode(a_node, "pmp:definition"));

            PostLoadCommand(sId, m_loadedCommand);

            m_loadedCommands.Add(m_loadedCommand.Id);
        }

        /// <summary>
        /// Child items fill a block until one is not suitable for it. That block is then added to
        /// a_blockList and a new block, with the same Disabled flag, takes the item. For items A,
        /// B, C where C does not suit the block holding A and B, [A, B] goes into the list and [C]
        /// is returned. The returned block is not added here.
        /// </summary>
        public override domBlock LoadBlockMain(XmlElement a_node, domBlockList a_blockList)
        {
            domBlock block = domFactory<domBlockListFactory>.Instance.CreateBlock();
            // Only the exact string "true" disables the block; a missing attribute leaves it
            // enabled.
            block.Disabled = (a_node.GetAttribute("disabled") == "true");

            foreach (XmlElement itemNode in a_node.ChildNodes)
            {
                IBlockItem item = LoadBlockItem(itemNode);
                if (item == null)
                {
                    domBlock referringBlock = LoadBlockReferring(itemNode);
                    // A child that is neither a block item nor a non-null referring block is
                    // skipped.
                    if (referringBlock == null || referringBlock.IsNull)
                        continue;

                    // A referring block that is not a null block takes over the disabled flag
                    // and is returned at once, and items gathered so far are dropped.
                    referringBlock.Disabled = block.Disabled;
                    return referringBlock;
                }

                if (!block.IsItemSuitable(item))
                {
                    a_blockList.Add(block);
                    bool bDisabled = block.Disabled;
                    block = domFactory<domBlockListFactory>.Instance.CreateBlock();
                    block.Disabled = bDisabled;
                }

                block.Add(item);
            }

            // The long-block flag is applied only to the block that is returned, not to blocks
            // already added to a_blockList.
            if (a_node.HasAttribute("longBlock"))
                block.BlockType = ParseBool(a_node.GetAttribute("longBlock")) ? eBlockType.Long : eBlockType.Standard;

            return block;
        }

        /// <summary>
        /// Returns null when PreLoadBlockItemParameter rejects the original id. Otherwise the
        /// parameter is looked up under the replaced id, or created with the node's type when
        /// missing.
        /// </summary>
        public override domBlockItemParameter LoadBlockItemParameter(System.Xml.XmlElement a_node)
        {
            domBlockItemParameter item = null;
            string sId = a_node.GetAttribute("id");
            string sIdNew = m_obsoleteParameters.GetReplacement(sId);
            if (PreLoadBlockItemParameter(sId))
            {
                domParameterBase param = GetParameter(a_node, sIdNew);

                if (param == null)
                    param = CreateParameter(a_node, sIdNew, GetParameterType(a_node));

                item = domFactory<domBlockListFactory>.Instance.CreateBlockItemParameter(param);

                domParameterValueHolderBase holder = LoadBlockItemParameterValue(SelectNode(a_node, "pmp:item-value"), item.Reference);

                // When the node gives no value holder and the original id is obsolete, the holder
                // stored with the obsolete entry is used instead.
                if (holder.IsNull && m_obsoleteParameters.ContainsKey(sId))
                    item.ValueHolder = m_obsoleteParameters[sId].ParameterValueHolder;
                else
                    item.ValueHolder = holder;

                item.Links = LoadBlockItemLinks(SelectNode(a_node, "pmp:item-links"));

                // Each of these four settings is overridden only when its attribute is present;
                // otherwise the item keeps the value the factory gave it.
                if (a_node.HasAttribute("outputToTape"))
                    item.OutputToTape = uEnum<eOutputToTape>.Parse(a_node.GetAttribute("outputToTape"), true);

                if (a_node.HasAttribute("dependency"))
                    item.Dependency = uEnum<eDependency>.Parse(a_node.GetAttribute("dependency"), true);

                if (a_node.HasAttribute("outputNext"))
                    item.OutputNext = uEnum<eOutputNext>.Parse(a_node.GetAttribute("outputNext"), true);

                if (a_node.HasAttribute("coordinateSystem"))
                    item.CoordinateSystem = uEnum<eCoordinateSystem>.Parse(a_node.GetAttribute("coordinateSystem"), true);

                PostLoadBlockItemParameter(item);
            }

            return item;
        }

        public override domBlockItemText CreateBlockItemText(System.Xml.XmlElement a_node)
        {
            domBlockItemText item = domFactory<domBlockListFactory>.Instance.CreateBlockItemText(a_node.GetAttribute("text"));
            // The default dependency is set first so the optional "dependency" attribute below can
            // replace it.
            item.Dependency = this.DefaultTextDependency;
            
            item.Links = LoadBlockItemLinks(SelectNode(a_node, "pmp:item-links"));

            if (a_node.HasAttribute("dependency"))
                item.Dependency = uEnum<eDependency>.Parse(a_node.GetAttribute("dependency"), true);
            
            if (a_node.HasAttribute("outputToTape"))
                item.OutputToTape = uEnum<eOutputToTape>.Parse(a_node.GetAttribute("outputToTape"), true);
            
            return item;
        }

        /// <summary>
        /// Load block item value holder.
        /// </summary>
        /// <param name="a_node">Node with holder;</param>
        /// <param name="a_item">Null if value holder is for output block.</param>
        /// <returns>Loaded holder.</returns>
        public override domParameterValueHolderBase LoadBlockItemParameterValue(System.Xml.XmlElement a_node, domParameterBase a_item)
        {
            // A missing item-value node gives a null holder, which LoadBlockItemParameter checks
            // through IsNull.
            if (a_node == null)
                return domFactory<domBlockListFactory>.Instance.CreateParameterValueHolderNull();

            eParameterValueHolderType type = uEnum<eParameterValueHolderType>.Parse(a_node.GetAttribute("type"), true);
            object value = a_node.GetAttribute("value");

            switch (type)
            {
                case eParameterValueHolderType.Parameter:
                    string sId = a_node.GetAttribute("value");
                    // An obsolete id that maps to a function changes the holder type to Function
                    // and stores the function instead of a parameter. Any other obsolete id is
                    // resolved through its replacement. A current id is looked up as written.
                    if (m_obsoleteParameters.ContainsKey(sId))
                    {
                        if (m_obsoleteParameters[sId].isFunction())
                        {
                            type = eParameterValueHolderType.Function;
                            value = m_obsoleteParameters[sId].ReplacedByFunction;
                        }
                        else
                            value = GetParameter(m_obsoleteParameters.GetReplacement(sId));
                    }
                    else 
                        value = GetParameter(sId);

                    break;

                case eParameterValueHolderType.Explicit:
                    // Duration and Real explicit values are parsed to double, Group values are
                    // trimmed, and all other types keep the raw string.
                    if (a_item.ValueType == eValueType.Duration || a_item.ValueType == eValueType.Real)
                        value = ParseDouble(a_node.GetAttribute("value"));
                    if (a_item.ValueType == eValueType.Group)
                        value = value.ToString().Trim();
                    break;

                case eParameterValueHolderType.Expression:
                    value = TranslateBlockItemExpression(a_node.GetAttribute("value"));
                    break;
            }

            return domFactory<domBlockListFactory>.Instance.CreateParameterValueHolder(type, value);
        }

        public override domBlockNestedCommand CreateBlockItemNestedCommand(XmlElement a_node, string a_sIdOld, string a_sIdNew)
        {
            // A referenced command that is not loaded yet is loaded now, found by its old id. The
            // nested item is then built from the prototyped command under the new id.
            if (!m_optfile.Commands.ContainsKey(a_sIdNew))
                LoadCommand(SelectCommandNode(a_sIdOld));

            domBlockNestedCommand item = domFactory<domBlockListFactory>.Instance.CreateBlockNestedCommand(m_optfile.Commands.GetPrototypedCommand(a_sIdNew));
            item.AdvancedMode = ParseBool(a_node.GetAttribute("advanced"));

            if (a_node.HasAttribute("outputToTape"))
                item.Disabled = uEnum<eOutputToTape>.Parse(a_node.GetAttribute("outputToTape"), true) == eOutputToTape.Never;

            return item;
        }

        public override domLinkList LoadBlockItemLinks(XmlElement a_parentNode)
        {
            domLinkList links = domFactory<domBlockListFactory>.Instance.CreateLinkList();
            if (a_parentNode != null)
            {
                // Iterating the element enumerates its child nodes. A link whose parameter cannot
                // be found is skipped without a warning.
                foreach (XmlElement linkNode in a_parentNode)
                {
                    domParameterBase param = GetParameter(linkNode, m_obsoleteParameters.GetReplacement(linkNode.GetAttribute("id")));
                    if (param != null)
                        links.Add(domFactory<domBlockListFactory>.Instance.CreateLink(ParseBool(linkNode.GetAttribute("positive")), param));
                }
            }

            return links;
        }

        public override domBlockTable CreateCommandItemTable(string a_id, XmlElement a_node)
        {
            // The table is fetched through the indexer under its replaced id, so it must already
            // be in m_optfile.Tables when the command is loaded.
            domBlockTable item = domFactory<domBlockListFactory>.Instance.CreateBlockTable(m_optfile.Tables[m_obsoleteTables.GetReplacement(a_id)]);

            if (uEnum<eTableType>.Parse(a_node.GetAttribute("tableItemType"), true) == eTableType.Tool)
                item.TableOutputMode = eTableOutputMode.ActiveToolpath;

            // The flag is only ever turned on: any single table item with outputBlockNumber
            // enables block numbers for all tables, and nothing here turns it off again.
            if (ParseBool(a_node.GetAttribute("outputBlockNumber")) && !m_optfile.General.BlockNumberOutputForTables)
                m_optfile.General.BlockNumberOutputForTables = true;

            return item;
        }
        #endregion
        /// <summary>
        /// Load machine accessory config from .CND model.
        /// </summary>
        /// <param name="a_modelRoot">CND model.</param>
        /// <remarks>Considers version difference, load configuration dependent values.</remarks>
        public override void LoadConfigAcc(System.Xml.XmlNode a_modelRoot)
        {
            // The base accessory settings load first. Then the attach point is read through the
            // one-argument SelectNode, which does not take a_modelRoot.
            base.LoadConfigAcc(a_modelRoot);

            XmlElement node = SelectNode("pmp:configuration/pmp:config-machine-attach-point");
            m_optfile.ACC.MachineAttachPoint    = uEnum<eMachineAttachPoint>.Parse(node.GetAttribute("mapoPointType"), true);
            m_optfile.ACC.Mapo3AxisToolTip      = ParseBool(node.GetAttribute("mapo3AxisTT"));
        }

        /// <summary>
        /// Runs the corrections one after another in this fixed order over the fully loaded model;
        /// a later fix may depend on changes made by an earlier one.
        /// </summary>
        public override void PostLoad()
        {
            FixLastBlockCrLf();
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

        public virtual string TranslateBlockItemExpression(string a_sValue)
        {
            // The UI form of the expression is first converted against the loaded parameters using
            // "GetParam", then passed through TranslateScriptString. Parameters referenced by the
            // expression must therefore already be loaded.
            return TranslateScriptString(domExpressionHelper.ConvertFromUiCompatible(a_sValue, m_optfile.Parameters, "GetParam"));
        }
    }
}
