/*
 * Builds, in one pass, the named modification prototypes through which editing commands reach
 * optfile settings and optfile DOM elements, appending each to ModificationManager.Prototypes.
 * Each prototype pairs a string key with a getter and a setter lambda. The first group, made by
 * CreateForSimpleField, is bound to a fixed property path below this.Optfile and so needs no
 * target object. The second group, made by CreateForObjectFieldUniversal, is typed on an element
 * class or interface, receives the element to edit as a lambda argument, and is also handed the
 * matching parser taken from this class's IParserProviderOptfile side. Because every lambda
 * re-reads this.Optfile, or the element it is given, each time it runs, a prototype acts on
 * whatever objects are current when a modification happens, not on those present when this method
 * ran.
 */
using System;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Dom.Session;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Application
{
    /// <summary>This class forms the basis of the DOM library</summary>
    /// <remarks><para>Must be extended in order to initialise ad hoc DOM model</para></remarks>
    public abstract partial class domApplicationBase : IApplication, Veltelio.Postprocessor.Dom.Fundamental.IFileList, IParserProviderOptfile
    {    
        // This partial class file is a part of domApplicationBase class

        /// <summary>Initialises modification command prototypes</summary>
        private void InitialiseModificationCommandPrototypesOptfile()
        {
            // Prototypes are appended one Add at a time, and every call in this method passes the
            // same trailing true. The lambdas capture this, not the current Optfile or its ACC
            // section, so each get or set walks this.Optfile.ACC again. If a new object is later
            // assigned to Optfile, a modification through this key reads and writes the new
            // object. This first entry swaps the whole active profile as one domAccProfile value,
            // not a field inside it.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.domAccProfile>(
                    "acc active profile",
                    () => this.Optfile.ACC.ActiveProfile,
                    (a_value) => this.Optfile.ACC.ActiveProfile = a_value,
                    true));
            // Boolean switch on the ACC section. Callers reach a prototype by its key string,
            // which need not spell the property: here the key says "enable" while the property is
            // Enabled.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "acc enable",
                    () => this.Optfile.ACC.Enabled,
                    (a_value) => this.Optfile.ACC.Enabled = a_value,
                    true));
            // Enum-valued setting. Whatever eMachineAttachPoint value arrives is written straight
            // through, because the setter lambda does no range or validity check of its own.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eMachineAttachPoint>(
                    "acc machine attach point",
                    () => this.Optfile.ACC.MachineAttachPoint,
                    (a_value) => this.Optfile.ACC.MachineAttachPoint = a_value,
                    true));
            // The key is spelled "mapo3axis tool tip" while the property is Mapo3AxisToolTip, so a
            // search by either form has to use the exact spelling that appears here.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "acc mapo3axis tool tip",
                    () => this.Optfile.ACC.Mapo3AxisToolTip,
                    (a_value) => this.Optfile.ACC.Mapo3AxisToolTip = a_value,
                    true));
            // First of three preset entries that share the type eAccPresetType. Each one addresses
            // its own property, so changing the 3-axis preset leaves the 3+2 and 5-axis presets
            // untouched.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eAccPresetType>(
                    "acc preset 3axis",
                    () => this.Optfile.ACC.Preset3axisType,
                    (a_value) => this.Optfile.ACC.Preset3axisType = a_value,
                    true));
            // The key contains a plus sign. Anything that looks this prototype up has to use the
            // literal "acc preset 3+2", not the property name Preset3plus2axisType.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eAccPresetType>(
                    "acc preset 3+2",
                    () => this.Optfile.ACC.Preset3plus2axisType,
                    (a_value) => this.Optfile.ACC.Preset3plus2axisType = a_value,
                    true));
            // Third preset entry. It reads and writes a separate field of the same ACC object as
            // the two entries above it.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eAccPresetType>(
                    "acc preset 5axis",
                    () => this.Optfile.ACC.Preset5axisType,
                    (a_value) => this.Optfile.ACC.Preset5axisType = a_value,
                    true));
            // Last ACC entry. After it the list moves on to the ArcsSplines section, with the same
            // pattern of a getter and setter bound to a fixed path.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "acc smart axis mode detection",
                    () => this.Optfile.ACC.SmartAxisModeDetection,
                    (a_value) => this.Optfile.ACC.SmartAxisModeDetection = a_value,
                    true));
            // ArcsSplines entries begin here. As in the General section, they are ordered by
            // property name rather than by key: this key, "arc support arbitrary plane", comes
            // before "arc angle style" because ArbitraryPlaneArcsSupported sorts before
            // ArcAngleStyle.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "arc support arbitrary plane",
                    () => this.Optfile.ArcsSplines.ArbitraryPlaneArcsSupported,
                    (a_value) => this.Optfile.ArcsSplines.ArbitraryPlaneArcsSupported = a_value,
                    true));
            // Shares the eAngleStyles type with "multiaxis euler angle style" and "parameter angle
            // style" further down. Each of the three writes a different property, so the three
            // settings stay independent.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eAngleStyles>(
                    "arc angle style",
                    () => this.Optfile.ArcsSplines.ArcAngleStyle,
                    (a_value) => this.Optfile.ArcsSplines.ArcAngleStyle = a_value,
                    true));
            // Double tolerance. The setter stores the value exactly as given, so zero or negative
            // numbers reach ArcPlanarTolerance unchanged.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "arc planar tolerance",
                    () => this.Optfile.ArcsSplines.ArcPlanarTolerance,
                    (a_value) => this.Optfile.ArcsSplines.ArcPlanarTolerance = a_value,
                    true));
            // Boolean. The word order of the key ("arc support full circle") does not follow the
            // property name FullCircleSupport.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "arc support full circle",
                    () => this.Optfile.ArcsSplines.FullCircleSupport,
                    (a_value) => this.Optfile.ArcsSplines.FullCircleSupport = a_value,
                    true));
            // Boolean written directly to ArcsSplines.HelicalSupport on the Optfile that is
            // current at the moment of modification.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "arc helical support",
                    () => this.Optfile.ArcsSplines.HelicalSupport,
                    (a_value) => this.Optfile.ArcsSplines.HelicalSupport = a_value,
                    true));
            // Boolean setting. It is separate from the enum-valued "multiaxis linearisation"
            // entry, which writes Multiaxis.Linearisation and has a different type.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "arc internal linearisation",
                    () => this.Optfile.ArcsSplines.InternalLinearisation,
                    (a_value) => this.Optfile.ArcsSplines.InternalLinearisation = a_value,
                    true));
            // Max radius, min height and min radius are three separate Double prototypes. No
            // lambda here compares them, so, for example, a maximum of 5 set after a minimum of 10
            // is stored as given.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "arc max radius",
                    () => this.Optfile.ArcsSplines.MaxRadius,
                    (a_value) => this.Optfile.ArcsSplines.MaxRadius = a_value,
                    true));
            // Double written to MinHeight. It sits between the two radius limits only because the
            // list follows property names alphabetically.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "arc min height",
                    () => this.Optfile.ArcsSplines.MinHeight,
                    (a_value) => this.Optfile.ArcsSplines.MinHeight = a_value,
                    true));
            // Double counterpart of "arc max radius". The two limits are edited independently of
            // each other.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "arc min radius",
                    () => this.Optfile.ArcsSplines.MinRadius,
                    (a_value) => this.Optfile.ArcsSplines.MinRadius = a_value,
                    true));
            // Last ArcsSplines entry. The CannedCycles section follows it.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "arc quadrant split",
                    () => this.Optfile.ArcsSplines.QuadrantSplit,
                    (a_value) => this.Optfile.ArcsSplines.QuadrantSplit = a_value,
                    true));
            // The CannedCycles entries use the key prefix "drilling", even though the properties
            // live under CannedCycles; searches by section name will not find them by key.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "drilling multiaxis enable",
                    () => this.Optfile.CannedCycles.MultiaxisDrilling,
                    (a_value) => this.Optfile.CannedCycles.MultiaxisDrilling = a_value,
                    true));
            // Uses eAxisMode, the same enum as "drilling vertical mode". A value valid for one is
            // type-compatible with the other, but the two keys write different properties.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eAxisMode>(
                    "drilling treat polar drilling as",
                    () => this.Optfile.CannedCycles.PolarDrillingMode,
                    (a_value) => this.Optfile.CannedCycles.PolarDrillingMode = a_value,
                    true));
            // Enum of type eDrillingSetupPosition, read from and written to the current
            // CannedCycles object each time.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eDrillingSetupPosition>(
                    "drilling setup position",
                    () => this.Optfile.CannedCycles.SetupPosition,
                    (a_value) => this.Optfile.CannedCycles.SetupPosition = a_value,
                    true));
            // The key says "mode" while the property is VerticalDrilling. Its type, eAxisMode,
            // matches the polar drilling entry above.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eAxisMode>(
                    "drilling vertical mode",
                    () => this.Optfile.CannedCycles.VerticalDrilling,
                    (a_value) => this.Optfile.CannedCycles.VerticalDrilling = a_value,
                    true));
            // Only whole-section setting for character substitutions. Individual substitution
            // elements are edited instead through the "character substitution value" prototype
            // further down, which takes the element as its argument.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "remove international characters",
                    () => this.Optfile.CharacterSubstitutions.RemoveInternationalCharacters,
                    (a_value) => this.Optfile.CharacterSubstitutions.RemoveInternationalCharacters = a_value,
                    true));
            // The General section begins here and is the longest run in this method. Its entries
            // are sorted by property name in ordinal order, so AccessToXml comes first and
            // UseSplitPostfixForFirstFile comes last.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eAccessToXml>(
                    "access to xml",
                    () => this.Optfile.General.AccessToXml,
                    (a_value) => this.Optfile.General.AccessToXml = a_value,
                    true));
            // Boolean on General. The setter lambda only assigns the property and has no other
            // step.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "allow repeated tool change",
                    () => this.Optfile.General.AllowRepeatedToolChange,
                    (a_value) => this.Optfile.General.AllowRepeatedToolChange = a_value,
                    true));
            // String field. The setter lambda passes null or empty strings through unchanged; any
            // handling beyond that depends on the property's own setter.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "block end",
                    () => this.Optfile.General.BlockEnd,
                    (a_value) => this.Optfile.General.BlockEnd = a_value,
                    true));
            // Another raw string field. Like "block end", its value reaches the property untouched
            // by the prototype.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "block item separator",
                    () => this.Optfile.General.BlockItemSeparator,
                    (a_value) => this.Optfile.General.BlockItemSeparator = a_value,
                    true));
            // Double, unlike the Int32 "output block number each" further down. An increment given
            // as 10 is therefore stored as 10.0.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "block number increment",
                    () => this.Optfile.General.BlockNumberIncrement,
                    (a_value) => this.Optfile.General.BlockNumberIncrement = a_value,
                    true));
            // Max and min are separate Double prototypes. Editing one neither adjusts nor checks
            // the other within these lambdas.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "block number max",
                    () => this.Optfile.General.BlockNumberMax,
                    (a_value) => this.Optfile.General.BlockNumberMax = a_value,
                    true));
            // Double counterpart of "block number max", written independently of it.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "block number min",
                    () => this.Optfile.General.BlockNumberMin,
                    (a_value) => this.Optfile.General.BlockNumberMin = a_value,
                    true));
            // First of three Boolean block-number output switches. Each addresses its own
            // property, so turning this one on does not touch the nested-text or table variants.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "block number output",
                    () => this.Optfile.General.BlockNumberOutput,
                    (a_value) => this.Optfile.General.BlockNumberOutput = a_value,
                    true));
            // Boolean variant for nested texts. At the prototype level it is independent of the
            // plain "block number output" flag.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "block number output for nested texts",
                    () => this.Optfile.General.BlockNumberOutputForNestedTexts,
                    (a_value) => this.Optfile.General.BlockNumberOutputForNestedTexts = a_value,
                    true));
            // Boolean variant for tables and the last entry of the block-number group.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "block number output for tables",
                    () => this.Optfile.General.BlockNumberOutputForTables,
                    (a_value) => this.Optfile.General.BlockNumberOutputForTables = a_value,
                    true));
            // Typed eTextCase. The same enum also backs "text case" here and "format text case" on
            // domFormat, but each key writes its own property.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eTextCase>(
                    "comments case",
                    () => this.Optfile.General.CommentsCase,
                    (a_value) => this.Optfile.General.CommentsCase = a_value,
                    true));
            // The key uses "multiline" while the property is CommentsEnableMultiLine.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "comments enable multiline",
                    () => this.Optfile.General.CommentsEnableMultiLine,
                    (a_value) => this.Optfile.General.CommentsEnableMultiLine = a_value,
                    true));
            // Boolean. Ordinal ordering places CommentsEnableTranslation before CommentsEnabled,
            // because uppercase T (0x54) sorts before lowercase d (0x64).
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "comments enable translation",
                    () => this.Optfile.General.CommentsEnableTranslation,
                    (a_value) => this.Optfile.General.CommentsEnableTranslation = a_value,
                    true));
            // The key is "comments enable" but the property is CommentsEnabled, so callers have to
            // use the key form.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "comments enable",
                    () => this.Optfile.General.CommentsEnabled,
                    (a_value) => this.Optfile.General.CommentsEnabled = a_value,
                    true));
            // String. "comments end" comes before "comments start" only because of alphabetical
            // property order.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "comments end",
                    () => this.Optfile.General.CommentsEnd,
                    (a_value) => this.Optfile.General.CommentsEnd = a_value,
                    true));
            // String counterpart of "comments end". The two are stored separately, and neither
            // prototype checks that the other is set.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "comments start",
                    () => this.Optfile.General.CommentsStart,
                    (a_value) => this.Optfile.General.CommentsStart = a_value,
                    true));
            // Format pattern held as plain text. This lambda does no parsing or validation of it.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "date format",
                    () => this.Optfile.General.DateFormat,
                    (a_value) => this.Optfile.General.DateFormat = a_value,
                    true));
            // String-typed here, whereas "format decimal separator" on domFormat is Boolean. The
            // two keys address different properties of different types.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "decimal separator",
                    () => this.Optfile.General.DecimalSeparator,
                    (a_value) => this.Optfile.General.DecimalSeparator = a_value,
                    true));
            // Duration format text, passed through unchanged.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "duration format",
                    () => this.Optfile.General.DurationFormat,
                    (a_value) => this.Optfile.General.DurationFormat = a_value,
                    true));
            // String. The key is the lowercase "eof string" while the property is EOFString.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "eof string",
                    () => this.Optfile.General.EOFString,
                    (a_value) => this.Optfile.General.EOFString = a_value,
                    true));
            // String field, stored verbatim by the setter.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "error file header",
                    () => this.Optfile.General.ErrorFileHeader,
                    (a_value) => this.Optfile.General.ErrorFileHeader = a_value,
                    true));
            // Typed String rather than Char, so the prototype's type also admits values longer
            // than one character.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "exponent letter",
                    () => this.Optfile.General.ExponentLetter,
                    (a_value) => this.Optfile.General.ExponentLetter = a_value,
                    true));
            // Start of the feedrate group of Double settings. Each limit is its own prototype and
            // is edited separately.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "feedrate max cutting",
                    () => this.Optfile.General.FeedrateMaxCutting,
                    (a_value) => this.Optfile.General.FeedrateMaxCutting = a_value,
                    true));
            // Double. It is separate from the Boolean "feedrate use advanced inverse time" switch
            // below, which writes a different property.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "feedrate max inverse time",
                    () => this.Optfile.General.FeedrateMaxInverseTime,
                    (a_value) => this.Optfile.General.FeedrateMaxInverseTime = a_value,
                    true));
            // Double, independent of the cutting maximum above; nothing here links the two.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "feedrate max rapid",
                    () => this.Optfile.General.FeedrateMaxRapid,
                    (a_value) => this.Optfile.General.FeedrateMaxRapid = a_value,
                    true));
            // Double lower limit. No lambda relates it to the maximum entries, so the limits can
            // cross.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "feedrate min",
                    () => this.Optfile.General.FeedrateMin,
                    (a_value) => this.Optfile.General.FeedrateMin = a_value,
                    true));
            // Double. The key and property match apart from case and spacing.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "feedrate min block cycle time",
                    () => this.Optfile.General.FeedrateMinBlockCycleTime,
                    (a_value) => this.Optfile.General.FeedrateMinBlockCycleTime = a_value,
                    true));
            // The key spells "coefficient" in full, while the property is
            // FeedrateRestrictiveCoeff.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "feedrate restrictive coefficient",
                    () => this.Optfile.General.FeedrateRestrictiveCoeff,
                    (a_value) => this.Optfile.General.FeedrateRestrictiveCoeff = a_value,
                    true));
            // Boolean. The key says "advanced" and the property shortens it to Adv.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "feedrate use advanced inverse time",
                    () => this.Optfile.General.FeedrateUseAdvInverseTime,
                    (a_value) => this.Optfile.General.FeedrateUseAdvInverseTime = a_value,
                    true));
            // First of three join-up Booleans, each bound to its own General property.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "join up after tool change",
                    () => this.Optfile.General.JoinUpAfterToolChange,
                    (a_value) => this.Optfile.General.JoinUpAfterToolChange = a_value,
                    true));
            // Join-up before tool change. It is independent of the "after" and "no tool change"
            // flags beside it.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "join up before tool change",
                    () => this.Optfile.General.JoinUpBeforeToolChange,
                    (a_value) => this.Optfile.General.JoinUpBeforeToolChange = a_value,
                    true));
            // Third join-up flag and the last in that group.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "join up no tool change",
                    () => this.Optfile.General.JoinUpNoToolChange,
                    (a_value) => this.Optfile.General.JoinUpNoToolChange = a_value,
                    true));
            // The optfile units come as two prototypes, angular and linear. They are separate from
            // the "units angular" and "units linear" entries below, which use other enum types
            // (eUnitsAngular and eUnitsLinear).
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eOptfileUnitsAngular>(
                    "units optfile angular",
                    () => this.Optfile.General.OptfileUnitsAngular,
                    (a_value) => this.Optfile.General.OptfileUnitsAngular = a_value,
                    true));
            // Linear optfile units, of type eOptfileUnitsLinear.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eOptfileUnitsLinear>(
                    "units optfile linear",
                    () => this.Optfile.General.OptfileUnitsLinear,
                    (a_value) => this.Optfile.General.OptfileUnitsLinear = a_value,
                    true));
            // Int32, unlike the Double block-number fields above. A value such as 2.5 cannot be
            // carried by this prototype's type.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Int32>(
                    "output block number each",
                    () => this.Optfile.General.OutputBlockNumberEach,
                    (a_value) => this.Optfile.General.OutputBlockNumberEach = a_value,
                    true));
            // The key says "extension" while the property is OutputFileExtension.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "output extension",
                    () => this.Optfile.General.OutputFileExtension,
                    (a_value) => this.Optfile.General.OutputFileExtension = a_value,
                    true));
            // String template, stored exactly as given.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "output name template",
                    () => this.Optfile.General.OutputNameTemplate,
                    (a_value) => this.Optfile.General.OutputNameTemplate = a_value,
                    true));
            // Boolean on General, assigned directly.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "probing support",
                    () => this.Optfile.General.ProbingSupport,
                    (a_value) => this.Optfile.General.ProbingSupport = a_value,
                    true));
            // Double. As with the other numeric entries, the lambda does no range check.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "spindle speed max",
                    () => this.Optfile.General.SpindleSpeedMax,
                    (a_value) => this.Optfile.General.SpindleSpeedMax = a_value,
                    true));
            // Enum split criterion. Its threshold is a separate Double prototype that comes right
            // after it.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eSplitCriterion>(
                    "split criterion",
                    () => this.Optfile.General.SplitCriterion,
                    (a_value) => this.Optfile.General.SplitCriterion = a_value,
                    true));
            // Double threshold whose key pairs with "split criterion". The two are stored
            // independently, and setting one does not set the other.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "split criterion threshold",
                    () => this.Optfile.General.SplitCriterionThreshold,
                    (a_value) => this.Optfile.General.SplitCriterionThreshold = a_value,
                    true));
            // Typed eSplitMode and written to General.SplitMode.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eSplitMode>(
                    "split mode",
                    () => this.Optfile.General.SplitMode,
                    (a_value) => this.Optfile.General.SplitMode = a_value,
                    true));
            // Int32 width for the split part number.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Int32>(
                    "split part number width",
                    () => this.Optfile.General.SplitPartNumberWidth,
                    (a_value) => this.Optfile.General.SplitPartNumberWidth = a_value,
                    true));
            // String postfix. See also the Boolean "use split postfix for first file" at the end
            // of this section, which is a separate property.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "split part postfix",
                    () => this.Optfile.General.SplitPartPostfix,
                    (a_value) => this.Optfile.General.SplitPartPostfix = a_value,
                    true));
            // General text case. It is separate from "comments case" and "format text case",
            // although all three share eTextCase.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eTextCase>(
                    "text case",
                    () => this.Optfile.General.TextCase,
                    (a_value) => this.Optfile.General.TextCase = a_value,
                    true));
            // Time format text, stored unchanged.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "time format",
                    () => this.Optfile.General.TimeFormat,
                    (a_value) => this.Optfile.General.TimeFormat = a_value,
                    true));
            // String written to TranslateTo on the current General section.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "translate to",
                    () => this.Optfile.General.TranslateTo,
                    (a_value) => this.Optfile.General.TranslateTo = a_value,
                    true));
            // Boolean assigned directly to TrimLeadingSpaces.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "trim leading spaces",
                    () => this.Optfile.General.TrimLeadingSpaces,
                    (a_value) => this.Optfile.General.TrimLeadingSpaces = a_value,
                    true));
            // Typed eTurningProgramPoint.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eTurningProgramPoint>(
                    "turning program point",
                    () => this.Optfile.General.TurningProgramPoint,
                    (a_value) => this.Optfile.General.TurningProgramPoint = a_value,
                    true));
            // Boolean turning flag, independent of the program-point enum above it.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "turning support",
                    () => this.Optfile.General.TurningSupport,
                    (a_value) => this.Optfile.General.TurningSupport = a_value,
                    true));
            // Uses eUnitsAngular, not the eOptfileUnitsAngular of "units optfile angular". Because
            // the setter is typed, a value of the other enum type would not compile here.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eUnitsAngular>(
                    "units angular",
                    () => this.Optfile.General.UnitsAngular,
                    (a_value) => this.Optfile.General.UnitsAngular = a_value,
                    true));
            // eUnitsLinear counterpart of "units angular".
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eUnitsLinear>(
                    "units linear",
                    () => this.Optfile.General.UnitsLinear,
                    (a_value) => this.Optfile.General.UnitsLinear = a_value,
                    true));
            // The key writes "cldata" in lower case, while the property is UseFeedModeFromCLDATA.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "use feed mode from cldata",
                    () => this.Optfile.General.UseFeedModeFromCLDATA,
                    (a_value) => this.Optfile.General.UseFeedModeFromCLDATA = a_value,
                    true));
            // Boolean assigned to General.UseModelLocation.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "use model location",
                    () => this.Optfile.General.UseModelLocation,
                    (a_value) => this.Optfile.General.UseModelLocation = a_value,
                    true));
            // Last General entry. The Info section follows.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "use split postfix for first file",
                    () => this.Optfile.General.UseSplitPostfixForFirstFile,
                    (a_value) => this.Optfile.General.UseSplitPostfixForFirstFile = a_value,
                    true));
            // Info section entries start here. They are mostly strings, plus two DateTime values
            // and one Boolean.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "info common notes",
                    () => this.Optfile.Info.CommonNotes,
                    (a_value) => this.Optfile.Info.CommonNotes = a_value,
                    true));
            // String, stored verbatim.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "info controller manufacturer",
                    () => this.Optfile.Info.ControllerManufacturer,
                    (a_value) => this.Optfile.Info.ControllerManufacturer = a_value,
                    true));
            // String, stored verbatim.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "info controller series",
                    () => this.Optfile.Info.ControllerSeries,
                    (a_value) => this.Optfile.Info.ControllerSeries = a_value,
                    true));
            // String, stored verbatim.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "info created by",
                    () => this.Optfile.Info.CreatedBy,
                    (a_value) => this.Optfile.Info.CreatedBy = a_value,
                    true));
            // Typed System.DateTime, so callers have to supply a DateTime value, not its text
            // form.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.DateTime>(
                    "info created date",
                    () => this.Optfile.Info.CreatedDate,
                    (a_value) => this.Optfile.Info.CreatedDate = a_value,
                    true));
            // String, stored verbatim.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "info customer name",
                    () => this.Optfile.Info.CustomerName,
                    (a_value) => this.Optfile.Info.CustomerName = a_value,
                    true));
            // String, stored verbatim.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "info last modified by",
                    () => this.Optfile.Info.LastModifiedBy,
                    (a_value) => this.Optfile.Info.LastModifiedBy = a_value,
                    true));
            // Second DateTime entry. It is independent of "info created date", and no ordering
            // between the two is enforced here.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.DateTime>(
                    "info last modified date",
                    () => this.Optfile.Info.LastModifiedDate,
                    (a_value) => this.Optfile.Info.LastModifiedDate = a_value,
                    true));
            // String. It is separate from "info last modified in version", which follows.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "info last modified in",
                    () => this.Optfile.Info.LastModifiedIn,
                    (a_value) => this.Optfile.Info.LastModifiedIn = a_value,
                    true));
            // String holding version text, passed through unchanged.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "info last modified in version",
                    () => this.Optfile.Info.LastModifiedInVersion,
                    (a_value) => this.Optfile.Info.LastModifiedInVersion = a_value,
                    true));
            // String, stored verbatim.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "info machine tool manufacturer",
                    () => this.Optfile.Info.MachineToolManufacturer,
                    (a_value) => this.Optfile.Info.MachineToolManufacturer = a_value,
                    true));
            // String, stored verbatim.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "info machine tool model",
                    () => this.Optfile.Info.MachineToolModel,
                    (a_value) => this.Optfile.Info.MachineToolModel = a_value,
                    true));
            // Boolean, the only Info entry that is neither a String nor a DateTime.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "info modification status",
                    () => this.Optfile.Info.ModificationStatus,
                    (a_value) => this.Optfile.Info.ModificationStatus = a_value,
                    true));
            // String, stored exactly as given.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "info source url",
                    () => this.Optfile.Info.SourceUrl,
                    (a_value) => this.Optfile.Info.SourceUrl = a_value,
                    true));
            // Last Info entry. The kinematics entries follow.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "info special notes",
                    () => this.Optfile.Info.SpecialNotes,
                    (a_value) => this.Optfile.Info.SpecialNotes = a_value,
                    true));
            // Replaces the whole head attach point object. The three entries after it edit parts
            // of whichever object is current then, because their getters walk Head.AttachPoint
            // again on every call.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Kinematics.domAttachPointHead>(
                    "kinematics head attach point",
                    () => this.Optfile.Kinematics.Head.AttachPoint,
                    (a_value) => this.Optfile.Kinematics.Head.AttachPoint = a_value,
                    true));
            // Point3D direction inside the head attach point. Both lambdas dereference
            // Head.AttachPoint, so that object has to be non-null when the prototype runs.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Fundamental.Point3D>(
                    "kinematics head attach point direction",
                    () => this.Optfile.Kinematics.Head.AttachPoint.Direction,
                    (a_value) => this.Optfile.Kinematics.Head.AttachPoint.Direction = a_value,
                    true));
            // Orientation Point3D on the head attach point, with the same non-null requirement as
            // the direction entry.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Fundamental.Point3D>(
                    "kinematics head attach point orientation",
                    () => this.Optfile.Kinematics.Head.AttachPoint.Orientation,
                    (a_value) => this.Optfile.Kinematics.Head.AttachPoint.Orientation = a_value,
                    true));
            // Origin Point3D on the head. The table attach point has an origin entry below, but no
            // direction or orientation entry in this method.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Fundamental.Point3D>(
                    "kinematics head attach point origin",
                    () => this.Optfile.Kinematics.Head.AttachPoint.Origin,
                    (a_value) => this.Optfile.Kinematics.Head.AttachPoint.Origin = a_value,
                    true));
            // Replaces the table attach point whole. Its type is domAttachPointTable rather than
            // domAttachPointHead.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Kinematics.domAttachPointTable>(
                    "kinematics table attach point",
                    () => this.Optfile.Kinematics.Table.AttachPoint,
                    (a_value) => this.Optfile.Kinematics.Table.AttachPoint = a_value,
                    true));
            // Table origin. It reads through whatever Table.AttachPoint currently holds.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Fundamental.Point3D>(
                    "kinematics table attach point origin",
                    () => this.Optfile.Kinematics.Table.AttachPoint.Origin,
                    (a_value) => this.Optfile.Kinematics.Table.AttachPoint.Origin = a_value,
                    true));
            // Boolean directly on Kinematics, not under Head or Table.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "kinematics bypass linear axis overtravel checks",
                    () => this.Optfile.Kinematics.BypassLinearAxisOvertravelChecks,
                    (a_value) => this.Optfile.Kinematics.BypassLinearAxisOvertravelChecks = a_value,
                    true));
            // The only prototype bound to a property directly on Optfile rather than on one of its
            // sections.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "merge output with parent",
                    () => this.Optfile.MergeOutputWithParent,
                    (a_value) => this.Optfile.MergeOutputWithParent = a_value,
                    true));
            // The Multiaxis section starts here and is ordered by property name.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "multiaxis adjustment move for axial reset",
                    () => this.Optfile.Multiaxis.AdjustmentMoveForAxialReset,
                    (a_value) => this.Optfile.Multiaxis.AdjustmentMoveForAxialReset = a_value,
                    true));
            // Shares eAngleStyles with the arc and parameter angle-style entries, but writes
            // Multiaxis.EulerAngleStyle only.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eAngleStyles>(
                    "multiaxis euler angle style",
                    () => this.Optfile.Multiaxis.EulerAngleStyle,
                    (a_value) => this.Optfile.Multiaxis.EulerAngleStyle = a_value,
                    true));
            // Typed eEulerConventions.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eEulerConventions>(
                    "multiaxis euler convention",
                    () => this.Optfile.Multiaxis.EulerConvention,
                    (a_value) => this.Optfile.Multiaxis.EulerConvention = a_value,
                    true));
            // Boolean assigned to IgnoreToolpathWorkplaneShift.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "multiaxis ignore toolpath workplane shift",
                    () => this.Optfile.Multiaxis.IgnoreToolpathWorkplaneShift,
                    (a_value) => this.Optfile.Multiaxis.IgnoreToolpathWorkplaneShift = a_value,
                    true));
            // Typed eLinearisation. The two Boolean "linearise" entries after it are separate
            // properties, not parts of this enum.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eLinearisation>(
                    "multiaxis linearisation",
                    () => this.Optfile.Multiaxis.Linearisation,
                    (a_value) => this.Optfile.Multiaxis.Linearisation = a_value,
                    true));
            // Boolean, independent of the linearisation enum.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "multiaxis linearise first move",
                    () => this.Optfile.Multiaxis.LineariseFirstMove,
                    (a_value) => this.Optfile.Multiaxis.LineariseFirstMove = a_value,
                    true));
            // Boolean for join-up moves, separate from the first-move flag.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "multiaxis linearise join up moves",
                    () => this.Optfile.Multiaxis.LineariseJoinUpMoves,
                    (a_value) => this.Optfile.Multiaxis.LineariseJoinUpMoves = a_value,
                    true));
            // The key contains an apostrophe ("machine's"), and the property name drops it.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "multiaxis maximum machine's angle change",
                    () => this.Optfile.Multiaxis.MaximumMachinesAngleChange,
                    (a_value) => this.Optfile.Multiaxis.MaximumMachinesAngleChange = a_value,
                    true));
            // Typed eResetAxes.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eResetAxes>(
                    "multiaxis reset axes",
                    () => this.Optfile.Multiaxis.ResetAxes,
                    (a_value) => this.Optfile.Multiaxis.ResetAxes = a_value,
                    true));
            // Typed eRotationResponseBehaviour.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eRotationResponseBehaviour>(
                    "multiaxis rotation response behaviour",
                    () => this.Optfile.Multiaxis.RotationResponseBehaviour,
                    (a_value) => this.Optfile.Multiaxis.RotationResponseBehaviour = a_value,
                    true));
            // Double tolerance. The Boolean keyed "multiaxis use tolerance" writes
            // UseSpecificTolerance separately, and neither prototype changes the other.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "multiaxis tolerance",
                    () => this.Optfile.Multiaxis.Tolerance,
                    (a_value) => this.Optfile.Multiaxis.Tolerance = a_value,
                    true));
            // Boolean assigned directly.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "multiaxis use constant surface speed",
                    () => this.Optfile.Multiaxis.UseConstantSurfaceSpeed,
                    (a_value) => this.Optfile.Multiaxis.UseConstantSurfaceSpeed = a_value,
                    true));
            // Boolean assigned directly.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "multiaxis use rotary axes for positioning",
                    () => this.Optfile.Multiaxis.UseRotaryAxesForPositioning,
                    (a_value) => this.Optfile.Multiaxis.UseRotaryAxesForPositioning = a_value,
                    true));
            // The key leaves out "specific", while the property is UseSpecificTolerance.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "multiaxis use tolerance",
                    () => this.Optfile.Multiaxis.UseSpecificTolerance,
                    (a_value) => this.Optfile.Multiaxis.UseSpecificTolerance = a_value,
                    true));
            // Typed eWorkplaneDefinition.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eWorkplaneDefinition>(
                    "multiaxis workplane definition",
                    () => this.Optfile.Multiaxis.WorkplaneDefinition,
                    (a_value) => this.Optfile.Multiaxis.WorkplaneDefinition = a_value,
                    true));
            // The key writes "itv" in lower case, and the property ends in Itv.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "multiaxis workplane euler angles based on itv",
                    () => this.Optfile.Multiaxis.WorkplaneEulerAnglesBasedOnItv,
                    (a_value) => this.Optfile.Multiaxis.WorkplaneEulerAnglesBasedOnItv = a_value,
                    true));
            // Typed eWorkplaneSource and the last Multiaxis entry.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eWorkplaneSource>(
                    "multiaxis workplane source",
                    () => this.Optfile.Multiaxis.WorkplaneSource,
                    (a_value) => this.Optfile.Multiaxis.WorkplaneSource = a_value,
                    true));
            // The password is an ordinary String prototype. Its lambda stores the text as given,
            // like any other string field here.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "protection password",
                    () => this.Optfile.Protection.Password,
                    (a_value) => this.Optfile.Protection.Password = a_value,
                    true));
            // Typed eProtectionMode, separate from the password entry above.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eProtectionMode>(
                    "protection mode",
                    () => this.Optfile.Protection.ProtectionMode,
                    (a_value) => this.Optfile.Protection.ProtectionMode = a_value,
                    true));
            // The RetractReconfigure section begins, with key prefix "retract", ordered by
            // property name. This entry is typed eAngularLimitAction.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eAngularLimitAction>(
                    "retract angular limit action",
                    () => this.Optfile.RetractReconfigure.AngularLimitAction,
                    (a_value) => this.Optfile.RetractReconfigure.AngularLimitAction = a_value,
                    true));
            // Boolean whose property name carries both "retract" and "reconfigure".
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "retract linearise retract and reconfigure moves",
                    () => this.Optfile.RetractReconfigure.LineariseRetractReconfigureMoves,
                    (a_value) => this.Optfile.RetractReconfigure.LineariseRetractReconfigureMoves = a_value,
                    true));
            // Boolean, even though the key reads like a quantity.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "retract min rotation",
                    () => this.Optfile.RetractReconfigure.MinRotation,
                    (a_value) => this.Optfile.RetractReconfigure.MinRotation = a_value,
                    true));
            // Double assigned to PlungeDistance.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "retract plunge distance",
                    () => this.Optfile.RetractReconfigure.PlungeDistance,
                    (a_value) => this.Optfile.RetractReconfigure.PlungeDistance = a_value,
                    true));
            // The key leaves out "specific", while the property is PlungeFeedrateSpecific. Its
            // on/off switch is the separate "retract use plunge feedrate" entry.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "retract plunge feedrate",
                    () => this.Optfile.RetractReconfigure.PlungeFeedrateSpecific,
                    (a_value) => this.Optfile.RetractReconfigure.PlungeFeedrateSpecific = a_value,
                    true));
            // Typed eReconfigureMode.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eReconfigureMode>(
                    "retract reconfigure mode",
                    () => this.Optfile.RetractReconfigure.ReconfigureMode,
                    (a_value) => this.Optfile.RetractReconfigure.ReconfigureMode = a_value,
                    true));
            // Double. The key leaves out "specific", while the property is
            // RetractFeedrateSpecific.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "retract feedrate",
                    () => this.Optfile.RetractReconfigure.RetractFeedrateSpecific,
                    (a_value) => this.Optfile.RetractReconfigure.RetractFeedrateSpecific = a_value,
                    true));
            // Int32 limit. Fractional values cannot be carried by this prototype's type.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Int32>(
                    "retract rotations limit",
                    () => this.Optfile.RetractReconfigure.RotationsLimit,
                    (a_value) => this.Optfile.RetractReconfigure.RotationsLimit = a_value,
                    true));
            // Boolean switch for the plunge feedrate value above. The two are stored
            // independently.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "retract use plunge feedrate",
                    () => this.Optfile.RetractReconfigure.UseSpecificPlungeFeedrate,
                    (a_value) => this.Optfile.RetractReconfigure.UseSpecificPlungeFeedrate = a_value,
                    true));
            // Boolean switch for the retract feedrate value. It is edited separately from that
            // value.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "retract use feedrate",
                    () => this.Optfile.RetractReconfigure.UseSpecificRetractFeedrate,
                    (a_value) => this.Optfile.RetractReconfigure.UseSpecificRetractFeedrate = a_value,
                    true));
            // Double distance. The Boolean "automatic" entry after it is a separate property.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Double>(
                    "retract withdrawal distance",
                    () => this.Optfile.RetractReconfigure.WithdrawalDistance,
                    (a_value) => this.Optfile.RetractReconfigure.WithdrawalDistance = a_value,
                    true));
            // Boolean assigned to WithdrawalDistanceAutomatic.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.Boolean>(
                    "retract withdrawal distance automatic",
                    () => this.Optfile.RetractReconfigure.WithdrawalDistanceAutomatic,
                    (a_value) => this.Optfile.RetractReconfigure.WithdrawalDistanceAutomatic = a_value,
                    true));
            // The Script section starts here. This entry is typed eLanguage.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<Veltelio.Postprocessor.Dom.Optfile.eLanguage>(
                    "script language",
                    () => this.Optfile.Script.Language,
                    (a_value) => this.Optfile.Script.Language = a_value,
                    true));
            // The key drops the "On" of OnAfterPostprocessing. This is a string stored verbatim.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "after postprocessing",
                    () => this.Optfile.Script.OnAfterPostprocessing,
                    (a_value) => this.Optfile.Script.OnAfterPostprocessing = a_value,
                    true));
            // The key drops the "On" of OnBeforePostprocessing.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "before postprocessing",
                    () => this.Optfile.Script.OnBeforePostprocessing,
                    (a_value) => this.Optfile.Script.OnBeforePostprocessing = a_value,
                    true));
            // The key "script text" addresses the UiText property. This is the last prototype
            // bound to a fixed Optfile path.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForSimpleField<System.String>(
                    "script text",
                    () => this.Optfile.Script.UiText,
                    (a_value) => this.Optfile.Script.UiText = a_value,
                    true));
            // The element-bound group starts here. CreateForObjectFieldUniversal takes the element
            // type and the value type, and its lambdas receive the element to act on instead of
            // reaching through this.Optfile. Typing on the interface IBlockItem lets one prototype
            // serve every block item implementing it. The parser argument is evaluated at this
            // point, once per registration, through a cast of this to IParserProviderOptfile.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.IBlockItem, Veltelio.Postprocessor.Dom.Optfile.eBlockItemPosition>(
                    "block item position type",
                    (a_object) => a_object.PositionType,
                    (a_object, a_value) => a_object.PositionType = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Int32 position value on the same interface, with the same parser as "block item
            // position type".
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.IBlockItem, System.Int32>(
                    "block item position value",
                    (a_object) => a_object.PositionValue,
                    (a_object, a_value) => a_object.PositionValue = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // The lambdas are typed on IBlockItemWithDependency, the narrower interface, and use
            // eDependency, which is also the type of "format dependency".
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.IBlockItemWithDependency, Veltelio.Postprocessor.Dom.Optfile.eDependency>(
                    "block item dependency",
                    (a_object) => a_object.Dependency,
                    (a_object, a_value) => a_object.Dependency = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // The axis prototypes take domAxisBase and ParserOfAxis. This entry and the seven
            // after it apply through the base type, and Direction is replaced as a whole Point3D.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Kinematics.domAxisBase, Veltelio.Postprocessor.Dom.Fundamental.Point3D>(
                    "axis direction",
                    (a_object) => a_object.Direction,
                    (a_object, a_value) => a_object.Direction = a_value,
                    ((IParserProviderOptfile)this).ParserOfAxis,
                    true));
            // Double Home on the given axis.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Kinematics.domAxisBase, System.Double>(
                    "axis home",
                    (a_object) => a_object.Home,
                    (a_object, a_value) => a_object.Home = a_value,
                    ((IParserProviderOptfile)this).ParserOfAxis,
                    true));
            // Double InitValue on the given axis.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Kinematics.domAxisBase, System.Double>(
                    "axis init value",
                    (a_object) => a_object.InitValue,
                    (a_object, a_value) => a_object.InitValue = a_value,
                    ((IParserProviderOptfile)this).ParserOfAxis,
                    true));
            // Boolean. No lambda ties it to the min and max values, so all three are edited
            // separately.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Kinematics.domAxisBase, System.Boolean>(
                    "axis is unlimited",
                    (a_object) => a_object.IsUnlimited,
                    (a_object, a_value) => a_object.IsUnlimited = a_value,
                    ((IParserProviderOptfile)this).ParserOfAxis,
                    true));
            // Double. It is independent of "axis min value", and the order between them is not
            // checked here.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Kinematics.domAxisBase, System.Double>(
                    "axis max value",
                    (a_object) => a_object.MaxValue,
                    (a_object, a_value) => a_object.MaxValue = a_value,
                    ((IParserProviderOptfile)this).ParserOfAxis,
                    true));
            // Double lower value on the axis.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Kinematics.domAxisBase, System.Double>(
                    "axis min value",
                    (a_object) => a_object.MinValue,
                    (a_object, a_value) => a_object.MinValue = a_value,
                    ((IParserProviderOptfile)this).ParserOfAxis,
                    true));
            // String Name on the axis, stored unchanged.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Kinematics.domAxisBase, System.String>(
                    "axis name",
                    (a_object) => a_object.Name,
                    (a_object, a_value) => a_object.Name = a_value,
                    ((IParserProviderOptfile)this).ParserOfAxis,
                    true));
            // Typed eAxisPriority.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Kinematics.domAxisBase, Veltelio.Postprocessor.Dom.Kinematics.eAxisPriority>(
                    "axis priority",
                    (a_object) => a_object.Priority,
                    (a_object, a_value) => a_object.Priority = a_value,
                    ((IParserProviderOptfile)this).ParserOfAxis,
                    true));
            // The only axis prototype typed on domAxisRotary. It still uses ParserOfAxis and
            // replaces Origin as a whole Point3D.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Kinematics.domAxisRotary, Veltelio.Postprocessor.Dom.Fundamental.Point3D>(
                    "axis origin",
                    (a_object) => a_object.Origin,
                    (a_object, a_value) => a_object.Origin = a_value,
                    ((IParserProviderOptfile)this).ParserOfAxis,
                    true));
            // Typed on domBlock and parsed with ParserOfBlock. It writes the Boolean Disabled.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlock, System.Boolean>(
                    "block disabled",
                    (a_object) => a_object.Disabled,
                    (a_object, a_value) => a_object.Disabled = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlock,
                    true));
            // Typed on domBlockConditionMarkerElseIf but handed ParserOfBlockItem. It writes the
            // UiExpression string.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockConditionMarkerElseIf, System.String>(
                    "condition marker expression",
                    (a_object) => a_object.UiExpression,
                    (a_object, a_value) => a_object.UiExpression = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Typed on domBlockDescription with ParserOfBlock. The HtmlText is stored as a plain
            // string.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockDescription, System.String>(
                    "description block html",
                    (a_object) => a_object.HtmlText,
                    (a_object, a_value) => a_object.HtmlText = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlock,
                    true));
            // Typed on domBlockItemBase. eOutputToTape also backs "format output to tape" on
            // domFormat.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemBase, Veltelio.Postprocessor.Dom.Optfile.eOutputToTape>(
                    "block item output to tape",
                    (a_object) => a_object.OutputToTape,
                    (a_object, a_value) => a_object.OutputToTape = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // The domBlockItemParameter entries begin here. This entry and the eight after it act
            // on parameter block items with ParserOfBlockItem.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemParameter, Veltelio.Postprocessor.Dom.Optfile.eCoordinateSystem>(
                    "block item coordinate system",
                    (a_object) => a_object.CoordinateSystem,
                    (a_object, a_value) => a_object.CoordinateSystem = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Typed eIncrementality. It is the same enum as "parameter incremental" on
            // domParameterBase, but a different target type.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemParameter, Veltelio.Postprocessor.Dom.Optfile.eIncrementality>(
                    "block item incremental",
                    (a_object) => a_object.Incremental,
                    (a_object, a_value) => a_object.Incremental = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Typed eOutputNext.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemParameter, Veltelio.Postprocessor.Dom.Optfile.eOutputNext>(
                    "block item output next",
                    (a_object) => a_object.OutputNext,
                    (a_object, a_value) => a_object.OutputNext = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // String postfix on the parameter item, separate from "parameter postfix" on
            // domParameterBase.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemParameter, System.String>(
                    "block item postfix",
                    (a_object) => a_object.Postfix,
                    (a_object, a_value) => a_object.Postfix = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // String prefix on the parameter item, separate from "parameter prefix".
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemParameter, System.String>(
                    "block item prefix",
                    (a_object) => a_object.Prefix,
                    (a_object, a_value) => a_object.Prefix = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Replaces the whole ValueHolder. The two entries after it read and write inside
            // whichever holder is current at call time.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemParameter, Veltelio.Postprocessor.Dom.Optfile.domParameterValueHolderBase>(
                    "block item value type",
                    (a_object) => a_object.ValueHolder,
                    (a_object, a_value) => a_object.ValueHolder = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Typed System.Object. It goes through ValueHolder.UiValue, so ValueHolder has to be
            // non-null when the prototype runs.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemParameter, System.Object>(
                    "block item gui value",
                    (a_object) => a_object.ValueHolder.UiValue,
                    (a_object, a_value) => a_object.ValueHolder.UiValue = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Uses ValueHolder.Value rather than UiValue. The two keys address different
            // properties of the same holder.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemParameter, System.Object>(
                    "block item value",
                    (a_object) => a_object.ValueHolder.Value,
                    (a_object, a_value) => a_object.ValueHolder.Value = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // The key "block item parameter translate" tells this entry apart from "block item
            // translate", which is typed on domBlockItemText.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemParameter, System.Boolean>(
                    "block item parameter translate",
                    (a_object) => a_object.Translate,
                    (a_object, a_value) => a_object.Translate = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Typed on domBlockItemStructure. It writes the Boolean Folded.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemStructure, System.Boolean>(
                    "block item fold",
                    (a_object) => a_object.Folded,
                    (a_object, a_value) => a_object.Folded = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Replaces the referenced domStructure object as a whole, not fields inside it.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemStructure, Veltelio.Postprocessor.Dom.Optfile.domStructure>(
                    "block item structure reference",
                    (a_object) => a_object.Reference,
                    (a_object, a_value) => a_object.Reference = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Replaces the whole domLinkList of a text item. Individual links are edited through
            // "link sign".
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemText, Veltelio.Postprocessor.Dom.Optfile.domLinkList>(
                    "block item links",
                    (a_object) => a_object.Links,
                    (a_object, a_value) => a_object.Links = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // String Text on domBlockItemText.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemText, System.String>(
                    "block item text",
                    (a_object) => a_object.Text,
                    (a_object, a_value) => a_object.Text = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Boolean Translate on text items, distinct from the parameter-item key above.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockItemText, System.Boolean>(
                    "block item translate",
                    (a_object) => a_object.Translate,
                    (a_object, a_value) => a_object.Translate = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Typed on domBlockNestedCommand. It writes the Boolean AdvancedMode.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockNestedCommand, System.Boolean>(
                    "block item advanced mode",
                    (a_object) => a_object.AdvancedMode,
                    (a_object, a_value) => a_object.AdvancedMode = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Replaces the referenced domCommandBase.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockNestedCommand, Veltelio.Postprocessor.Dom.Optfile.domCommandBase>(
                    "block item nested command reference",
                    (a_object) => a_object.Reference,
                    (a_object, a_value) => a_object.Reference = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Typed on domBlockNestedText. It replaces the referenced domText.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockNestedText, Veltelio.Postprocessor.Dom.Optfile.domText>(
                    "block item nested text reference",
                    (a_object) => a_object.Reference,
                    (a_object, a_value) => a_object.Reference = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Typed on domBlockTable. It replaces the referenced domTable.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockTable, Veltelio.Postprocessor.Dom.Optfile.domTable>(
                    "block item table reference",
                    (a_object) => a_object.Reference,
                    (a_object, a_value) => a_object.Reference = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // The key has no "block item" prefix, yet the entry is typed on domBlockTable and
            // parsed with ParserOfBlockItem.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domBlockTable, Veltelio.Postprocessor.Dom.Optfile.eTableOutputMode>(
                    "table output mode",
                    (a_object) => a_object.TableOutputMode,
                    (a_object, a_value) => a_object.TableOutputMode = a_value,
                    ((IParserProviderOptfile)this).ParserOfBlockItem,
                    true));
            // Typed on domCharacterSubstitution with its own parser. It writes a String Value.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domCharacterSubstitution, System.String>(
                    "character substitution value",
                    (a_object) => a_object.Value,
                    (a_object, a_value) => a_object.Value = a_value,
                    ((IParserProviderOptfile)this).ParserOfCharacterSubstitution,
                    true));
            // The domColumn entries begin here, all parsed with ParserOfColumn. This one is typed
            // eHorisontalAlignment.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domColumn, Veltelio.Postprocessor.Dom.Optfile.eHorisontalAlignment>(
                    "column alignment",
                    (a_object) => a_object.Alignment,
                    (a_object, a_value) => a_object.Alignment = a_value,
                    ((IParserProviderOptfile)this).ParserOfColumn,
                    true));
            // String Caption on the column.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domColumn, System.String>(
                    "column caption",
                    (a_object) => a_object.Caption,
                    (a_object, a_value) => a_object.Caption = a_value,
                    ((IParserProviderOptfile)this).ParserOfColumn,
                    true));
            // Boolean OutputTotal on the column.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domColumn, System.Boolean>(
                    "column output total",
                    (a_object) => a_object.OutputTotal,
                    (a_object, a_value) => a_object.OutputTotal = a_value,
                    ((IParserProviderOptfile)this).ParserOfColumn,
                    true));
            // String Postfix on the column.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domColumn, System.String>(
                    "column postfix",
                    (a_object) => a_object.Postfix,
                    (a_object, a_value) => a_object.Postfix = a_value,
                    ((IParserProviderOptfile)this).ParserOfColumn,
                    true));
            // String Prefix on the column.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domColumn, System.String>(
                    "column prefix",
                    (a_object) => a_object.Prefix,
                    (a_object, a_value) => a_object.Prefix = a_value,
                    ((IParserProviderOptfile)this).ParserOfColumn,
                    true));
            // Typed eSortBy.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domColumn, Veltelio.Postprocessor.Dom.Optfile.eSortBy>(
                    "column sort by",
                    (a_object) => a_object.SortBy,
                    (a_object, a_value) => a_object.SortBy = a_value,
                    ((IParserProviderOptfile)this).ParserOfColumn,
                    true));
            // Replaces the column's whole IColumnValueHolder. The next two entries reach inside
            // whichever holder is current.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domColumn, Veltelio.Postprocessor.Dom.Optfile.IColumnValueHolder>(
                    "column value type",
                    (a_object) => a_object.ValueHolder,
                    (a_object, a_value) => a_object.ValueHolder = a_value,
                    ((IParserProviderOptfile)this).ParserOfColumn,
                    true));
            // Casts the column's IColumnValueHolder to IParameterValueHolder on every call. A
            // holder that does not implement that interface makes the cast throw
            // InvalidCastException, and a null holder fails at the member access.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domColumn, System.Object>(
                    "column gui value",
                    (a_object) => ((Veltelio.Postprocessor.Dom.Optfile.IParameterValueHolder)a_object.ValueHolder).UiValue,
                    (a_object, a_value) => ((Veltelio.Postprocessor.Dom.Optfile.IParameterValueHolder)a_object.ValueHolder).UiValue = a_value,
                    ((IParserProviderOptfile)this).ParserOfColumn,
                    true));
            // Same cast as "column gui value", but it reads and writes Value instead of UiValue.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domColumn, System.Object>(
                    "column value",
                    (a_object) => ((Veltelio.Postprocessor.Dom.Optfile.IParameterValueHolder)a_object.ValueHolder).Value,
                    (a_object, a_value) => ((Veltelio.Postprocessor.Dom.Optfile.IParameterValueHolder)a_object.ValueHolder).Value = a_value,
                    ((IParserProviderOptfile)this).ParserOfColumn,
                    true));
            // Typed on domCommandBase with ParserOfCommand. Advanced is a String here, not a flag.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domCommandBase, System.String>(
                    "command advanced",
                    (a_object) => a_object.Advanced,
                    (a_object, a_value) => a_object.Advanced = a_value,
                    ((IParserProviderOptfile)this).ParserOfCommand,
                    true));
            // The key "block list" replaces a command's whole domBlockList. Single blocks are
            // edited through the domBlock entries.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domCommandBase, Veltelio.Postprocessor.Dom.Optfile.domBlockList>(
                    "block list",
                    (a_object) => a_object.Blocks,
                    (a_object, a_value) => a_object.Blocks = a_value,
                    ((IParserProviderOptfile)this).ParserOfCommand,
                    true));
            // String Description on the command.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domCommandBase, System.String>(
                    "command description",
                    (a_object) => a_object.Description,
                    (a_object, a_value) => a_object.Description = a_value,
                    ((IParserProviderOptfile)this).ParserOfCommand,
                    true));
            // String DisallowedMessage, stored unchanged.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domCommandBase, System.String>(
                    "command disallowed message",
                    (a_object) => a_object.DisallowedMessage,
                    (a_object, a_value) => a_object.DisallowedMessage = a_value,
                    ((IParserProviderOptfile)this).ParserOfCommand,
                    true));
            // Typed eCommandState.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domCommandBase, Veltelio.Postprocessor.Dom.Optfile.eCommandState>(
                    "command state",
                    (a_object) => a_object.State,
                    (a_object, a_value) => a_object.State = a_value,
                    ((IParserProviderOptfile)this).ParserOfCommand,
                    true));
            // The domFormat entries begin here, parsed with ParserOfFormat. DecimalSeparator is
            // Boolean here, unlike the String General setting of the same property name.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, System.Boolean>(
                    "format decimal separator",
                    (a_object) => a_object.DecimalSeparator,
                    (a_object, a_value) => a_object.DecimalSeparator = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Typed eDecimalZero.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, Veltelio.Postprocessor.Dom.Optfile.eDecimalZero>(
                    "format decimal zero",
                    (a_object) => a_object.DecimalZero,
                    (a_object, a_value) => a_object.DecimalZero = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Typed eDependency, shared with "block item dependency".
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, Veltelio.Postprocessor.Dom.Optfile.eDependency>(
                    "format dependency",
                    (a_object) => a_object.Dependency,
                    (a_object, a_value) => a_object.Dependency = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // String Description on the format.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, System.String>(
                    "format description",
                    (a_object) => a_object.Description,
                    (a_object, a_value) => a_object.Description = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Int32 Exponent.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, System.Int32>(
                    "format exponent",
                    (a_object) => a_object.Exponent,
                    (a_object, a_value) => a_object.Exponent = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Replaces the Imperial part whole. The three entries after it act inside the current
            // Imperial part, mirroring the Metric group below.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, Veltelio.Postprocessor.Dom.Optfile.domFormatUnitDependentPart>(
                    "format imperial unit dependent",
                    (a_object) => a_object.Imperial,
                    (a_object, a_value) => a_object.Imperial = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Int32 decimal places inside Imperial. Imperial has to be non-null at call time.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, System.Int32>(
                    "format imperial decimal places",
                    (a_object) => a_object.Imperial.DecimalPlaces,
                    (a_object, a_value) => a_object.Imperial.DecimalPlaces = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Double scale factor inside Imperial.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, System.Double>(
                    "format imperial scale factor",
                    (a_object) => a_object.Imperial.ScaleFactor,
                    (a_object, a_value) => a_object.Imperial.ScaleFactor = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // String zero text inside Imperial.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, System.String>(
                    "format imperial zero string",
                    (a_object) => a_object.Imperial.ZeroString,
                    (a_object, a_value) => a_object.Imperial.ZeroString = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Typed eIntegerZero.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, Veltelio.Postprocessor.Dom.Optfile.eIntegerZero>(
                    "format integer zero",
                    (a_object) => a_object.IntegerZero,
                    (a_object, a_value) => a_object.IntegerZero = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Boolean LeadingZeros on the format.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, System.Boolean>(
                    "format leading zeros",
                    (a_object) => a_object.LeadingZeros,
                    (a_object, a_value) => a_object.LeadingZeros = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Replaces the Metric part whole, parallel to the Imperial entry above.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, Veltelio.Postprocessor.Dom.Optfile.domFormatUnitDependentPart>(
                    "format metric unit dependent",
                    (a_object) => a_object.Metric,
                    (a_object, a_value) => a_object.Metric = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Int32 decimal places inside the current Metric part.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, System.Int32>(
                    "format metric decimal places",
                    (a_object) => a_object.Metric.DecimalPlaces,
                    (a_object, a_value) => a_object.Metric.DecimalPlaces = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Double scale factor inside Metric.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, System.Double>(
                    "format metric scale factor",
                    (a_object) => a_object.Metric.ScaleFactor,
                    (a_object, a_value) => a_object.Metric.ScaleFactor = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // String zero text inside Metric.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, System.String>(
                    "format metric zero string",
                    (a_object) => a_object.Metric.ZeroString,
                    (a_object, a_value) => a_object.Metric.ZeroString = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // String Name on the format.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, System.String>(
                    "format name",
                    (a_object) => a_object.Name,
                    (a_object, a_value) => a_object.Name = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Typed eOutputToTape, the same type as the block item entry.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, Veltelio.Postprocessor.Dom.Optfile.eOutputToTape>(
                    "format output to tape",
                    (a_object) => a_object.OutputToTape,
                    (a_object, a_value) => a_object.OutputToTape = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Typed eSignOutput.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, Veltelio.Postprocessor.Dom.Optfile.eSignOutput>(
                    "format sign output",
                    (a_object) => a_object.SignOutput,
                    (a_object, a_value) => a_object.SignOutput = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Typed eTextCase, independent of the General text-case settings.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, Veltelio.Postprocessor.Dom.Optfile.eTextCase>(
                    "format text case",
                    (a_object) => a_object.TextCase,
                    (a_object, a_value) => a_object.TextCase = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Boolean TrailingZeros on the format.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, System.Boolean>(
                    "format trailing zeros",
                    (a_object) => a_object.TrailingZeros,
                    (a_object, a_value) => a_object.TrailingZeros = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Int32 Width. It is separate from the WidthMode enum below.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, System.Int32>(
                    "format width",
                    (a_object) => a_object.Width,
                    (a_object, a_value) => a_object.Width = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Typed eWidthMode.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domFormat, Veltelio.Postprocessor.Dom.Optfile.eWidthMode>(
                    "format width mode",
                    (a_object) => a_object.WidthMode,
                    (a_object, a_value) => a_object.WidthMode = a_value,
                    ((IParserProviderOptfile)this).ParserOfFormat,
                    true));
            // Typed on domGroupState with its own parser. It writes a String Value.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domGroupState, System.String>(
                    "group state value",
                    (a_object) => a_object.Value,
                    (a_object, a_value) => a_object.Value = a_value,
                    ((IParserProviderOptfile)this).ParserOfGroupState,
                    true));
            // The key ends in "change", while the property is HtmlText on domHelpDocument.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domHelpDocument, System.String>(
                    "help document html change",
                    (a_object) => a_object.HtmlText,
                    (a_object, a_value) => a_object.HtmlText = a_value,
                    ((IParserProviderOptfile)this).ParserOfHelpDocument,
                    true));
            // String Name on the help document.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domHelpDocument, System.String>(
                    "help document name",
                    (a_object) => a_object.Name,
                    (a_object, a_value) => a_object.Name = a_value,
                    ((IParserProviderOptfile)this).ParserOfHelpDocument,
                    true));
            // Typed on domHelpImage with its own parser. It writes the Name string.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domHelpImage, System.String>(
                    "help image name",
                    (a_object) => a_object.Name,
                    (a_object, a_value) => a_object.Name = a_value,
                    ((IParserProviderOptfile)this).ParserOfHelpImage,
                    true));
            // The key "link sign" maps to the Boolean Positive on domLink.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domLink, System.Boolean>(
                    "link sign",
                    (a_object) => a_object.Positive,
                    (a_object, a_value) => a_object.Positive = a_value,
                    ((IParserProviderOptfile)this).ParserOfLink,
                    true));
            // The domParameterBase entries begin here, parsed with ParserOfParameter.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, System.String>(
                    "parameter description",
                    (a_object) => a_object.Description,
                    (a_object, a_value) => a_object.Description = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // Replaces the domFormat reference held by the parameter.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, Veltelio.Postprocessor.Dom.Optfile.domFormat>(
                    "parameter format",
                    (a_object) => a_object.Format,
                    (a_object, a_value) => a_object.Format = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // Typed eIncrementality on the parameter itself.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, Veltelio.Postprocessor.Dom.Optfile.eIncrementality>(
                    "parameter incremental",
                    (a_object) => a_object.Incremental,
                    (a_object, a_value) => a_object.Incremental = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // String InitialisationContext on the parameter.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, System.String>(
                    "parameter initialisation context",
                    (a_object) => a_object.InitialisationContext,
                    (a_object, a_value) => a_object.InitialisationContext = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // The key says "read only", while the property is IsReadOnly.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, System.Boolean>(
                    "parameter read only",
                    (a_object) => a_object.IsReadOnly,
                    (a_object, a_value) => a_object.IsReadOnly = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // The key says "translatable", while the property is IsTranslatable.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, System.Boolean>(
                    "parameter translatable",
                    (a_object) => a_object.IsTranslatable,
                    (a_object, a_value) => a_object.IsTranslatable = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // Replaces the ParameterValue object. The five initialisation entries after it work
            // inside whichever one is current.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, Veltelio.Postprocessor.Dom.Optfile.domParameterValueBase>(
                    "parameter value",
                    (a_object) => a_object.ParameterValue,
                    (a_object, a_value) => a_object.ParameterValue = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // Boolean FirstOutput inside ParameterValue, which has to be non-null at call time.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, System.Boolean>(
                    "parameter initialisation first output",
                    (a_object) => a_object.ParameterValue.FirstOutput,
                    (a_object, a_value) => a_object.ParameterValue.FirstOutput = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // Typed System.Object, so any value type passes through this prototype's type.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, System.Object>(
                    "parameter initialisation value",
                    (a_object) => a_object.ParameterValue.InitialValue,
                    (a_object, a_value) => a_object.ParameterValue.InitialValue = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // String notes inside ParameterValue.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, System.String>(
                    "parameter initialisation notes",
                    (a_object) => a_object.ParameterValue.InitialisationNotes,
                    (a_object, a_value) => a_object.ParameterValue.InitialisationNotes = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // Int32 InitialisationOrder inside ParameterValue.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, System.Int32>(
                    "parameter value initialisation order",
                    (a_object) => a_object.ParameterValue.InitialisationOrder,
                    (a_object, a_value) => a_object.ParameterValue.InitialisationOrder = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // Typed eInitialisationType.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, Veltelio.Postprocessor.Dom.Optfile.eInitialisationType>(
                    "parameter initialisation type",
                    (a_object) => a_object.ParameterValue.InitialisationType,
                    (a_object, a_value) => a_object.ParameterValue.InitialisationType = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // String Postfix on the parameter.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, System.String>(
                    "parameter postfix",
                    (a_object) => a_object.Postfix,
                    (a_object, a_value) => a_object.Postfix = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // String Prefix on the parameter.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, System.String>(
                    "parameter prefix",
                    (a_object) => a_object.Prefix,
                    (a_object, a_value) => a_object.Prefix = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // Typed eNcbUnits.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterBase, Veltelio.Postprocessor.Dom.Optfile.eNcbUnits>(
                    "parameter units",
                    (a_object) => a_object.Units,
                    (a_object, a_value) => a_object.Units = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // Typed on domParameterDrilling and handed ParserOfDrillingParameter, unlike the other
            // parameter entries.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterDrilling, Veltelio.Postprocessor.Dom.Optfile.eOrigin>(
                    "drilling parameter origin",
                    (a_object) => a_object.Origin,
                    (a_object, a_value) => a_object.Origin = a_value,
                    ((IParserProviderOptfile)this).ParserOfDrillingParameter,
                    true));
            // Typed eSignFactor with the drilling parser.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterDrilling, Veltelio.Postprocessor.Dom.Optfile.eSignFactor>(
                    "drilling parameter sign",
                    (a_object) => a_object.Sign,
                    (a_object, a_value) => a_object.Sign = a_value,
                    ((IParserProviderOptfile)this).ParserOfDrillingParameter,
                    true));
            // Typed on domParameterRotaryAxis but parsed with the general ParserOfParameter.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterRotaryAxis, Veltelio.Postprocessor.Dom.Optfile.eAngleRollOver>(
                    "parameter angle roll over",
                    (a_object) => a_object.AngleRollOver,
                    (a_object, a_value) => a_object.AngleRollOver = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // Typed eAngleStyles, shared with the arc and Euler angle-style settings.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterRotaryAxis, Veltelio.Postprocessor.Dom.Optfile.eAngleStyles>(
                    "parameter angle style",
                    (a_object) => a_object.AngleStyle,
                    (a_object, a_value) => a_object.AngleStyle = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // Replaces the whole domGroupStateList of a group value. Single states are edited
            // through "group state value".
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domParameterValueGroup, Veltelio.Postprocessor.Dom.Optfile.domGroupStateList>(
                    "group parameter states",
                    (a_object) => a_object.States,
                    (a_object, a_value) => a_object.States = a_value,
                    ((IParserProviderOptfile)this).ParserOfParameter,
                    true));
            // The key "revision edit" writes domRevision.Notes and is handed ParserOfText.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domRevision, System.String>(
                    "revision edit",
                    (a_object) => a_object.Notes,
                    (a_object, a_value) => a_object.Notes = a_value,
                    ((IParserProviderOptfile)this).ParserOfText,
                    true));
            // Int32 Level on domRunTimeEvent.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domRunTimeEvent, System.Int32>(
                    "run time event level",
                    (a_object) => a_object.Level,
                    (a_object, a_value) => a_object.Level = a_value,
                    ((IParserProviderOptfile)this).ParserOfRunTimeEvent,
                    true));
            // String Value on domStringVariable, with its own parser.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domStringVariable, System.String>(
                    "string variable value",
                    (a_object) => a_object.Value,
                    (a_object, a_value) => a_object.Value = a_value,
                    ((IParserProviderOptfile)this).ParserOfStringVariable,
                    true));
            // The domStructure entries are parsed with ParserOfStructure.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domStructure, System.String>(
                    "structure description",
                    (a_object) => a_object.Description,
                    (a_object, a_value) => a_object.Description = a_value,
                    ((IParserProviderOptfile)this).ParserOfStructure,
                    true));
            // String Name on the structure.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domStructure, System.String>(
                    "structure name",
                    (a_object) => a_object.Name,
                    (a_object, a_value) => a_object.Name = a_value,
                    ((IParserProviderOptfile)this).ParserOfStructure,
                    true));
            // The domTable entries begin here, with ParserOfTable for this entry and the ten after
            // it.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domTable, System.String>(
                    "table comment end",
                    (a_object) => a_object.CommentEnd,
                    (a_object, a_value) => a_object.CommentEnd = a_value,
                    ((IParserProviderOptfile)this).ParserOfTable,
                    true));
            // String comment start on the table, separate from the General comment settings.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domTable, System.String>(
                    "table comment start",
                    (a_object) => a_object.CommentStart,
                    (a_object, a_value) => a_object.CommentStart = a_value,
                    ((IParserProviderOptfile)this).ParserOfTable,
                    true));
            // String Description on the table.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domTable, System.String>(
                    "table description",
                    (a_object) => a_object.Description,
                    (a_object, a_value) => a_object.Description = a_value,
                    ((IParserProviderOptfile)this).ParserOfTable,
                    true));
            // String Heading. Whether it is written out is the separate Boolean "table output
            // heading".
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domTable, System.String>(
                    "table heading",
                    (a_object) => a_object.Heading,
                    (a_object, a_value) => a_object.Heading = a_value,
                    ((IParserProviderOptfile)this).ParserOfTable,
                    true));
            // String HorizontalSeparator on the table.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domTable, System.String>(
                    "table horizontal separator",
                    (a_object) => a_object.HorizontalSeparator,
                    (a_object, a_value) => a_object.HorizontalSeparator = a_value,
                    ((IParserProviderOptfile)this).ParserOfTable,
                    true));
            // String Name on the table.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domTable, System.String>(
                    "table name",
                    (a_object) => a_object.Name,
                    (a_object, a_value) => a_object.Name = a_value,
                    ((IParserProviderOptfile)this).ParserOfTable,
                    true));
            // Boolean OutputHeading, independent of the Heading text.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domTable, System.Boolean>(
                    "table output heading",
                    (a_object) => a_object.OutputHeading,
                    (a_object, a_value) => a_object.OutputHeading = a_value,
                    ((IParserProviderOptfile)this).ParserOfTable,
                    true));
            // String TotalString on the table.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domTable, System.String>(
                    "table total string",
                    (a_object) => a_object.TotalString,
                    (a_object, a_value) => a_object.TotalString = a_value,
                    ((IParserProviderOptfile)this).ParserOfTable,
                    true));
            // Typed eTableType.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domTable, Veltelio.Postprocessor.Dom.Optfile.eTableType>(
                    "table type",
                    (a_object) => a_object.Type,
                    (a_object, a_value) => a_object.Type = a_value,
                    ((IParserProviderOptfile)this).ParserOfTable,
                    true));
            // String VerticalSeparator on the table.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domTable, System.String>(
                    "table vertical separator",
                    (a_object) => a_object.VerticalSeparator,
                    (a_object, a_value) => a_object.VerticalSeparator = a_value,
                    ((IParserProviderOptfile)this).ParserOfTable,
                    true));
            // Boolean ViewAsComment on the table.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domTable, System.Boolean>(
                    "table view as comment",
                    (a_object) => a_object.ViewAsComment,
                    (a_object, a_value) => a_object.ViewAsComment = a_value,
                    ((IParserProviderOptfile)this).ParserOfTable,
                    true));
            // The domText entries are parsed with ParserOfText, the same parser given to "revision
            // edit".
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domText, System.String>(
                    "text name",
                    (a_object) => a_object.Name,
                    (a_object, a_value) => a_object.Name = a_value,
                    ((IParserProviderOptfile)this).ParserOfText,
                    true));
            // Last prototype, writing Text on domText.
            this.ModificationManager.Prototypes.Add(
                Veltelio.Postprocessor.Dom.Fundamental.domModificationManager.CreateForObjectFieldUniversal<Veltelio.Postprocessor.Dom.Optfile.domText, System.String>(
                    "text value text",
                    (a_object) => a_object.Text,
                    (a_object, a_value) => a_object.Text = a_value,
                    ((IParserProviderOptfile)this).ParserOfText,
                    true));
        }
    }
}
