/*
 * Declares one COM-visible enumeration that gives each modification command a numeric identity and
 * a readable text label. No member sets its own value, so the numbers come only from declaration
 * order. Empty is 0, each later member is one more than the one before it, and the last is 401,
 * for 402 members in all. Every member except Empty carries its label in a
 * System.ComponentModel.DescriptionAttribute, which callers can read back through reflection or
 * TypeDescriptor. The type has no state and no logic, so any mapping between number, name and
 * label lives in code that reads it.
 */
namespace Veltelio.Postprocessor.Dom.Application
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// GuidAttribute fixes the identifier that COM type-library export gives this enum.
    /// ComVisible(true) exposes it to COM even when the assembly's default visibility is off. COM
    /// clients see only the underlying int values, so the declaration order is their contract.
    /// Inserting, removing or reordering members changes the numbers those clients receive, while
    /// changing the GUID makes this a different type to them.
    /// </summary>
    [Guid("EF7FB425-DD6C-46ca-8D0C-F4C55696B779"), ComVisible(true)]
    public enum eModificationCommand
    {
        /// <summary>
        /// Empty is 0, which is also default(eModificationCommand). That is the value of any field,
        /// array element or local of this type that is read before it is assigned. It is the only
        /// member with no DescriptionAttribute, so a GetCustomAttribute lookup for the label
        /// returns null here, and any code reading labels must allow for that.
        /// </summary>
        Empty,
        /// <summary>
        /// From here on each member has a lowercase, space-separated label. Values keep counting up
        /// from Empty, so AccActiveProfile is 1 and AccEnable is 2. A label often matches its name
        /// split at capitals and lowered, but several members further down use different words or
        /// prefixes. The name therefore cannot always be turned into the label mechanically.
        /// </summary>
        [Description("acc active profile")]
        AccActiveProfile,
        [Description("acc enable")]
        AccEnable,
        [Description("acc machine attach point")]
        AccMachineAttachPoint,
        [Description("acc mapo3axis tool tip")]
        AccMapo3AxisToolTip,
        [Description("acc preset 3axis")]
        AccPreset3Axis,
        /// <summary>
        /// An identifier cannot contain a plus sign, so the name spells the mode as 3Plus2 while
        /// the label keeps "3+2". AccPreset3Plus2 works out to 6, one step per member counted from
        /// Empty at 0.
        /// </summary>
        [Description("acc preset 3+2")]
        AccPreset3Plus2,
        [Description("acc preset 5axis")]
        AccPreset5Axis,
        [Description("acc smart axis mode detection")]
        AccSmartAxisModeDetection,
        [Description("access to xml")]
        AccessToXml,
        [Description("after postprocessing")]
        AfterPostprocessing,
        [Description("after postprocessing create")]
        AfterPostprocessingCreate,
        [Description("allow repeated tool change")]
        AllowRepeatedToolChange,
        [Description("application convert to cxm")]
        ApplicationConvertToCxm,
        [Description("application process")]
        ApplicationProcess,
        /// <summary>
        /// The enum has no [Flags] attribute and its values are consecutive, so these process
        /// variants are separate commands, not combinable bits. For example, ApplicationProcess
        /// (14) | ApplicationProcessAll (15) gives 15, which is simply ApplicationProcessAll again,
        /// not a combination of the two.
        /// </summary>
        [Description("application process all")]
        ApplicationProcessAll,
        [Description("application process all as debug")]
        ApplicationProcessAllAsDebug,
        [Description("application process as debug")]
        ApplicationProcessAsDebug,
        [Description("application reprocess")]
        ApplicationReprocess,
        [Description("application reprocess all")]
        ApplicationReprocessAll,
        [Description("application stop processing")]
        ApplicationStopProcessing,
        /// <summary>
        /// ArcAngleStyle is 21, because the twenty members declared between Empty and it take 1 to
        /// 20 in order. The arc members then run without gaps to ArcSupportFullCircle at 33. Any
        /// member inserted above this point shifts the whole block.
        /// </summary>
        [Description("arc angle style")]
        ArcAngleStyle,
        [Description("arc helical support")]
        ArcHelicalSupport,
        [Description("arc internal linearisation")]
        ArcInternalLinearisation,
        [Description("arc max radius")]
        ArcMaxRadius,
        [Description("arc min height")]
        ArcMinHeight,
        [Description("arc min radius")]
        ArcMinRadius,
        [Description("arc planar tolerance")]
        ArcPlanarTolerance,
        [Description("arc quadrant split")]
        ArcQuadrantSplit,
        [Description("arc support 3axis")]
        ArcSupport3Axis,
        [Description("arc support 3+2 mxs")]
        ArcSupport3Plus2Mxs,
        [Description("arc support 3+2 wp")]
        ArcSupport3Plus2Wp,
        [Description("arc support arbitrary plane")]
        ArcSupportArbitraryPlane,
        [Description("arc support full circle")]
        ArcSupportFullCircle,
        /// <summary>
        /// The axis members occupy 34 to 43, from AxisDirection to AxisPriority, with no other
        /// member between them.
        /// </summary>
        [Description("axis direction")]
        AxisDirection,
        [Description("axis home")]
        AxisHome,
        [Description("axis init and home value")]
        AxisInitAndHomeValue,
        [Description("axis init value")]
        AxisInitValue,
        [Description("axis is unlimited")]
        AxisIsUnlimited,
        [Description("axis max value")]
        AxisMaxValue,
        [Description("axis min value")]
        AxisMinValue,
        [Description("axis name")]
        AxisName,
        [Description("axis origin")]
        AxisOrigin,
        [Description("axis priority")]
        AxisPriority,
        /// <summary>
        /// BeforePostprocessing and BeforePostprocessingCreate mirror the AfterPostprocessing pair
        /// in name and label, but they are not next to it in value. AfterPostprocessing is 10 while
        /// BeforePostprocessing is 44, because each member's number comes from where it is
        /// declared, not from any pairing.
        /// </summary>
        [Description("before postprocessing")]
        BeforePostprocessing,
        [Description("before postprocessing create")]
        BeforePostprocessingCreate,
        [Description("block comment")]
        BlockComment,
        [Description("block disabled")]
        BlockDisabled,
        [Description("block end")]
        BlockEnd,
        /// <summary>
        /// The block item members run without gaps from BlockItemAdvancedMode at 49 to
        /// BlockItemValueType at 73.
        /// </summary>
        [Description("block item advanced mode")]
        BlockItemAdvancedMode,
        [Description("block item coordinate system")]
        BlockItemCoordinateSystem,
        [Description("block item dependency")]
        BlockItemDependency,
        [Description("block item fold")]
        BlockItemFold,
        [Description("block item function create")]
        BlockItemFunctionCreate,
        [Description("block item gui value")]
        BlockItemGuiValue,
        [Description("block item incremental")]
        BlockItemIncremental,
        [Description("block item links")]
        BlockItemLinks,
        [Description("block item nested command reference")]
        BlockItemNestedCommandReference,
        [Description("block item nested text reference")]
        BlockItemNestedTextReference,
        [Description("block item output next")]
        BlockItemOutputNext,
        [Description("block item output to tape")]
        BlockItemOutputToTape,
        [Description("block item parameter reference")]
        BlockItemParameterReference,
        [Description("block item parameter translate")]
        BlockItemParameterTranslate,
        [Description("block item position type")]
        BlockItemPositionType,
        [Description("block item position value")]
        BlockItemPositionValue,
        [Description("block item postfix")]
        BlockItemPostfix,
        [Description("block item prefix")]
        BlockItemPrefix,
        [Description("block item separator")]
        BlockItemSeparator,
        [Description("block item structure reference")]
        BlockItemStructureReference,
        [Description("block item table reference")]
        BlockItemTableReference,
        [Description("block item text")]
        BlockItemText,
        [Description("block item translate")]
        BlockItemTranslate,
        [Description("block item value")]
        BlockItemValue,
        [Description("block item value type")]
        BlockItemValueType,
        /// <summary>
        /// BlockList is 74, and its copy, insert, move and remove variants follow at 75 to 81. All
        /// of their labels start with "block list". A match on the shorter prefix "block" would
        /// also catch the block item, block number and other block labels.
        /// </summary>
        [Description("block list")]
        BlockList,
        [Description("block list copy")]
        BlockListCopy,
        [Description("block list insert")]
        BlockListInsert,
        [Description("block list insert block")]
        BlockListInsertBlock,
        [Description("block list insert comment")]
        BlockListInsertComment,
        [Description("block list move")]
        BlockListMove,
        [Description("block list remove")]
        BlockListRemove,
        [Description("block list remove element")]
        BlockListRemoveElement,
        [Description("block number increment")]
        BlockNumberIncrement,
        [Description("block number max")]
        BlockNumberMax,
        [Description("block number min")]
        BlockNumberMin,
        [Description("block number output")]
        BlockNumberOutput,
        [Description("block number output for nested texts")]
        BlockNumberOutputForNestedTexts,
        [Description("block number output for tables")]
        BlockNumberOutputForTables,
        [Description("block type")]
        BlockType,
        [Description("character substitution add")]
        CharacterSubstitutionAdd,
        [Description("character substitution id")]
        CharacterSubstitutionId,
        [Description("character substitution remove")]
        CharacterSubstitutionRemove,
        [Description("character substitution value")]
        CharacterSubstitutionValue,
        /// <summary>
        /// The cldata members fill 93 to 101. Two more members deal with cldata but sit under the
        /// Use prefix and spell it differently: UseCldataFolder at 395 and UseFeedModeFromCLDATA at
        /// 396. Grouping by the Cldata name prefix therefore does not gather every cldata command.
        /// </summary>
        [Description("cldata add")]
        CldataAdd,
        [Description("cldata add folder")]
        CldataAddFolder,
        [Description("cldata create folder")]
        CldataCreateFolder,
        [Description("cldata folder rename")]
        CldataFolderRename,
        [Description("cldata move to folder")]
        CldataMoveToFolder,
        [Description("cldata remove folder")]
        CldataRemoveFolder,
        [Description("cldata rename")]
        CldataRename,
        [Description("cldata unload")]
        CldataUnload,
        [Description("cldata unload all")]
        CldataUnloadAll,
        [Description("clipboard paste")]
        ClipboardPaste,
        /// <summary>
        /// The column members occupy 103 to 110. One more command with a "column" label, SortBy,
        /// sits far away at 344 because its name starts differently.
        /// </summary>
        [Description("column alignment")]
        ColumnAlignment,
        [Description("column caption")]
        ColumnCaption,
        [Description("column gui value")]
        ColumnGuiValue,
        [Description("column output total")]
        ColumnOutputTotal,
        [Description("column postfix")]
        ColumnPostfix,
        [Description("column prefix")]
        ColumnPrefix,
        [Description("column value")]
        ColumnValue,
        [Description("column value type")]
        ColumnValueType,
        /// <summary>
        /// The command members take 111 to 118, from CommandAdd to CommandState.
        /// </summary>
        [Description("command add")]
        CommandAdd,
        [Description("command advanced")]
        CommandAdvanced,
        [Description("command advanced create")]
        CommandAdvancedCreate,
        [Description("command description")]
        CommandDescription,
        [Description("command disallowed message")]
        CommandDisallowedMessage,
        [Description("command name")]
        CommandName,
        [Description("command remove")]
        CommandRemove,
        [Description("command state")]
        CommandState,
        [Description("comments case")]
        CommentsCase,
        [Description("comments enable")]
        CommentsEnable,
        [Description("comments enable multiline")]
        CommentsEnableMultiline,
        [Description("comments enable translation")]
        CommentsEnableTranslation,
        [Description("comments end")]
        CommentsEnd,
        [Description("comments start")]
        CommentsStart,
        /// <summary>
        /// Where a comparer member has a counterpart, its label is the counterpart's label with
        /// "comparer " in front, as with "comparer arc support 3axis" and "arc support 3axis". The
        /// names may shorten or recase the tail, as in 3axis, 3p2mxs and 3p2wp versus 3Axis and
        /// 3Plus2Mxs. Stripping the prefix from the label finds the counterpart's label, but
        /// stripping it from the name does not always find the counterpart's name.
        /// ComparerArcSupport3axis is 125.
        /// </summary>
        [Description("comparer arc support 3axis")]
        ComparerArcSupport3axis,
        [Description("comparer arc support 3+2 mxs")]
        ComparerArcSupport3p2mxs,
        [Description("comparer arc support 3+2 wp")]
        ComparerArcSupport3p2wp,
        [Description("comparer axis limits")]
        ComparerAxisLimits,
        [Description("comparer block item value type")]
        ComparerBlockItemValueType,
        [Description("comparer clipboard replace")]
        ComparerClipboardReplace,
        [Description("comparer drilling parameter")]
        ComparerDrillingParameter,
        [Description("comparer group state add")]
        ComparerGroupStateAdd,
        [Description("comparer kinematics mtd type")]
        ComparerKinematicsMtdType,
        [Description("comparer new")]
        ComparerNew,
        [Description("comparer optfile save")]
        ComparerOptfileSave,
        [Description("comparer optfile script")]
        ComparerOptfileScript,
        [Description("comparer parameter format")]
        ComparerParameterFormat,
        [Description("comparer parameter initialise")]
        ComparerParameterInitialise,
        [Description("comparer parameter replace axis")]
        ComparerParameterReplaceAxis,
        [Description("comparer retract feedrate")]
        ComparerRetractFeedrate,
        [Description("comparer retract plunge feedrate")]
        ComparerRetractPlungeFeedrate,
        [Description("comparer table configuration reference")]
        ComparerTableConfigurationReference,
        [Description("comparer update")]
        ComparerUpdate,
        [Description("condition marker expression")]
        ConditionMarkerExpression,
        [Description("date format")]
        DateFormat,
        [Description("debug tooltip add")]
        DebugTooltipAdd,
        [Description("debug tooltip remove")]
        DebugTooltipRemove,
        [Description("decimal separator")]
        DecimalSeparator,
        [Description("description block html")]
        DescriptionBlockHtml,
        [Description("drilling multiaxis enable")]
        DrillingMultiaxisEnable,
        [Description("drilling parameter origin")]
        DrillingParameterOrigin,
        [Description("drilling parameter sign")]
        DrillingParameterSign,
        [Description("drilling setup position")]
        DrillingSetupPosition,
        [Description("drilling vertical mode")]
        DrillingVerticalMode,
        [Description("duration format")]
        DurationFormat,
        /// <summary>
        /// The name keeps EOF in capitals while the label is "eof string". Even where the words
        /// agree, comparing label text with names needs a case-insensitive comparison. EOFString is
        /// 156.
        /// </summary>
        [Description("eof string")]
        EOFString,
        [Description("error file header")]
        ErrorFileHeader,
        [Description("exponent letter")]
        ExponentLetter,
        [Description("feedrate max cutting")]
        FeedrateMaxCutting,
        [Description("feedrate max inverse time")]
        FeedrateMaxInverseTime,
        [Description("feedrate max rapid")]
        FeedrateMaxRapid,
        [Description("feedrate min")]
        FeedrateMin,
        [Description("feedrate min block cycle time")]
        FeedrateMinBlockCycleTime,
        [Description("feedrate restrictive coefficient")]
        FeedrateRestrictiveCoefficient,
        [Description("feedrate use advanced inverse time")]
        FeedrateUseAdvancedInverseTime,
        [Description("fold all")]
        FoldAll,
        [Description("fold block")]
        FoldBlock,
        /// <summary>
        /// The format members take 168 to 191. Within them, the imperial and metric settings come
        /// as two parallel sets of four: decimal places, scale factor, unit dependent and zero
        /// string.
        /// </summary>
        [Description("format add")]
        FormatAdd,
        [Description("format decimal separator")]
        FormatDecimalSeparator,
        [Description("format decimal zero")]
        FormatDecimalZero,
        [Description("format dependency")]
        FormatDependency,
        [Description("format description")]
        FormatDescription,
        [Description("format exponent")]
        FormatExponent,
        [Description("format imperial decimal places")]
        FormatImperialDecimalPlaces,
        [Description("format imperial scale factor")]
        FormatImperialScaleFactor,
        [Description("format imperial unit dependent")]
        FormatImperialUnitDependent,
        [Description("format imperial zero string")]
        FormatImperialZeroString,
        [Description("format integer zero")]
        FormatIntegerZero,
        [Description("format leading zeros")]
        FormatLeadingZeros,
        [Description("format metric decimal places")]
        FormatMetricDecimalPlaces,
        [Description("format metric scale factor")]
        FormatMetricScaleFactor,
        [Description("format metric unit dependent")]
        FormatMetricUnitDependent,
        [Description("format metric zero string")]
        FormatMetricZeroString,
        [Description("format name")]
        FormatName,
        [Description("format output to tape")]
        FormatOutputToTape,
        [Description("format remove")]
        FormatRemove,
        [Description("format sign output")]
        FormatSignOutput,
        [Description("format text case")]
        FormatTextCase,
        [Description("format trailing zeros")]
        FormatTrailingZeros,
        [Description("format width")]
        FormatWidth,
        [Description("format width mode")]
        FormatWidthMode,
        [Description("function remove")]
        FunctionRemove,
        [Description("group parameter states")]
        GroupParameterStates,
        [Description("group state add")]
        GroupStateAdd,
        [Description("group state remove")]
        GroupStateRemove,
        [Description("group state rename")]
        GroupStateRename,
        [Description("group state value")]
        GroupStateValue,
        [Description("help document add")]
        HelpDocumentAdd,
        [Description("help document change")]
        HelpDocumentChange,
        [Description("help document html change")]
        HelpDocumentHtmlChange,
        [Description("help document name")]
        HelpDocumentName,
        [Description("help document remove")]
        HelpDocumentRemove,
        [Description("help image add")]
        HelpImageAdd,
        [Description("help image name")]
        HelpImageName,
        [Description("help image remove")]
        HelpImageRemove,
        [Description("info common notes")]
        InfoCommonNotes,
        [Description("info controller manufacturer")]
        InfoControllerManufacturer,
        [Description("info controller series")]
        InfoControllerSeries,
        [Description("info created by")]
        InfoCreatedBy,
        [Description("info created date")]
        InfoCreatedDate,
        [Description("info customer name")]
        InfoCustomerName,
        [Description("info last modified by")]
        InfoLastModifiedBy,
        [Description("info last modified date")]
        InfoLastModifiedDate,
        [Description("info last modified in")]
        InfoLastModifiedIn,
        [Description("info last modified in version")]
        InfoLastModifiedInVersion,
        [Description("info machine tool manufacturer")]
        InfoMachineToolManufacturer,
        [Description("info machine tool model")]
        InfoMachineToolModel,
        [Description("info modification status")]
        InfoModificationStatus,
        [Description("info source url")]
        InfoSourceUrl,
        [Description("info special notes")]
        InfoSpecialNotes,
        [Description("join up after tool change")]
        JoinUpAfterToolChange,
        [Description("join up before tool change")]
        JoinUpBeforeToolChange,
        [Description("join up no tool change")]
        JoinUpNoToolChange,
        [Description("kinematics head attach point")]
        KinematicsHeadAttachPoint,
        [Description("kinematics head attach point direction")]
        KinematicsHeadAttachPointDirection,
        [Description("kinematics head attach point orientation")]
        KinematicsHeadAttachPointOrientation,
        [Description("kinematics head attach point origin")]
        KinematicsHeadAttachPointOrigin,
        [Description("kinematics mtd type")]
        KinematicsMtdType,
        /// <summary>
        /// This member sits between KinematicsMtdType and the two table attach point members. It is
        /// 229 purely because of that position. Moving it below those two would change its value
        /// and shift both of theirs down by one.
        /// </summary>
        [Description("kinematics bypass linear axis overtravel checks")]
        KinematicsBypassLinearAxisOvertravelChecks,
        [Description("kinematics table attach point")]
        KinematicsTableAttachPoint,
        [Description("kinematics table attach point origin")]
        KinematicsTableAttachPointOrigin,
        /// <summary>
        /// These three Linearise members (232 to 234) have labels that start with "multiaxis" or
        /// "retract" rather than "linearise". Grouping commands by the first word of the label
        /// would place them with the multiaxis and retract settings. Grouping by name prefix would
        /// place them together under Linearise.
        /// </summary>
        [Description("multiaxis linearise first move")]
        LineariseFirstMove,
        [Description("multiaxis linearise join up moves")]
        LineariseJoinUpMoves,
        [Description("retract linearise retract and reconfigure moves")]
        LineariseRetractReconfigureMoves,
        [Description("link add")]
        LinkAdd,
        [Description("link remove")]
        LinkRemove,
        [Description("link sign")]
        LinkSign,
        /// <summary>
        /// The label adds a "multiaxis" prefix and an apostrophe ("machine's") that the identifier
        /// cannot hold. This is another member, at 238, whose label cannot be rebuilt from its
        /// name.
        /// </summary>
        [Description("multiaxis maximum machine's angle change")]
        MaximumMachinesAngleChange,
        [Description("merge output with parent")]
        MergeOutputWithParent,
        [Description("multiaxis adjustment move for axial reset")]
        MultiaxisAdjustmentMoveForAxialReset,
        [Description("multiaxis euler angle style")]
        MultiaxisEulerAngleStyle,
        [Description("multiaxis euler convention")]
        MultiaxisEulerConvention,
        [Description("multiaxis ignore toolpath workplane shift")]
        MultiaxisIgnoreToolpathWorkplaneShift,
        [Description("multiaxis linearisation")]
        MultiaxisLinearisation,
        [Description("multiaxis reset axes")]
        MultiaxisResetAxes,
        [Description("multiaxis tolerance")]
        MultiaxisTolerance,
        [Description("multiaxis tolerance ex")]
        MultiaxisToleranceEx,
        [Description("multiaxis use constant surface speed")]
        MultiaxisUseConstantSurfaceSpeed,
        [Description("multiaxis use rotary axes for positioning")]
        MultiaxisUseRotaryAxesForPositioning,
        [Description("multiaxis use tolerance")]
        MultiaxisUseTolerance,
        [Description("multiaxis workplane definition")]
        MultiaxisWorkplaneDefinition,
        [Description("multiaxis workplane source")]
        MultiaxisWorkplaneSource,
        /// <summary>
        /// The optfile members run from OptfileActivate at 253 to OptfileSettingDisplay at 268.
        /// </summary>
        [Description("optfile activate")]
        OptfileActivate,
        [Description("optfile export")]
        OptfileExport,
        [Description("optfile import")]
        OptfileImport,
        [Description("optfile import plain text")]
        OptfileImportPlainText,
        [Description("optfile load")]
        OptfileLoad,
        [Description("optfile new")]
        OptfileNew,
        [Description("optfile preset export")]
        OptfilePresetExport,
        [Description("optfile preset import")]
        OptfilePresetImport,
        [Description("optfile reload")]
        OptfileReload,
        [Description("optfile rename")]
        OptfileRename,
        [Description("optfile satellite add")]
        OptfileSatelliteAdd,
        [Description("optfile satellite delete")]
        OptfileSatelliteDelete,
        [Description("optfile satellite load")]
        OptfileSatelliteLoad,
        [Description("optfile satellite rename")]
        OptfileSatelliteRename,
        [Description("optfile save")]
        OptfileSave,
        /// <summary>
        /// The label says "settings" in the plural while the name says Setting. Matching labels to
        /// names word by word fails here.
        /// </summary>
        [Description("optfile settings display")]
        OptfileSettingDisplay,
        [Description("output block number each")]
        OutputBlockNumberEach,
        [Description("output delete")]
        OutputDelete,
        [Description("output delete all")]
        OutputDeleteAll,
        /// <summary>
        /// OutputExtension (272) and OutputNameTemplate (274) have Session-prefixed twins further
        /// down at 340 and 341. Each is a separate value with its own label.
        /// </summary>
        [Description("output extension")]
        OutputExtension,
        [Description("output folder")]
        OutputFolder,
        [Description("output name template")]
        OutputNameTemplate,
        /// <summary>
        /// The label hyphenates "re-process" while the name joins it as ReProcess, so a hyphen in a
        /// label does not correspond to any character in the name. The value is 275.
        /// </summary>
        [Description("output re-process on source modification")]
        OutputReProcessOnSourceModification,
        [Description("output rename")]
        OutputRename,
        /// <summary>
        /// The parameter members fill 277 to 301. One more command labelled "parameter units" sits
        /// apart at 388 under the bare name Units.
        /// </summary>
        [Description("parameter add")]
        ParameterAdd,
        [Description("parameter angle roll over")]
        ParameterAngleRollOver,
        [Description("parameter angle style")]
        ParameterAngleStyle,
        [Description("parameter axis")]
        ParameterAxis,
        [Description("parameter description")]
        ParameterDescription,
        [Description("parameter format")]
        ParameterFormat,
        [Description("parameter incremental")]
        ParameterIncremental,
        [Description("parameter initialisation context")]
        ParameterInitialisationContext,
        [Description("parameter initialisation first output")]
        ParameterInitialisationFirstOutput,
        [Description("parameter initialisation notes")]
        ParameterInitialisationNotes,
        [Description("parameter initialisation order")]
        ParameterInitialisationOrder,
        [Description("parameter initialisation type")]
        ParameterInitialisationType,
        [Description("parameter initialisation value")]
        ParameterInitialisationValue,
        [Description("parameter initialise")]
        ParameterInitialise,
        [Description("parameter name")]
        ParameterName,
        [Description("parameter postfix")]
        ParameterPostfix,
        [Description("parameter prefix")]
        ParameterPrefix,
        [Description("parameter read only")]
        ParameterReadOnly,
        [Description("parameter remove")]
        ParameterRemove,
        [Description("parameter replace axis")]
        ParameterReplaceAxis,
        [Description("parameter translatable")]
        ParameterTranslatable,
        [Description("parameter uninitialise")]
        ParameterUninitialise,
        [Description("parameter value")]
        ParameterValue,
        [Description("parameter value initialisation order")]
        ParameterValueInitialisationOrder,
        [Description("parameter value type")]
        ParameterValueType,
        /// <summary>
        /// The label "drilling treat polar drilling as" shares only "polar" and "drilling" with the
        /// name PolarDrillingMode, and "Mode" does not appear in the label. The member is 302 and
        /// is declared among the P names, not beside the other drilling members.
        /// </summary>
        [Description("drilling treat polar drilling as")]
        PolarDrillingMode,
        [Description("probing support")]
        ProbingSupport,
        [Description("probing optfile merge")]
        ProbingOptfileMerge,
        [Description("protection mode")]
        ProtectionMode,
        [Description("protection mode set first time")]
        ProtectionModeSetFirstTime,
        [Description("protection password")]
        ProtectionPassword,
        [Description("remove dead function links")]
        RemoveDeadFunctionLinks,
        [Description("remove international characters")]
        RemoveInternationalCharacters,
        [Description("replace")]
        Replace,
        [Description("retract angular limit action")]
        RetractAngularLimitAction,
        /// <summary>
        /// The label is "retract use automatic withdrawal distance", with no "ex", even though
        /// RetractFeedrateEx and RetractPlungeFeedrateEx do end their labels in "ex". An Ex suffix
        /// on a name therefore says nothing certain about the label. The value is 312, separate
        /// from RetractWithdrawalDistanceAutomatic.
        /// </summary>
        [Description("retract use automatic withdrawal distance")]
        RetractAutoWithdrawalDistanceEx,
        [Description("retract feedrate")]
        RetractFeedrate,
        [Description("retract feedrate ex")]
        RetractFeedrateEx,
        [Description("retract min rotation")]
        RetractMinRotation,
        [Description("retract plunge distance")]
        RetractPlungeDistance,
        [Description("retract plunge feedrate")]
        RetractPlungeFeedrate,
        [Description("retract plunge feedrate ex")]
        RetractPlungeFeedrateEx,
        [Description("retract reconfigure mode")]
        RetractReconfigureMode,
        [Description("retract rotations limit")]
        RetractRotationsLimit,
        [Description("retract use feedrate")]
        RetractUseFeedrate,
        [Description("retract use plunge feedrate")]
        RetractUsePlungeFeedrate,
        [Description("retract withdrawal distance")]
        RetractWithdrawalDistance,
        [Description("retract withdrawal distance automatic")]
        RetractWithdrawalDistanceAutomatic,
        [Description("revision add")]
        RevisionAdd,
        [Description("revision delete")]
        RevisionDelete,
        [Description("revision edit")]
        RevisionEdit,
        /// <summary>
        /// The label begins with "multiaxis" although the name does not, so grouping by label and
        /// grouping by name disagree here too. The value is 328.
        /// </summary>
        [Description("multiaxis rotation response behaviour")]
        RotationResponseBehaviour,
        [Description("run time event add")]
        RunTimeEventAdd,
        [Description("run time event level")]
        RunTimeEventLevel,
        [Description("run time event remove")]
        RunTimeEventRemove,
        [Description("script function add")]
        ScriptFunctionAdd,
        [Description("script function rename")]
        ScriptFunctionRename,
        [Description("script language")]
        ScriptLanguage,
        [Description("script text")]
        ScriptText,
        /// <summary>
        /// The session members occupy 336 to 343, from SessionLoad to SessionSave.
        /// </summary>
        [Description("session load")]
        SessionLoad,
        [Description("session load folder")]
        SessionLoadFolder,
        [Description("session new")]
        SessionNew,
        [Description("session output extension")]
        SessionOutputExtension,
        [Description("session output name template")]
        SessionOutputNameTemplate,
        [Description("session reload")]
        SessionReload,
        [Description("session rename")]
        SessionRename,
        [Description("session save")]
        SessionSave,
        /// <summary>
        /// The label places this member with the column settings ("column sort by"), but its name
        /// starts with S, so its value is 344 while the column members end at 110.
        /// </summary>
        [Description("column sort by")]
        SortBy,
        [Description("spindle speed max")]
        SpindleSpeedMax,
        [Description("spline mode")]
        SplineMode,
        [Description("split criterion")]
        SplitCriterion,
        [Description("split criterion threshold")]
        SplitCriterionThreshold,
        [Description("split mode")]
        SplitMode,
        [Description("split part number width")]
        SplitPartNumberWidth,
        [Description("split part postfix")]
        SplitPartPostfix,
        [Description("string variable add")]
        StringVariableAdd,
        [Description("string variable id")]
        StringVariableId,
        [Description("string variable remove")]
        StringVariableRemove,
        [Description("string variable value")]
        StringVariableValue,
        [Description("structure add")]
        StructureAdd,
        [Description("structure description")]
        StructureDescription,
        [Description("structure name")]
        StructureName,
        [Description("structure remove")]
        StructureRemove,
        [Description("supported cycle")]
        SupportedCycle,
        /// <summary>
        /// The table members run from TableAdd at 361 to TableViewAsComment at 375.
        /// </summary>
        [Description("table add")]
        TableAdd,
        [Description("table comment end")]
        TableCommentEnd,
        [Description("table comment start")]
        TableCommentStart,
        [Description("table configuration reference")]
        TableConfigurationReference,
        [Description("table description")]
        TableDescription,
        [Description("table heading")]
        TableHeading,
        [Description("table horizontal separator")]
        TableHorizontalSeparator,
        [Description("table name")]
        TableName,
        [Description("table output heading")]
        TableOutputHeading,
        [Description("table output mode")]
        TableOutputMode,
        [Description("table remove")]
        TableRemove,
        [Description("table total string")]
        TableTotalString,
        [Description("table type")]
        TableType,
        [Description("table vertical separator")]
        TableVerticalSeparator,
        [Description("table view as comment")]
        TableViewAsComment,
        [Description("text add")]
        TextAdd,
        [Description("text case")]
        TextCase,
        [Description("text change")]
        TextChange,
        [Description("text name")]
        TextName,
        [Description("text remove")]
        TextRemove,
        [Description("text value text")]
        TextValueText,
        [Description("time format")]
        TimeFormat,
        [Description("translate to")]
        TranslateTo,
        [Description("trim leading spaces")]
        TrimLeadingSpaces,
        [Description("turning support")]
        TurningSupport,
        [Description("turning program point")]
        TurningProgramPoint,
        /// <summary>
        /// UnStructureEverywhere (387) and Unstructure (393) differ in the capital S of their
        /// names, while both labels are lowercase. Enum.Parse without ignoreCase needs the exact
        /// capitalisation of each. The Units members lie between these two values.
        /// </summary>
        [Description("unstructure everywhere")]
        UnStructureEverywhere,
        /// <summary>
        /// The bare name Units carries the label "parameter units" and is 388. It is a different
        /// command from UnitsAngular and UnitsLinear, whose labels start with "units".
        /// </summary>
        [Description("parameter units")]
        Units,
        [Description("units angular")]
        UnitsAngular,
        [Description("units linear")]
        UnitsLinear,
        [Description("units optfile angular")]
        UnitsOptfileAngular,
        [Description("units optfile linear")]
        UnitsOptfileLinear,
        [Description("unstructure")]
        Unstructure,
        [Description("update initialisation orders")]
        UpdateInitialisationOrders,
        [Description("use cldata folder")]
        UseCldataFolder,
        /// <summary>
        /// CLDATA is in capitals here but written Cldata in every other name. Case-sensitive
        /// parsing of a name such as "UseFeedModeFromCldata" finds no member. The value is 396.
        /// </summary>
        [Description("use feed mode from cldata")]
        UseFeedModeFromCLDATA,
        [Description("use model location")]
        UseModelLocation,
        [Description("use optfile extension")]
        UseOptfileExtension,
        [Description("use optfile output name template")]
        UseOptfileOutputNameTemplate,
        [Description("use split postfix for first file")]
        UseSplitPostfixForFirstFile,
        /// <summary>
        /// The last member is 401, and its label starts with "multiaxis" though its name does not.
        /// A member appended after it would take 402 and leave every existing value unchanged. A
        /// member inserted anywhere above would shift every later member up by one.
        /// </summary>
        [Description("multiaxis workplane euler angles based on itv")]
        WorkplaneEulerAnglesBasedOnItv
    }
}
