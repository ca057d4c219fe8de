/*
 * Converts an optfile's settings to and from a JSON preset. Getters read live values, and setters
 * put off every write. Each getter reads through static references to the sections of the optfile
 * passed to LinkOptfile, and returns an empty schema, or null for lists, while no optfile is
 * linked. Setters, which Json.NET calls while deserializing, check names against
 * domOptfilePresetConverter.Optfile at once but only add their writes to the static m_actions
 * queue. LinkOptfile fills missing maps, queues its own writes and sets the section references,
 * and InitializeOptfile then runs the queue in order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

using NJsonSchema.Annotations;

using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Kinematics;

namespace Veltelio.Postprocessor.Dom.Optfile {
    /// <summary>
    /// OptOut makes Json.NET serialize every public field and property unless it is marked
    /// JsonIgnore, which is why Errors carries that attribute and everything else here is part of
    /// the preset.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class domOptfilePreset: IDisposable {
        /// <summary>
        /// All of this state is static, so building a preset unlinks whatever optfile was linked
        /// and throws away writes queued by any earlier preset. Format is created here so that
        /// LinkOptfile can read and fill its two dictionaries even when the JSON had no Format
        /// section.
        /// </summary>
        public domOptfilePreset() {
            m_optfile = null;
            m_actions.Clear();

            Errors = new List<string>();

            Format = new FormatSchema();
        }

        #region Schema

        /// <summary>
        /// The struct has no instance fields, only properties that read from the outer class's
        /// static section references and queue writes to them, so copying it copies no settings.
        /// </summary>
        public struct ProgramGenerationSchema {
            /// <summary>
            /// Every field is nullable, so a value left out of the preset deserializes to null, and
            /// Assign treats that as keeping the optfile's current value.
            /// </summary>
            public struct GeneralSchema {
                public bool? UseSpecificTolerance;
                /// <summary>
                /// On read this is null whenever UseSpecificTolerance is off, and on write it is
                /// applied only if the tolerance flag is on once the preset's own flag has been
                /// applied.
                /// </summary>
                public double? NcProgramTolerance;
                public string OutputFileExtension;
                public string ErrorFileHeader;
                public bool? MergeOutputWithParent;
                public bool? ProbingSupport;
                public bool? UseModelLocation;
                public bool? AllowRepeatedToolChange;
                public string OutputFileNameTemplate;

                public eAccessToXml? AccessToXmlData;

                public eSplitCriterion? SplitCriterion;
                public eSplitMode? SplitMode;
                public double? SplitCriterionThreshold;
                public string SplitPartPostfix;
                public int? FieldWidthOfPartNumber;
                public bool? UseSplitPostfixForFirstFile;

                public bool? TurningSupport;
                public eTurningProgramPoint? TurningProgramPoint;

                public eOptfileUnitsLinear? OptionFileLinearUnits;
                public eUnitsLinear? OutputLinearUnits;
                public eOptfileUnitsAngular? OptionFileAngularUnits;
                public eUnitsAngular? OutputAngularUnits;
            }

            /// <summary>
            /// Every field here maps one to one onto a feed or spindle field of m_general, with no
            /// field depending on another, so each present value is written on its own.
            /// </summary>
            public struct FeedRatesAndSpindleSpeedSchema {
                public bool? UseFeedModeFromCldata;
                public double? MaximumInverseTime;
                public bool? UseAdvancedInverseTime;
                public double? RestrictiveCoefficient;
                public double? MinimumBlockCycleTime;
                public double? MinimumFeedRate;
                public double? MaximumRapidFeedRate;
                public double? MaximumCuttingFeedRate;
                public double? MaximumSpindleSpeed;
            }

            public struct ArcsAndSplinesSchema {
                /// <summary>
                /// Each of the three plane groups holds one flag per plane, and each flag maps onto
                /// one flat flag of m_arcsSplines.
                /// </summary>
                public struct ThreeAxisSchema {
                    public bool? Enabled3AxisXy;
                    public bool? Enabled3AxisXz;
                    public bool? Enabled3AxisYz;
                }

                public struct ThreePlusTwoWorkPlaneOnSchema {
                    public bool? Enabled3Plus2WpXy;
                    public bool? Enabled3Plus2WpXz;
                    public bool? Enabled3Plus2WpYz;
                }

                public struct ThreePlusTwoMultiAxisSchema {
                    public bool? Enabled3Plus2MxsXy;
                    public bool? Enabled3Plus2MxsXz;
                    public bool? Enabled3Plus2MxsYz;
                }

                public double? MinimumRadius;
                public double? MaximumRadius;
                public double? MinimumArcHeight;
                public eAngleStyles? ArcAngleStyle;
                public bool? QuadrantSplit;
                public bool? InternalLinearization;
                public ThreeAxisSchema ThreeAxis;
                public ThreePlusTwoWorkPlaneOnSchema ThreePlusTwoWorkPlaneOn;
                public ThreePlusTwoMultiAxisSchema ThreePlusTwoMultiAxis;
                public bool? SupportFullCircle;
                public bool? SupportArbitraryPlaneArcs;
                public double? ArcPlanarTolerance;
                public bool? HelicalArcSupport;
                public eSplineMode? Output;
            }

            public struct CannedCyclesSchema {
                /// <summary>
                /// One row per drilling parameter, matched by Name. The setter throws for a Name
                /// that is unknown or whose parameter is not marked as drilling.
                /// </summary>
                public struct CannedCyclesTableSchema
                {
                    [Required] public string Name;
                    [Required] public eSignFactor? Sign;
                    [Required] public eOrigin? Origin;
                }

                public List<CannedCyclesTableSchema> Table;

                public bool? MultiAxisDrilling;
                public eAxisMode? TreatVerticalDrillingAs;
                public eAxisMode? TreatPolarDrillingAs;
                public eDrillingSetupPosition? CycleSetupPosition;

                /// <summary>
                /// Keyed by eCycleType. On write this map replaces the optfile's map instead of
                /// merging into it.
                /// </summary>
                public Dictionary<eCycleType, bool> Supported;
            }

            public struct CoordinatesControlSchema {
                /// <summary>
                /// This one row type is used for the three-axis, 3+2 and multi-axis tables. They
                /// map onto m_acc's Preset3axis, Preset3plus2 and Preset5axis objects, and each
                /// table's PresetType onto its own m_acc type field.
                /// </summary>
                public struct CoordinatesControlTableSchema
                {
                    [Required] public eAccPresetType? PresetType;
                    [Required] public bool? WorkPlaneTransformation;
                    [Required] public bool? RtcpMode;
                    [Required] public bool? ToolLengthCompensation;
                }

                public bool? EnableAutomaticCoordinatesControl;
                public eAccProfileType? Profile;
                public CoordinatesControlTableSchema ThreeAxis;
                public CoordinatesControlTableSchema ThreePlusTwo;
                public CoordinatesControlTableSchema MultiAxis;

                public eMachineAttachPoint? MachineAttachPoint;
                public bool? ForceAttachPointToToolTipForThreeAxisPrograms;
                public bool? SmartAxisModeDetection;
            }

            /// <summary>
            /// The settings are spread over two sections. Linearisation, axis reset, tolerance-free
            /// motion and work plane settings come from m_multiAxis, and angular limits,
            /// reconfiguration, withdrawal and retract or plunge feeds come from
            /// m_retractReconfigure.
            /// </summary>
            public struct MultiAxisSchema {
                public eLinearisation? LinearizeMultiAxisMoves;
                public bool? LinearizeFirstMove;

                public eRotationResponseBehaviour? RotationResponseBehaviour;
                public bool? LinearizeJoinUpMoves;

                public double? MaximumMachinesAngleChange;

                public eResetAxes? ResetAxes;
                public bool? AdjustmentMoveForAxialReset;
                
                public bool? UseConstantSurfaceSpeed;
                public bool? UseRotaryAxesForPositioning;

                public eAngularLimitAction? AtAngularLimits;
                public bool? MinimizeRotations;
                public int? RotationsLimit;

                public eReconfigureMode? ReconfigurationMode;
                public bool? WithdrawalDistanceAutomatic;
                public double? WithdrawalDistance;
                public double? PercentageOfPlungeDistance;

                public bool? UseSpecificRetractFeedRate;
                public double? RetractFeedRate;

                public bool? UseSpecificPlungeFeedRate;
                public double? PlungeFeedRate;

                public bool? LinearizeRetractAndReconfigureMoves;

                public eWorkplaneDefinition? CalculationMethod;
                public eWorkplaneSource? WorkPlaneSource;
                public bool? IgnoreToolPathWorkPlaneShift;
                public eEulerConventions? EulerConvention;
                public eAngleStyles? EulerAngleStyle;
                public bool? WorkPlaneEulerAnglesBasedOnInitialToolVector;
            }

            /// <summary>
            /// Description is filled from the event's ToString on read and is never written back.
            /// Level is the only value the setter applies, and the setter itself does not check the
            /// Range bounds.
            /// </summary>
            public struct ErrorResponseSchema {
                [Required] public string Id;
                [ReadOnly(true)] public string Description;
                [Required] [Range(0, 6)] public int Level;
            }

            /// <summary>
            /// The three join-up flags are stored on m_general next to the general settings, not in
            /// a separate section.
            /// </summary>
            public struct JoinUpSchema {
                public bool? BeforeToolChange;
                public bool? AfterToolChange;
                public bool? NoToolChange;
            }

            /// <summary>
            /// The tolerance pair lives in m_multiAxis while the rest comes from m_general or the
            /// optfile itself. NcProgramTolerance is reported as null unless UseSpecificTolerance
            /// is set, so an unused tolerance is not exported.
            /// </summary>
            public GeneralSchema General {
                get {
                    // With no optfile linked this returns a schema with every field null. The
                    // constructor unlinks the optfile, so this is also what a fresh preset
                    // reports.
                    if (m_optfile == null) return new GeneralSchema();

                    return new GeneralSchema {
                        UseSpecificTolerance = m_multiAxis.UseSpecificTolerance,
                        NcProgramTolerance = m_multiAxis.UseSpecificTolerance ? (double?) m_multiAxis.Tolerance : null,
                        OutputFileExtension = m_general.OutputFileExtension,
                        ErrorFileHeader = m_general.ErrorFileHeader,
                        MergeOutputWithParent = m_optfile.MergeOutputWithParent,
                        ProbingSupport = m_general.ProbingSupport,
                        UseModelLocation = m_general.UseModelLocation,
                        AllowRepeatedToolChange = m_general.AllowRepeatedToolChange,
                        OutputFileNameTemplate = m_general.OutputNameTemplate,
                        AccessToXmlData = m_general.AccessToXml,
                        SplitCriterion = m_general.SplitCriterion,
                        SplitMode = m_general.SplitMode,
                        SplitCriterionThreshold = m_general.SplitCriterionThreshold,
                        SplitPartPostfix = m_general.SplitPartPostfix,
                        FieldWidthOfPartNumber = m_general.SplitPartNumberWidth,
                        UseSplitPostfixForFirstFile = m_general.UseSplitPostfixForFirstFile,
                        TurningSupport = m_general.TurningSupport,
                        TurningProgramPoint = m_general.TurningProgramPoint,
                        OptionFileLinearUnits = m_general.OptfileUnitsLinear,
                        OutputLinearUnits = m_general.UnitsLinear,
                        OptionFileAngularUnits = m_general.OptfileUnitsAngular,
                        OutputAngularUnits = m_general.UnitsAngular
                    };
                }
                // The write is queued rather than done because the setter can run before
                // LinkOptfile has set m_optfile, m_general and m_multiAxis. The delegate keeps
                // this copy of value and reads the section fields only when InitializeOptfile
                // invokes it.
                set { m_actions.Add(delegate {
                    Assign(value.UseSpecificTolerance, delegate(bool x) { m_multiAxis.UseSpecificTolerance = x; });
                    // The check reads the optfile's flag after the line above may have changed it.
                    // The tolerance is therefore applied when the preset turns the flag on, or
                    // when the preset omits the flag and it was already on. Example: the preset
                    // sets the flag false and gives NcProgramTolerance 0.01, and Tolerance stays
                    // unchanged.
                    if (m_multiAxis.UseSpecificTolerance)
                        Assign(value.NcProgramTolerance, delegate(double x) { m_multiAxis.Tolerance = x; });

                    Assign(value.OutputFileExtension, delegate(string x) { m_general.OutputFileExtension = x; });
                    Assign(value.ErrorFileHeader, delegate(string x) { m_general.ErrorFileHeader = x; });
                    // Unlike its neighbours, this flag is stored on the optfile object itself
                    // rather than on m_general.
                    Assign(value.MergeOutputWithParent, delegate(bool x) { m_optfile.MergeOutputWithParent = x; });
                    Assign(value.ProbingSupport, delegate(bool x) { m_general.ProbingSupport = x; });
                    Assign(value.UseModelLocation, delegate(bool x) { m_general.UseModelLocation = x; });
                    Assign(value.AllowRepeatedToolChange, delegate(bool x) { m_general.AllowRepeatedToolChange = x; });
                    Assign(value.OutputFileNameTemplate, delegate(string x) { m_general.OutputNameTemplate = x; });

                    Assign(value.AccessToXmlData, delegate(eAccessToXml x) { m_general.AccessToXml = x; });

                    Assign(value.SplitCriterion, delegate(eSplitCriterion x) { m_general.SplitCriterion = x; });
                    Assign(value.SplitMode, delegate(eSplitMode x) { m_general.SplitMode = x; });
                    Assign(value.SplitCriterionThreshold, delegate(double x) { m_general.SplitCriterionThreshold = x; });
                    Assign(value.SplitPartPostfix, delegate(string x) { m_general.SplitPartPostfix = x; });
                    Assign(value.FieldWidthOfPartNumber, delegate(int x) { m_general.SplitPartNumberWidth = x; });
                    Assign(value.UseSplitPostfixForFirstFile, delegate(bool x) { m_general.UseSplitPostfixForFirstFile = x; });

                    Assign(value.TurningSupport, delegate(bool x) { m_general.TurningSupport = x; });
                    Assign(value.TurningProgramPoint, delegate(eTurningProgramPoint x) { m_general.TurningProgramPoint = x; });

                    Assign(value.OptionFileLinearUnits, delegate(eOptfileUnitsLinear x) { m_general.OptfileUnitsLinear = x; });
                    Assign(value.OutputLinearUnits, delegate(eUnitsLinear x) { m_general.UnitsLinear = x; });
                    Assign(value.OptionFileAngularUnits, delegate(eOptfileUnitsAngular x) { m_general.OptfileUnitsAngular = x; });
                    Assign(value.OutputAngularUnits, delegate(eUnitsAngular x) { m_general.UnitsAngular = x; });
                }); }
            }

            /// <summary>
            /// All nine values come straight from m_general, so a preset can set any subset of
            /// limits and leave the rest untouched.
            /// </summary>
            public FeedRatesAndSpindleSpeedSchema FeedRatesAndSpindleSpeed {
                get {
                    if (m_optfile == null) return new FeedRatesAndSpindleSpeedSchema();

                    return new FeedRatesAndSpindleSpeedSchema {
                        UseFeedModeFromCldata = m_general.UseFeedModeFromCLDATA,
                        MaximumInverseTime = m_general.FeedrateMaxInverseTime,
                        UseAdvancedInverseTime = m_general.FeedrateUseAdvInverseTime,
                        RestrictiveCoefficient = m_general.FeedrateRestrictiveCoeff,
                        MinimumBlockCycleTime = m_general.FeedrateMinBlockCycleTime,
                        MinimumFeedRate = m_general.FeedrateMin,
                        MaximumRapidFeedRate = m_general.FeedrateMaxRapid,
                        MaximumCuttingFeedRate = m_general.FeedrateMaxCutting,
                        MaximumSpindleSpeed = m_general.SpindleSpeedMax
                    };
                }
                set { m_actions.Add(delegate {
                    Assign(value.UseFeedModeFromCldata, delegate(bool x) { m_general.UseFeedModeFromCLDATA = x; });
                    Assign(value.MaximumInverseTime, delegate(double x) { m_general.FeedrateMaxInverseTime = x; });
                    Assign(value.UseAdvancedInverseTime, delegate(bool x) { m_general.FeedrateUseAdvInverseTime = x; });
                    Assign(value.RestrictiveCoefficient, delegate(double x) { m_general.FeedrateRestrictiveCoeff = x; });
                    Assign(value.MinimumBlockCycleTime, delegate(double x) { m_general.FeedrateMinBlockCycleTime = x; });
                    Assign(value.MinimumFeedRate, delegate(double x) { m_general.FeedrateMin = x; });
                    Assign(value.MaximumRapidFeedRate, delegate(double x) { m_general.FeedrateMaxRapid = x; });
                    Assign(value.MaximumCuttingFeedRate, delegate(double x) { m_general.FeedrateMaxCutting = x; });
                    Assign(value.MaximumSpindleSpeed, delegate(double x) { m_general.SpindleSpeedMax = x; });
                }); }
            }

            /// <summary>
            /// The plane flags are grouped per mode into nested schemas for the JSON, but they are
            /// read from flat fields of m_arcsSplines.
            /// </summary>
            public ArcsAndSplinesSchema ArcsAndSplines {
                get {
                    if (m_optfile == null) return new ArcsAndSplinesSchema();

                    return new ArcsAndSplinesSchema {
                        MinimumRadius = m_arcsSplines.MinRadius,
                        MaximumRadius = m_arcsSplines.MaxRadius,
                        MinimumArcHeight = m_arcsSplines.MinHeight,
                        ArcAngleStyle = m_arcsSplines.ArcAngleStyle,
                        QuadrantSplit = m_arcsSplines.QuadrantSplit,
                        InternalLinearization = m_arcsSplines.InternalLinearisation,
                        ThreeAxis = new ArcsAndSplinesSchema.ThreeAxisSchema {
                            Enabled3AxisXy = m_arcsSplines.Enabled3AxisXY,
                            Enabled3AxisXz = m_arcsSplines.Enabled3AxisXZ,
                            Enabled3AxisYz = m_arcsSplines.Enabled3AxisYZ
                        },
                        ThreePlusTwoWorkPlaneOn = new ArcsAndSplinesSchema.ThreePlusTwoWorkPlaneOnSchema {
                            Enabled3Plus2WpXy = m_arcsSplines.Enabled3plus2WpXY,
                            Enabled3Plus2WpXz = m_arcsSplines.Enabled3plus2WpXZ,
                            Enabled3Plus2WpYz = m_arcsSplines.Enabled3plus2WpYZ
                        },
                        ThreePlusTwoMultiAxis = new ArcsAndSplinesSchema.ThreePlusTwoMultiAxisSchema {
                            Enabled3Plus2MxsXy = m_arcsSplines.Enabled3plus2MxsXY,
                            Enabled3Plus2MxsXz = m_arcsSplines.Enabled3plus2MxsXZ,
                            Enabled3Plus2MxsYz = m_arcsSplines.Enabled3plus2MxsYZ
                        },
                        SupportFullCircle = m_arcsSplines.FullCircleSupport,
                        SupportArbitraryPlaneArcs = m_arcsSplines.ArbitraryPlaneArcsSupported,
                        ArcPlanarTolerance = m_arcsSplines.ArcPlanarTolerance,
                        HelicalArcSupport = m_arcsSplines.HelicalSupport,
                        Output = m_arcsSplines.SplineMode,
                    };
                }
                // The nested group structs are value types and so are never null. A group missing
                // from the JSON deserializes to all-null flags, and Assign skips each of them.
                set { m_actions.Add(delegate {
                    Assign(value.MinimumRadius, delegate(double x) { m_arcsSplines.MinRadius = x; });
                    Assign(value.MaximumRadius, delegate(double x) { m_arcsSplines.MaxRadius = x; });
                    Assign(value.MinimumArcHeight, delegate(double x) { m_arcsSplines.MinHeight = x; });
                    Assign(value.ArcAngleStyle, delegate(eAngleStyles x) { m_arcsSplines.ArcAngleStyle = x; });
                    Assign(value.QuadrantSplit, delegate(bool x) { m_arcsSplines.QuadrantSplit = x; });
                    Assign(value.InternalLinearization, delegate(bool x) { m_arcsSplines.InternalLinearisation = x; });
                    Assign(value.ThreeAxis.Enabled3AxisXy, delegate(bool x) { m_arcsSplines.Enabled3AxisXY = x; });
                    Assign(value.ThreeAxis.Enabled3AxisXz, delegate(bool x) { m_arcsSplines.Enabled3AxisXZ = x; });
                    Assign(value.ThreeAxis.Enabled3AxisYz, delegate(bool x) { m_arcsSplines.Enabled3AxisYZ = x; });
                    Assign(value.ThreePlusTwoWorkPlaneOn.Enabled3Plus2WpXy, delegate(bool x) { m_arcsSplines.Enabled3plus2WpXY = x; });
                    Assign(value.ThreePlusTwoWorkPlaneOn.Enabled3Plus2WpXz, delegate(bool x) { m_arcsSplines.Enabled3plus2WpXZ = x; });
                    Assign(value.ThreePlusTwoWorkPlaneOn.Enabled3Plus2WpYz, delegate(bool x) { m_arcsSplines.Enabled3plus2WpYZ = x; });
                    Assign(value.ThreePlusTwoMultiAxis.Enabled3Plus2MxsXy, delegate(bool x) { m_arcsSplines.Enabled3plus2MxsXY = x; });
                    Assign(value.ThreePlusTwoMultiAxis.Enabled3Plus2MxsXz, delegate(bool x) { m_arcsSplines.Enabled3plus2MxsXZ = x; });
                    Assign(value.ThreePlusTwoMultiAxis.Enabled3Plus2MxsYz, delegate(bool x) { m_arcsSplines.Enabled3plus2MxsYZ = x; });
                    Assign(value.SupportFullCircle, delegate(bool x) { m_arcsSplines.FullCircleSupport = x; });
                    Assign(value.SupportArbitraryPlaneArcs, delegate(bool x) { m_arcsSplines.ArbitraryPlaneArcsSupported = x; });
                    Assign(value.ArcPlanarTolerance, delegate(double x) { m_arcsSplines.ArcPlanarTolerance = x; });
                    Assign(value.HelicalArcSupport, delegate(bool x) { m_arcsSplines.HelicalSupport = x; });
                    Assign(value.Output, delegate(eSplineMode x) { m_arcsSplines.SplineMode = x; });
                }); }
            }

            /// <summary>
            /// Table is built by running the deferred m_drillingParameters query, so it lists the
            /// drilling parameters present when the property is read, each with its Sign and
            /// Origin.
            /// </summary>
            public CannedCyclesSchema CannedCycles {
                get {
                    if (m_optfile == null) return new CannedCyclesSchema();

                    return new CannedCyclesSchema {
                        Table = m_drillingParameters.Select(parameter => new CannedCyclesSchema.CannedCyclesTableSchema {
                            Name = parameter.Name,
                            Sign = parameter.Sign,
                            Origin = parameter.Origin
                        }).ToList(),
                        MultiAxisDrilling = m_cannedCycles.MultiaxisDrilling,
                        TreatVerticalDrillingAs = m_cannedCycles.VerticalDrilling,
                        TreatPolarDrillingAs = m_cannedCycles.PolarDrillingMode,
                        CycleSetupPosition = m_cannedCycles.SetupPosition,
                        Supported = m_cannedCycles.Supported.Values
                    };
                }
                // Name checks run at once against domOptfilePresetConverter.Optfile, not
                // m_optfile. A bad name throws during deserialization, and then nothing is queued
                // for the whole canned-cycles section.
                set { 
                    value.Table.ForEach(x => {
                        // Two separate checks give two messages. A name missing from the parameter
                        // list fails here, and a name that exists but whose IsDrilling is false
                        // fails on the next check.
                        if (!domOptfilePresetConverter.Optfile.Parameters.ContainsName(x.Name)) 
                            throw new Exception(string.Format("Unknown parameter name: \"{0}\"", x.Name));
                        if (!domOptfilePresetConverter.Optfile.Parameters.ByName[x.Name].IsDrilling)
                            throw new Exception(string.Format("\"{0}\" parameter is not drilling", x.Name));
                    });
                   
                    m_actions.Add(delegate {
                        foreach (var item in value.Table) {
                            // The as-cast gives null for a parameter that is not a
                            // domParameterDrilling, and such rows are skipped without error when
                            // the action runs.
                            var drillingParameter = m_parameters.ByName[item.Name] as domParameterDrilling;
                            if (drillingParameter != null) {
                                // Sign and Origin are assigned separately, so a row with one of
                                // them null changes only the other.
                                Assign(item.Sign, delegate(eSignFactor x) { drillingParameter.Sign = x; });
                                Assign(item.Origin, delegate(eOrigin x) { drillingParameter.Origin = x; });
                            }
                        }

                        // These four settings go to m_cannedCycles, while the table rows above
                        // change the drilling parameters themselves.
                        Assign(value.MultiAxisDrilling, delegate(bool x) { m_cannedCycles.MultiaxisDrilling = x; });
                        Assign(value.TreatVerticalDrillingAs, delegate(eAxisMode x) { m_cannedCycles.VerticalDrilling = x; });
                        Assign(value.TreatPolarDrillingAs, delegate(eAxisMode x) { m_cannedCycles.PolarDrillingMode = x; });
                        Assign(value.CycleSetupPosition, delegate(eDrillingSetupPosition x) { m_cannedCycles.SetupPosition = x; });

                        // This replaces the whole supported-cycle map rather than merging into it,
                        // so a cycle left out of the preset ends up with no entry at all. If
                        // Supported is missing from the preset, the map is left as it is.
                        if (value.Supported != null) {
                            m_cannedCycles.Supported.Values.Clear();
                            foreach (var item in value.Supported)
                                m_cannedCycles.Supported.Values.Add(item.Key, item.Value);
                        }
                    }); 
                }
            }

            /// <summary>
            /// Profile is exported as the type of m_acc's active profile, not as the profile
            /// object.
            /// </summary>
            public CoordinatesControlSchema CoordinatesControl {
                get {
                    if (m_optfile == null) return new CoordinatesControlSchema();

                    return new CoordinatesControlSchema {
                        EnableAutomaticCoordinatesControl = m_acc.Enabled,
                        Profile = m_acc.ActiveProfile.Type,
                        ThreeAxis = new CoordinatesControlSchema.CoordinatesControlTableSchema {
                            PresetType = m_acc.Preset3axisType,
                            WorkPlaneTransformation = m_acc.Preset3axis.WorkplaneTransformation,
                            RtcpMode = m_acc.Preset3axis.RTCP,
                            ToolLengthCompensation = m_acc.Preset3axis.ToolLengthCompensation
                        },
                        ThreePlusTwo = new CoordinatesControlSchema.CoordinatesControlTableSchema {
                            PresetType = m_acc.Preset3plus2axisType,
                            WorkPlaneTransformation = m_acc.Preset3plus2.WorkplaneTransformation,
                            RtcpMode = m_acc.Preset3plus2.RTCP,
                            ToolLengthCompensation = m_acc.Preset3plus2.ToolLengthCompensation
                        },
                        MultiAxis = new CoordinatesControlSchema.CoordinatesControlTableSchema {
                            PresetType = m_acc.Preset5axisType,
                            WorkPlaneTransformation = m_acc.Preset5axis.WorkplaneTransformation,
                            RtcpMode = m_acc.Preset5axis.RTCP,
                            ToolLengthCompensation = m_acc.Preset5axis.ToolLengthCompensation
                        },
                        MachineAttachPoint = m_acc.MachineAttachPoint,
                        ForceAttachPointToToolTipForThreeAxisPrograms = m_acc.Mapo3AxisToolTip,
                        SmartAxisModeDetection = m_acc.SmartAxisModeDetection
                    };
                }
                set { m_actions.Add(delegate {
                    Assign(value.EnableAutomaticCoordinatesControl, delegate(bool x) { m_acc.Enabled = x; });
                    // Profile goes through a local that starts at the current profile's type, so
                    // ActiveProfile is always reassigned from domAcc.Profiles: to the preset's
                    // type when one is given, and otherwise to the entry for the type already
                    // active. Example: a preset without Profile and an active profile of type T
                    // sets ActiveProfile to domAcc.Profiles[T].
                    var accProfileType = m_acc.ActiveProfile.Type; Assign(value.Profile, delegate(eAccProfileType x) { accProfileType = x; });
                    m_acc.ActiveProfile = domAcc.Profiles[accProfileType]; 
                    // Each table's fields are assigned separately onto the preset objects of
                    // m_acc, so a table that gives only RtcpMode changes only that flag.
                    Assign(value.ThreeAxis.PresetType, delegate(eAccPresetType x) { m_acc.Preset3axisType = x; });
                    Assign(value.ThreeAxis.WorkPlaneTransformation, delegate(bool x) { m_acc.Preset3axis.WorkplaneTransformation = x; });
                    Assign(value.ThreeAxis.RtcpMode, delegate(bool x) { m_acc.Preset3axis.RTCP = x; });
                    Assign(value.ThreeAxis.ToolLengthCompensation, delegate(bool x) { m_acc.Preset3axis.ToolLengthCompensation = x; });
                    Assign(value.ThreePlusTwo.PresetType, delegate(eAccPresetType x) { m_acc.Preset3plus2axisType = x; });
                    Assign(value.ThreePlusTwo.WorkPlaneTransformation, delegate(bool x) { m_acc.Preset3plus2.WorkplaneTransformation = x; });
                    Assign(value.ThreePlusTwo.RtcpMode, delegate(bool x) { m_acc.Preset3plus2.RTCP = x; });
                    Assign(value.ThreePlusTwo.ToolLengthCompensation, delegate(bool x) { m_acc.Preset3plus2.ToolLengthCompensation = x; });
                    Assign(value.MultiAxis.PresetType, delegate(eAccPresetType x) { m_acc.Preset5axisType = x; });
                    Assign(value.MultiAxis.WorkPlaneTransformation, delegate(bool x) { m_acc.Preset5axis.WorkplaneTransformation = x; });
                    Assign(value.MultiAxis.RtcpMode, delegate(bool x) { m_acc.Preset5axis.RTCP = x; });
                    Assign(value.MultiAxis.ToolLengthCompensation, delegate(bool x) { m_acc.Preset5axis.ToolLengthCompensation = x; });
                    Assign(value.MachineAttachPoint, delegate(eMachineAttachPoint x) { m_acc.MachineAttachPoint = x; });
                    Assign(value.ForceAttachPointToToolTipForThreeAxisPrograms, delegate(bool x) { m_acc.Mapo3AxisToolTip = x; });
                    Assign(value.SmartAxisModeDetection, delegate(bool x) { m_acc.SmartAxisModeDetection = x; });
                }); }
            }

            /// <summary>
            /// WithdrawalDistance reads as null when the distance is automatic, and the retract and
            /// plunge feed rates read as null unless their Use flag is on. A value that is not in
            /// use is therefore not exported.
            /// </summary>
            public MultiAxisSchema MultiAxis {
                get {
                    if (m_optfile == null) return new MultiAxisSchema();

                    return new MultiAxisSchema {
                        LinearizeMultiAxisMoves = m_multiAxis.Linearisation,
                        LinearizeFirstMove = m_multiAxis.LineariseFirstMove,

                        RotationResponseBehaviour = m_multiAxis.RotationResponseBehaviour,
                        LinearizeJoinUpMoves = m_multiAxis.LineariseJoinUpMoves,
                    
                        MaximumMachinesAngleChange = m_multiAxis.MaximumMachinesAngleChange,

                        ResetAxes = m_multiAxis.ResetAxes,
                        AdjustmentMoveForAxialReset = m_multiAxis.AdjustmentMoveForAxialReset,
                        
                        UseConstantSurfaceSpeed = m_multiAxis.UseConstantSurfaceSpeed,
                        UseRotaryAxesForPositioning = m_multiAxis.UseRotaryAxesForPositioning,

                        AtAngularLimits = m_retractReconfigure.AngularLimitAction,
                        MinimizeRotations = m_retractReconfigure.MinRotation,
                        RotationsLimit = m_retractReconfigure.RotationsLimit,

                        ReconfigurationMode = m_retractReconfigure.ReconfigureMode,
                        WithdrawalDistanceAutomatic = m_retractReconfigure.WithdrawalDistanceAutomatic,
                        WithdrawalDistance = m_retractReconfigure.WithdrawalDistanceAutomatic ? (double?) null : m_retractReconfigure.WithdrawalDistance,
                        PercentageOfPlungeDistance = m_retractReconfigure.PlungeDistance,

                        UseSpecificRetractFeedRate = m_retractReconfigure.UseSpecificRetractFeedrate,
                        RetractFeedRate = m_retractReconfigure.UseSpecificRetractFeedrate ? (double?) m_retractReconfigure.RetractFeedrateSpecific : null,

                        UseSpecificPlungeFeedRate = m_retractReconfigure.UseSpecificPlungeFeedrate,
                        PlungeFeedRate = m_retractReconfigure.UseSpecificPlungeFeedrate ? (double?) m_retractReconfigure.PlungeFeedrateSpecific : null,
                        
                        LinearizeRetractAndReconfigureMoves = m_retractReconfigure.LineariseRetractReconfigureMoves,
                        
                        CalculationMethod = m_multiAxis.WorkplaneDefinition,
                        WorkPlaneSource = m_multiAxis.WorkplaneSource,
                        IgnoreToolPathWorkPlaneShift = m_multiAxis.IgnoreToolpathWorkplaneShift,
                        EulerConvention = m_multiAxis.EulerConvention,
                        EulerAngleStyle = m_multiAxis.EulerAngleStyle,
                        WorkPlaneEulerAnglesBasedOnInitialToolVector = m_multiAxis.WorkplaneEulerAnglesBasedOnItv
                    };
                }
                // Most fields are assigned independently. The three dependent values below are
                // written only under a condition on the preset's own flag.
                set { m_actions.Add(delegate {
                    Assign(value.LinearizeMultiAxisMoves, delegate(eLinearisation x) { m_multiAxis.Linearisation = x; });
                    Assign(value.LinearizeFirstMove, delegate(bool x) { m_multiAxis.LineariseFirstMove = x; });
                    Assign(value.RotationResponseBehaviour, delegate(eRotationResponseBehaviour x) { m_multiAxis.RotationResponseBehaviour = x; });
                    Assign(value.LinearizeJoinUpMoves, delegate(bool x) { m_multiAxis.LineariseJoinUpMoves = x; });
                    Assign(value.MaximumMachinesAngleChange, delegate(double x) { m_multiAxis.MaximumMachinesAngleChange = x; });
                    Assign(value.ResetAxes, delegate(eResetAxes x) { m_multiAxis.ResetAxes = x; });
                    Assign(value.AdjustmentMoveForAxialReset, delegate(bool x) { m_multiAxis.AdjustmentMoveForAxialReset = x; });
                    Assign(value.UseConstantSurfaceSpeed, delegate(bool x) { m_multiAxis.UseConstantSurfaceSpeed = x; });
                    Assign(value.UseRotaryAxesForPositioning, delegate(bool x) { m_multiAxis.UseRotaryAxesForPositioning = x; });
                    Assign(value.AtAngularLimits, delegate(eAngularLimitAction x) { m_retractReconfigure.AngularLimitAction = x; });
                    Assign(value.MinimizeRotations, delegate(bool x) { m_retractReconfigure.MinRotation = x; });
                    Assign(value.RotationsLimit, delegate(int x) { m_retractReconfigure.RotationsLimit = x; });
                    Assign(value.ReconfigurationMode, delegate(eReconfigureMode x) { m_retractReconfigure.ReconfigureMode = x; });
                    Assign(value.WithdrawalDistanceAutomatic, delegate(bool x) { m_retractReconfigure.WithdrawalDistanceAutomatic = x; });
                    // Unlike the tolerance in General, this tests the preset's flag and not the
                    // optfile's: the distance is written only when the preset sets
                    // WithdrawalDistanceAutomatic to false. Example: the flag is omitted and
                    // WithdrawalDistance is 5, and the stored distance stays unchanged even if the
                    // optfile already uses a manual distance.
                    if (value.WithdrawalDistanceAutomatic.HasValue)
                        if (!value.WithdrawalDistanceAutomatic.Value && value.WithdrawalDistance.HasValue)
                            Assign(value.WithdrawalDistance, delegate(double x) { m_retractReconfigure.WithdrawalDistance = x; });
                    Assign(value.PercentageOfPlungeDistance, delegate(double x) { m_retractReconfigure.PlungeDistance = x; });
                    Assign(value.UseSpecificRetractFeedRate, delegate(bool x) { m_retractReconfigure.UseSpecificRetractFeedrate = x; });
                    // The same rule applies to the retract rate: it is written only when the
                    // preset sets UseSpecificRetractFeedRate to true and gives a rate.
                    if (value.UseSpecificRetractFeedRate.HasValue)
                        if (value.UseSpecificRetractFeedRate.Value && value.RetractFeedRate.HasValue)
                            Assign(value.RetractFeedRate, delegate(double x) { m_retractReconfigure.RetractFeedrateSpecific = x; });
                    Assign(value.UseSpecificPlungeFeedRate, delegate(bool x) { m_retractReconfigure.UseSpecificPlungeFeedrate = x; });
                    // The same rule applies to the plunge rate: it needs UseSpecificPlungeFeedRate
                    // set true in the preset itself.
                    if (value.UseSpecificPlungeFeedRate.HasValue)
                        if (value.UseSpecificPlungeFeedRate.Value && value.PlungeFeedRate.HasValue)
                            Assign(value.PlungeFeedRate, delegate(double x) { m_retractReconfigure.PlungeFeedrateSpecific = x; });
                    Assign(value.LinearizeRetractAndReconfigureMoves, delegate(bool x) { m_retractReconfigure.LineariseRetractReconfigureMoves = x; });
                    Assign(value.CalculationMethod, delegate(eWorkplaneDefinition x) { m_multiAxis.WorkplaneDefinition = x; });
                    Assign(value.WorkPlaneSource, delegate(eWorkplaneSource x) { m_multiAxis.WorkplaneSource = x; });
                    Assign(value.IgnoreToolPathWorkPlaneShift, delegate(bool x) { m_multiAxis.IgnoreToolpathWorkplaneShift = x; });
                    Assign(value.EulerConvention, delegate(eEulerConventions x) { m_multiAxis.EulerConvention = x; });
                    Assign(value.EulerAngleStyle, delegate(eAngleStyles x) { m_multiAxis.EulerAngleStyle = x; });
                    Assign(value.WorkPlaneEulerAnglesBasedOnInitialToolVector, delegate(bool x) { m_multiAxis.WorkplaneEulerAnglesBasedOnItv = x; });
                }); }
            }

            /// <summary>
            /// Returns an all-null schema while no optfile is linked, like the other struct
            /// sections.
            /// </summary>
            public JoinUpSchema JoinUp {
                get {
                    if (m_optfile == null) return new JoinUpSchema();

                    return new JoinUpSchema {
                        BeforeToolChange = m_general.JoinUpBeforeToolChange,
                        AfterToolChange = m_general.JoinUpAfterToolChange,
                        NoToolChange = m_general.JoinUpNoToolChange
                    };
                }
                set { m_actions.Add(delegate {
                    Assign(value.BeforeToolChange, delegate(bool x) { m_general.JoinUpBeforeToolChange = x; });
                    Assign(value.AfterToolChange, delegate(bool x) { m_general.JoinUpAfterToolChange = x; });
                    Assign(value.NoToolChange, delegate(bool x) { m_general.JoinUpNoToolChange = x; });
                }); }
            }

            /// <summary>
            /// Events are sorted by Id, so the exported order does not depend on how the optfile
            /// stores them. Null is returned while nothing is linked, unlike the struct sections,
            /// which return an empty schema.
            /// </summary>
            public List<ErrorResponseSchema> ErrorResponse {
                get {
                    if (m_optfile == null) return null;

                    return m_optfile.RunTimeEvents.Values
                        .OrderBy(runTimeEvent => runTimeEvent.Id)
                        .Select(runTimeEvent => new ErrorResponseSchema {
                            Id = runTimeEvent.Id,
                            Description = runTimeEvent.ToString(),
                            Level = runTimeEvent.Level
                        }).ToList();
                }
                // Every Id is checked against the converter's optfile before anything is queued,
                // so one unknown Id rejects the whole list. Only Level is written back.
                set { 
                    value.ForEach(x => {
                        if (!domOptfilePresetConverter.Optfile.RunTimeEvents.ContainsKey(x.Id))
                            throw new Exception(string.Format("Unknown error response: \"{0}\"", x.Id));
                    });
                        
                    m_actions.Add(delegate {
                        // The indexer is used without a lookup because the Ids were checked when
                        // the property was set. Events left out of the list keep their current
                        // levels.
                        value.ForEach(x => { m_optfile.RunTimeEvents[x.Id].Level = x.Level; });
                    });
                }
            }

            /// <summary>
            /// The optfile stores parameter Ids for the debug tooltip. They are turned into names
            /// through m_parameters, so the preset refers to parameters by name.
            /// </summary>
            public List<string> DebugView {
                get {
                    if (m_optfile == null) return null;

                    return m_optfile.DebugTooltipParameters.ToArray().Select(parameter => m_parameters[parameter.Id].Name).ToList();
                }
                // Names are checked at once, and the queued write then clears the tooltip list and
                // adds back the Ids in the preset's order. The preset replaces the list rather
                // than extending it, and an empty list clears it.
                set {
                    value.ForEach(x => {
                        if (!domOptfilePresetConverter.Optfile.Parameters.ContainsName(x))
                            throw new Exception(string.Format("Unknown parameter name: \"{0}\"", x));
                    });

                    m_actions.Add(delegate {
                        m_optfile.DebugTooltipParameters.Clear();
                        foreach (var parameter in value)
                            m_optfile.DebugTooltipParameters.Add(m_parameters.ByName[parameter].Id);
                    }); 
                }
            }
        }

        /// <summary>
        /// Unlike the other schemas this is a class. Its three section properties queue their own
        /// writes to m_general, and its two dictionaries are copied to the optfile by actions that
        /// LinkOptfile queues.
        /// </summary>
        public class FormatSchema {
            public struct GeneralSchema {
                public string TimeFormat;
                public string DateFormat;
                public string DurationFormat;
                public string DecimalSeparator;
                public string ExponentLetter;
                public eTextCase? TextCase;
                public string TranslateTo;
                public string EofString;
            }

            /// <summary>
            /// The block numbering start, limit and increment are doubles, as m_general stores
            /// them. The every-nth-block value is an int.
            /// </summary>
            public struct BlocksSchema {
                public bool? OutputBlockNumber;
                public bool? BlockNumberOutputForNestedTexts;
                public bool? BlockNumberOutputForTables;
                public double? NumberOfStartBlock;
                public double? MaximumBlockNumber;
                public double? BlockIncrement;
                public string BlockEndString;
                public string BlockItemsSeparator;
                public bool? TrimLeadingSpaces;
                public int? OutputBlockNumberEachNthBlock;
            }

            /// <summary>
            /// Like the other Format sections, this reads m_general and queues writes to it.
            /// Format's three sections and ProgramGeneration.General therefore all edit the same
            /// m_general object.
            /// </summary>
            public struct NcCommentsSchema {
                public bool? EnableNcComments;
                public string CommentStart;
                public string CommentEnd;
                public bool? EnableMultiLineComments;
                public bool? EnableCommentTranslation;
                public eTextCase? CommentTextCase;
            }

            /// <summary>
            /// Order fixes where each section appears when the preset is written out.
            /// </summary>
            [JsonProperty(Order = 1)]
            public GeneralSchema General {
                get {
                    if (m_optfile == null) return new GeneralSchema();

                    return new GeneralSchema {
                        TimeFormat = m_general.TimeFormat,
                        DateFormat = m_general.DateFormat,
                        DurationFormat = m_general.DurationFormat,
                        DecimalSeparator = m_general.DecimalSeparator,
                        ExponentLetter = m_general.ExponentLetter,
                        TextCase = m_general.TextCase,
                        TranslateTo = m_general.TranslateTo,
                        EofString = m_general.EOFString
                    };
                }
                // Each string is applied only when it is not null, so an omitted format string
                // keeps the optfile's current text.
                set { m_actions.Add(delegate {
                    Assign(value.TimeFormat, delegate(string x) { m_general.TimeFormat = x; });
                    Assign(value.DateFormat, delegate(string x) { m_general.DateFormat = x; });
                    Assign(value.DurationFormat, delegate(string x) { m_general.DurationFormat = x; });
                    Assign(value.DecimalSeparator, delegate(string x) { m_general.DecimalSeparator = x; });
                    Assign(value.ExponentLetter, delegate(string x) { m_general.ExponentLetter = x; });
                    Assign(value.TextCase, delegate(eTextCase x) { m_general.TextCase = x; });
                    Assign(value.TranslateTo, delegate(string x) { m_general.TranslateTo = x; });
                    Assign(value.EofString, delegate(string x) { m_general.EOFString = x; });
                }); }
            }

            [JsonProperty(Order = 2)]
            public BlocksSchema Blocks {
                get {
                    if (m_optfile == null) return new BlocksSchema();

                    return new BlocksSchema {
                        OutputBlockNumber = m_general.BlockNumberOutput,
                        BlockNumberOutputForNestedTexts = m_general.BlockNumberOutputForNestedTexts,
                        BlockNumberOutputForTables = m_general.BlockNumberOutputForTables,
                        NumberOfStartBlock = m_general.BlockNumberMin,
                        MaximumBlockNumber = m_general.BlockNumberMax,
                        BlockIncrement = m_general.BlockNumberIncrement,
                        BlockEndString = m_general.BlockEnd,
                        BlockItemsSeparator = m_general.BlockItemSeparator,
                        TrimLeadingSpaces = m_general.TrimLeadingSpaces,
                        OutputBlockNumberEachNthBlock = m_general.OutputBlockNumberEach
                    };
                }
                // Block settings are queued like the others and take effect only when
                // InitializeOptfile runs.
                set { m_actions.Add(delegate {
                    Assign(value.OutputBlockNumber, delegate(bool x) { m_general.BlockNumberOutput = x; });
                    Assign(value.BlockNumberOutputForNestedTexts, delegate(bool x) { m_general.BlockNumberOutputForNestedTexts = x; });
                    Assign(value.BlockNumberOutputForTables, delegate(bool x) { m_general.BlockNumberOutputForTables = x; });
                    Assign(value.NumberOfStartBlock, delegate(double x) { m_general.BlockNumberMin = x; });
                    Assign(value.MaximumBlockNumber, delegate(double x) { m_general.BlockNumberMax = x; });
                    Assign(value.BlockIncrement, delegate(double x) { m_general.BlockNumberIncrement = x; });
                    Assign(value.BlockEndString, delegate(string x) { m_general.BlockEnd = x; });
                    Assign(value.BlockItemsSeparator, delegate(string x) { m_general.BlockItemSeparator = x; });
                    Assign(value.TrimLeadingSpaces, delegate(bool x) { m_general.TrimLeadingSpaces = x; });
                    Assign(value.OutputBlockNumberEachNthBlock, delegate(int x) { m_general.OutputBlockNumberEach = x; });
                }); }
            }

            [JsonProperty(Order = 3)]
            public NcCommentsSchema NcComments {
                get {
                    if (m_optfile == null) return new NcCommentsSchema();

                    return new NcCommentsSchema {
                        EnableNcComments = m_general.CommentsEnabled,
                        CommentStart = m_general.CommentsStart,
                        CommentEnd = m_general.CommentsEnd,
                        EnableMultiLineComments = m_general.CommentsEnableMultiLine,
                        EnableCommentTranslation = m_general.CommentsEnableTranslation,
                        CommentTextCase = m_general.CommentsCase
                    };
                }
                // The comment flags and delimiters map one to one onto m_general's Comments
                // fields.
                set { m_actions.Add(delegate {
                    Assign(value.EnableNcComments, delegate(bool x) { m_general.CommentsEnabled = x; });
                    Assign(value.CommentStart, delegate(string x) { m_general.CommentsStart = x; });
                    Assign(value.CommentEnd, delegate(string x) { m_general.CommentsEnd = x; });
                    Assign(value.EnableMultiLineComments, delegate(bool x) { m_general.CommentsEnableMultiLine = x; });
                    Assign(value.EnableCommentTranslation, delegate(bool x) { m_general.CommentsEnableTranslation = x; });
                    Assign(value.CommentTextCase, delegate(eTextCase x) { m_general.CommentsCase = x; });
                }); }
            }

            /// <summary>
            /// Keyed by substitution Id. LinkOptfile fills it from the optfile when the preset did
            /// not supply it.
            /// </summary>
            [JsonProperty(Order = 4)]
            public Dictionary<string, string> FormatSubstitutions;

            /// <summary>
            /// Keyed by string variable Id. LinkOptfile fills it from the optfile when it is null,
            /// and its queued action merges the entries back.
            /// </summary>
            [JsonProperty(Order = 5)]
            public Dictionary<string, string> FormatStringVariables;
        }

        /// <summary>
        /// This is the value side of RotaryAxesMap, whose key is the name of a rotary axis in the
        /// kinematics. It names the axis parameter to link to that axis and the prefix and postfix
        /// to give the parameter.
        /// </summary>
        public struct RotaryAxisSchema {
            [Required] [NotNull] public string Name;
            [Required] [NotNull] public string Prefix;
            [Required] [NotNull] public string Postfix;
        }

        /// <summary>
        /// FirstOutput is a plain bool, so a row that omits it stores false when applied.
        /// InitialValue is an object and is stored in whatever form Json.NET produced for it.
        /// </summary>
        public struct InitializationElementSchema {
            [Required] public string Name;
            [Required] public object InitialValue;
            [Required] public bool FirstOutput;
            [Required] public eInitialisationType? InitializationType;
        };

        #endregion

        /// <summary>
        /// Backed by the constant m_version and without a setter, so a preset cannot change it.
        /// </summary>
        [ReadOnly(true)] [JsonProperty(Order = 1)]
        public string Version { get { return m_version; } }

        [JsonProperty(Order = 2)]
        public List<InitializationElementSchema> Initialization {
            // Only parameters whose IsInitialised is true are exported, each with its initial
            // value, first-output flag and initialisation type.
            get {
                if (m_optfile == null) return null;

                return m_parameters.Values.Where(parameter => parameter.IsInitialised).Select(parameter => new InitializationElementSchema { 
                    Name = parameter.Name,
                    InitialValue = parameter.ParameterValue.InitialValue, 
                    FirstOutput = parameter.ParameterValue.FirstOutput,
                    InitializationType = parameter.ParameterValue.InitialisationType
                }).ToList();
            }
            // Unlike the other list setters, this one does no check at set time. Names not found
            // in the linked parameter list are skipped silently when the action runs.
            set { m_actions.Add(delegate {
                foreach (var item in value) {
                    if (m_parameters.ContainsName(item.Name)) {
                        var parameter = m_parameters.ByName[item.Name];
                        // The current initialisation is cleared with Uninitialise before the new
                        // InitialValue and FirstOutput are stored. InitialisationType is set only
                        // if the row gives one.
                        parameter.ParameterValue.Uninitialise();
                        parameter.ParameterValue.InitialValue = item.InitialValue;
                        parameter.ParameterValue.FirstOutput = item.FirstOutput;
                        Assign(item.InitializationType, delegate(eInitialisationType x) { parameter.ParameterValue.InitialisationType = x; });
                    }
                }
            }); }
        }

        /// <summary>
        /// Holds no settings itself, and Json.NET reaches the optfile through its properties.
        /// </summary>
        [JsonProperty(Order = 3)]
        public ProgramGenerationSchema ProgramGeneration;

        [JsonProperty(Order = 4)]
        public FormatSchema Format;

        /// <summary>
        /// Keyed by rotary axis name. LinkOptfile builds it from the optfile when it is null, and
        /// checks every entry before it queues the relink.
        /// </summary>
        [JsonProperty(Order = 5)]
        [domPresetSerialize(domOptfilePresetConverter.eSerializeOption.SerializeRotaryAxisMap)]
        public Dictionary<string, RotaryAxisSchema> RotaryAxesMap;

        /// <summary>
        /// All link fields are static, so the nested schema types read them without an instance,
        /// and every preset shares one optfile, one set of section references and one queue until
        /// Clear runs.
        /// </summary>
        private static domOptfile m_optfile;
        private static domGeneral m_general;
        private static domArcsSplines m_arcsSplines;
        private static domCannedCycles m_cannedCycles;
        private static domMultiaxis m_multiAxis;
        private static domRetractReconfigure m_retractReconfigure;
        private static domParameterList m_parameters;
        private static domAcc m_acc;
        /// <summary>
        /// A deferred LINQ query over the parameter values, run again each time CannedCycles is
        /// read.
        /// </summary>
        private static IEnumerable<domParameterDrilling> m_drillingParameters;
        /// <summary>
        /// Holds the writes queued by setters and by LinkOptfile, which InitializeOptfile runs in
        /// insertion order. Readonly fixes only the list object, and the constructor and Clear
        /// empty it.
        /// </summary>
        private static readonly List<Action> m_actions = new List<Action>();

        /// <summary>
        /// Must be called before InitializeOptfile, because the queued actions use m_optfile and
        /// the section fields that are set at the end of this method.
        /// </summary>
        public void LinkOptfile(domOptfile a_optfile) {
            m_optfile = a_optfile;

            // Filled from the optfile only when the JSON left it null, with entries taken in Id
            // order; ToDictionary throws if an Id repeats. On import the action below then writes
            // the same key and value pairs back.
            if (Format.FormatSubstitutions == null) 
                Format.FormatSubstitutions =
                    m_optfile.CharacterSubstitutions.Values.OrderBy(substitution => substitution.Id).Select(substitution =>
                        new { substitution.Id, substitution.Value }).ToDictionary(i => i.Id, i => i.Value);
            if (Format.FormatStringVariables == null)
                Format.FormatStringVariables =
                    m_optfile.StringVariableList.Values.OrderBy(stringVariable => stringVariable.Id).Select(stringVariable =>
                        new { Name = stringVariable.Id, stringVariable.Value }).ToDictionary(i => i.Name, i => i.Value);
            // Only rotary parameters that are not workplane axes and that have an Axis linked are
            // exported, keyed by that axis's name and sorted by it. Two such parameters on the
            // same axis would make ToDictionary throw.
            if (RotaryAxesMap == null) {
                RotaryAxesMap = m_optfile.Parameters.Axes.Where(parameter => parameter.Axis != null && parameter.IsRotary && !parameter.IsWorkplaneAxis).OrderBy(parameter => parameter.Axis.Name).
                    Select(parameter => new { parameter.Axis.Name, Value = new RotaryAxisSchema{ Name = parameter.Name, Prefix = parameter.Prefix, Postfix = parameter.Postfix } }).ToDictionary(i => i.Name, i => i.Value);
            }

            // This action merges rather than replaces: each preset entry overwrites or adds an
            // optfile entry by key, and optfile entries missing from the preset are kept. The
            // dictionary is read when the action runs, so edits made before InitializeOptfile are
            // included.
            m_actions.Add(delegate {
                foreach (var item in Format.FormatSubstitutions)
                    if (m_optfile.CharacterSubstitutions.ContainsKey(item.Key))
                        m_optfile.CharacterSubstitutions[item.Key] = new domCharacterSubstitution(item.Key, item.Value);
                    else
                        m_optfile.CharacterSubstitutions.Add(item.Key, new domCharacterSubstitution(item.Key, item.Value));
            });

            // String variables follow the same merge rule: entries are replaced or added by Id,
            // and the rest stay as they are.
            m_actions.Add(delegate {
                foreach (var item in Format.FormatStringVariables)
                    if (m_optfile.StringVariableList.ContainsKey(item.Key))
                        m_optfile.StringVariableList[item.Key] = new domStringVariable(item.Key, item.Value);
                    else
                        m_optfile.StringVariableList.Add(item.Key, new domStringVariable(item.Key, item.Value));
            });

            // Each entry is checked against the converter's optfile: the value must name an axis
            // parameter, and the key must name a rotary axis in the kinematics. A failure throws
            // out of LinkOptfile after the two merge actions are queued but before the section
            // references below are set.
            foreach (var item in RotaryAxesMap) {
                if (!domOptfilePresetConverter.Optfile.Parameters.ContainsName(item.Value.Name)) 
                    throw new Exception(string.Format("Unknown parameter name: \"{0}\"", item.Value.Name));
                if (!(domOptfilePresetConverter.Optfile.Parameters.ByName[item.Value.Name] is domParameterAxis))
                    throw new Exception(string.Format("\"{0}\" parameter is not axis", item.Value.Name));
                if (domOptfilePresetConverter.Optfile.Kinematics.GetRotaryAxisByName(item.Key) == null) 
                    throw new Exception(string.Format("\"{0}\" parameter is not rotary axis", item.Key));    
            }
            
            m_actions.Add(delegate{
                // First, every rotary parameter that is not a workplane axis is detached from its
                // axis. This way, an axis not listed in the map ends up unassigned rather than keeping a stale link.
                m_optfile.Parameters.Axes.Where(x => x.IsRotary && !x.IsWorkplaneAxis).ToList().ForEach(x => { x.Axis = null; });
                // Each listed parameter is linked to the rotary axis named by its key and given
                // its prefix and postfix. The same three values are copied to the matching entry
                // of RotaryAxesList.
                foreach (var item in RotaryAxesMap) {
                    var param = (domParameterAxis) m_parameters.ByName[item.Value.Name];
                    param.Axis = m_optfile.Kinematics.GetRotaryAxisByName(item.Key);
                    param.Prefix = item.Value.Prefix;
                    param.Postfix = item.Value.Postfix;

                    // Find returns the first entry whose key's Name equals the parameter's name.
                    var outParam = m_optfile.Parameters.RotaryAxesList.Find(x => x.Key.Name == param.Name);
                    outParam.Value.Axis = param.Axis; 
                    outParam.Value.Prefix = item.Value.Prefix;
                    outParam.Value.Postfix = item.Value.Postfix;
                }
            });

            // The section references are taken last. Nothing earlier in this method reads them;
            // only the queued actions and the getters do.
            m_general = m_optfile.General;
            m_arcsSplines = m_optfile.ArcsSplines;
            m_cannedCycles = m_optfile.CannedCycles;
            m_multiAxis = m_optfile.Multiaxis;
            m_retractReconfigure = m_optfile.RetractReconfigure;
            m_parameters = m_optfile.Parameters;
            m_acc = m_optfile.ACC;

            // Non-drilling parameters are filtered out first, so the as-cast gives null only for a
            // drilling parameter that is not a domParameterDrilling.
            m_drillingParameters = m_parameters.Values.Where(parameter => parameter.IsDrilling).Select(parameter => parameter as domParameterDrilling);
        }

        /// <summary>
        /// Runs every queued write in the order it was added: the setter writes in the order
        /// Json.NET set the properties, then LinkOptfile's writes if it was called afterwards. The
        /// queue is not emptied, so a second call applies everything again.
        /// </summary>
        public void InitializeOptfile() {
            m_actions.ForEach(delegate(Action action) { action.Invoke(); });
        }

        /// <summary>
        /// A null nullable means the preset left the field out, so the optfile keeps its value.
        /// Only a present value reaches the action.
        /// </summary>
        static void Assign<T>(T? a_source, Action<T> a_action) where T: struct {
            if (a_source.HasValue) a_action(a_source.Value);
        }

        /// <summary>
        /// The string version of the same rule: a null string is skipped, so a missing text field
        /// keeps its current value.
        /// </summary>
        static void Assign(string a_source, Action<string> a_action) {
            if (a_source != null) a_action(a_source);
        }

        /// <summary>
        /// Because this is static, it unlinks the optfile for every instance and drops all queued
        /// writes. Getters then return empty schemas or null until LinkOptfile runs again.
        /// </summary>
        public static void Clear() {
            m_optfile = null;
            m_general = null;
            m_arcsSplines = null;
            m_cannedCycles = null;
            m_multiAxis = null;
            m_retractReconfigure = null;
            m_parameters = null;
            m_acc = null;
            m_drillingParameters = null;

            m_actions.Clear();
        }

        /// <summary>
        /// Disposing any one preset clears the state that all presets share.
        /// </summary>
        public void Dispose() {
            Clear();
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Left out of the JSON. It collects the messages that OnError absorbs, so callers can
        /// report them after deserialization.
        /// </summary>
        [JsonIgnore] public List<string> Errors { get; set; }

        /// <summary>
        /// Json.NET calls this when reading into this object fails. Setting Handled makes it skip
        /// the failing member and carry on, so the exceptions thrown by the checking setters end up
        /// in Errors instead of stopping the read.
        /// </summary>
        [Newtonsoft.Json.Serialization.OnError]
        internal void OnError(StreamingContext a_context, ErrorContext a_errorContext) {
            a_errorContext.Handled = true;
            var text = string.Empty;
            // When there is an inner exception, such as one a setter threw, its message is added
            // on a new line after the outer message, giving one entry with both texts.
            if (a_errorContext.Error.InnerException != null)
                text = Environment.NewLine + a_errorContext.Error.InnerException.Message;
            Errors.Add(a_errorContext.Error.Message + text);
        }

        /// <summary>
        /// Set before the constructor body runs, and exposed read-only through Version.
        /// </summary>
        private readonly string m_version = "1";
    }
}
