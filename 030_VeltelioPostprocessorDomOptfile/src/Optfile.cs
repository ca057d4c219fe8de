/*
 * Declares the named value sets used across the postprocessor document model: axis and drilling
 * modes, command categories and states, Euler conventions, number-format patterns, coordinate
 * systems, cycle types and clipboard formats. It has no methods or state. Each member's integer
 * comes from declaration order unless set explicitly. Of the 24 public enums, 22 are exposed to
 * COM with fixed GUIDs. Many members carry a DescriptionLocalised key, a PlainTextDefinition
 * phrase or a standard Description string. The three internal enums carry no attributes.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile {
    /// <summary>
    /// The fixed Guid gives COM clients a stable type identity, so changing it breaks clients built
    /// against it. Numbering starts at 1, so Drilling5Axis is 2 and Drilling3p2Axis is 3, and
    /// default(eAxisMode), which is 0, matches no named member.
    /// </summary>
    [ComVisible(true), Guid("EA197EBA-5DC0-4228-A221-598122B883D6")]
    public enum eAxisMode {
        [DescriptionLocalised("s3Axis")]
        [PlainTextDefinition("drilling 3axis")]
        Drilling3Axis = 1,
        [DescriptionLocalised("s5Axis")]
        [PlainTextDefinition("drilling 5axis")]
        Drilling5Axis,
        [DescriptionLocalised("s3p2Axis")]
        [PlainTextDefinition("drilling 3+2axis")]
        Drilling3p2Axis
    }
    /// <summary>
    /// XY is 0, XZ is 1 and YZ is 2. Unlike its neighbours, no member has a description or
    /// plain-text attribute.
    /// </summary>
    [ComVisible(true), Guid("948757AC-0EF1-45F1-A23F-04789618E2E9")]
    public enum eArcPlane {
        XY,
        XZ,
        YZ
    }
    /// <summary>
    /// Starts at -1, so AsInParameter is -1, No is 0 and Yes is 1. default(eIncrementality) is
    /// therefore No, not AsInParameter.
    /// </summary>
    [ComVisible(true), Guid("2D3CD253-EC2B-4F85-9842-E082895B30A4")]
    public enum eIncrementality {
        [DescriptionLocalised("sAsInParameter")]
        [PlainTextDefinition("as in parameter")]
        AsInParameter = -1,
        [DescriptionLocalised("sNo")]
        [PlainTextDefinition("no")]
        No,
        [DescriptionLocalised("sYes")]
        [PlainTextDefinition("yes")]
        Yes
    }
    /// <summary>
    /// Left is 0, Right is 1 and Center is 2.
    /// </summary>
    [ComVisible(true), Guid("F019CED2-7229-4680-B823-4638D3FAC092")]
    public enum eHorisontalAlignment {
        [DescriptionLocalised("sLeft")]
        [PlainTextDefinition("left")]
        Left,
        [DescriptionLocalised("sRight")]
        [PlainTextDefinition("right")]
        Right,
        [DescriptionLocalised("s71133130")]
        [PlainTextDefinition("center")]
        Center
    }
    /// <summary>
    /// Values run from 0 to 2 in declaration order. Inserting a member before AbsolutePosition
    /// would shift the integer that COM clients and any stored numbers see for it.
    /// </summary>
    [ComVisible(true), Guid("C482DF1A-85C3-41F4-9EE3-7623AAB8EA38")]
    public enum eBlockItemPosition {
        [DescriptionLocalised("sInline")]
        [PlainTextDefinition("inline")]
        Inline,
        [DescriptionLocalised("sInsertSpaces")]
        [PlainTextDefinition("insert spaces")]
        InsertSpaces,
        [DescriptionLocalised("sAbsolutePosition")]
        [PlainTextDefinition("absolute position")]
        AbsolutePosition
    }
    /// <summary>
    /// Active is set explicitly to 0, so a zero-initialised field reads as Active. Inactive and
    /// Disallowed follow as 1 and 2.
    /// </summary>
    [ComVisible(true), Guid("4F5DC053-E286-4ae5-9573-96F5AC26E5B5")]
    public enum eCommandState {
        [DescriptionLocalised("sActive")]
        [PlainTextDefinition("active")]
        Active = 0,
        [DescriptionLocalised("sInactive")]
        [PlainTextDefinition("inactive")]
        Inactive,
        [DescriptionLocalised("sDisallowed")]
        [PlainTextDefinition("disallowed")]
        Disallowed
    }
    /// <summary>
    /// StopProgram is 0, Reconfigure is 1 and RetractReconfigure is 2. The localised keys are
    /// passed to DescriptionLocalised exactly as written.
    /// </summary>
    [ComVisible(true), Guid("85D2AC71-4209-46c6-93F1-975F37139E0D")]
    public enum eAngularLimitAction {
        [DescriptionLocalised("s71133186")]
        [PlainTextDefinition("stop program")]
        StopProgram,
        [DescriptionLocalised("s71133181")]
        [PlainTextDefinition("reconfigure")]
        Reconfigure,
        [DescriptionLocalised("s71133182")]
        [PlainTextDefinition("retract reconfigure")]
        RetractReconfigure
    }
    /// <summary>
    /// Two negative members come before the described range. AfterMain is -2 and BeforeMain is -1,
    /// then ControllerSwitches is 0 and the count runs to User at 13. Special jumps to 111.
    /// </summary>
    [ComVisible(true), Guid("6CFF20C6-3A61-4915-BDC8-F267C6EF66EE")]
    public enum eCommandCategory {
        /// <summary>
        /// AfterMain, BeforeMain and Special are the only members here with no DescriptionLocalised
        /// attribute.
        /// </summary>
        AfterMain = -2,
        BeforeMain = -1,
        [DescriptionLocalised("sControllerSwitches")]
        ControllerSwitches,
        [DescriptionLocalised("sMove")]
        Move,
        [DescriptionLocalised("sTool")]
        Tool,
        [DescriptionLocalised("sDrilling")]
        Drilling,
        [DescriptionLocalised("sTurning")]
        Turning,
        [DescriptionLocalised("sProbing")]
        Probing,
        [DescriptionLocalised("sArc")]
        Arc,
        [DescriptionLocalised("sSpline")]
        Spline,
        [DescriptionLocalised("sRetractAndReconfigure")]
        RetractAndReconfigure,
        [DescriptionLocalised("sJoinUp")]
        JoinUp,
        [DescriptionLocalised("sWorkplane")]
        Workplane,
        [DescriptionLocalised("sMisc")]
        Misc,
        [DescriptionLocalised("sSplitting")]
        SplittingAndSegmentation,
        [DescriptionLocalised("sUserCommands")]
        User,
        /// <summary>
        /// Special is fixed at 111, so new categories added after User (13) keep counting from 14
        /// without reaching it.
        /// </summary>
        Special = 111
    }
    /// <summary>
    /// None is -1, Initialisation is 0 and Configuration is 1. Only PlainTextDefinition is
    /// attached, with no localised description.
    /// </summary>
    [ComVisible(true), Guid("EB22E763-AECA-4a61-8B06-0A65F2268A55")]
    public enum eInitialisationType {
        [PlainTextDefinition("none")]
        None = -1,
        [PlainTextDefinition("initialisation")]
        Initialisation,
        [PlainTextDefinition("configuration")]
        Configuration
    }
    /// <summary>
    /// Twelve static conventions take 0 to 11 and twelve relative ones take 12 to 23, in
    /// declaration order rather than by axis letters. For example, StaticXYZ is 0, StaticYZX is 4,
    /// RelativeZYX is 12 and RelativeZYZ is 23.
    /// </summary>
    [ComVisible(true), Guid("2AC962B3-4D97-4bb2-B679-98EF55291396")]
    public enum eEulerConventions {
        [DescriptionLocalised("s71133202")]
        [PlainTextDefinition("static xyz")]
        StaticXYZ,
        [DescriptionLocalised("s71133200")]
        [PlainTextDefinition("static xyx")]
        StaticXYX,
        [DescriptionLocalised("s71133206")]
        [PlainTextDefinition("static xzy")]
        StaticXZY,
        [DescriptionLocalised("s71133204")]
        [PlainTextDefinition("static xzx")]
        StaticXZX,
        [DescriptionLocalised("s71133212")]
        [PlainTextDefinition("static yzx")]
        StaticYZX,
        [DescriptionLocalised("s71133214")]
        [PlainTextDefinition("static yzy")]
        StaticYZY,
        [DescriptionLocalised("s71133210")]
        [PlainTextDefinition("static yxz")]
        StaticYXZ,
        [DescriptionLocalised("s71133208")]
        [PlainTextDefinition("static yxy")]
        StaticYXY,
        [DescriptionLocalised("s71133216")]
        [PlainTextDefinition("static zxy")]
        StaticZXY,
        [DescriptionLocalised("s71133218")]
        [PlainTextDefinition("static zxz")]
        StaticZXZ,
        [DescriptionLocalised("s71133220")]
        [PlainTextDefinition("static zyx")]
        StaticZYX,
        [DescriptionLocalised("s71133222")]
        [PlainTextDefinition("static zyz")]
        StaticZYZ,
        /// <summary>
        /// The relative group starts at 12 here. Its order differs from the static group's, so the
        /// same axis letters do not map to the same offset.
        /// </summary>
        [DescriptionLocalised("s71133219")]
        [PlainTextDefinition("relative zyx")]
        RelativeZYX,
        [DescriptionLocalised("s71133199")]
        [PlainTextDefinition("relative xyx")]
        RelativeXYX,
        [DescriptionLocalised("s71133211")]
        [PlainTextDefinition("relative yzx")]
        RelativeYZX,
        [DescriptionLocalised("s71133203")]
        [PlainTextDefinition("relative xzx")]
        RelativeXZX,
        [DescriptionLocalised("s71133205")]
        [PlainTextDefinition("relative xzy")]
        RelativeXZY,
        [DescriptionLocalised("s71133213")]
        [PlainTextDefinition("relative yzy")]
        RelativeYZY,
        [DescriptionLocalised("s71133215")]
        [PlainTextDefinition("relative zxy")]
        RelativeZXY,
        [DescriptionLocalised("s71133207")]
        [PlainTextDefinition("relative yxy")]
        RelativeYXY,
        [DescriptionLocalised("s71133209")]
        [PlainTextDefinition("RelativeYXZ")]
        RelativeYXZ,
        [DescriptionLocalised("s71133217")]
        [PlainTextDefinition("relative zxz")]
        RelativeZXZ,
        [DescriptionLocalised("s71133201")]
        [PlainTextDefinition("relative xyz")]
        RelativeXYZ,
        [DescriptionLocalised("s71133221")]
        [PlainTextDefinition("relative zyz")]
        RelativeZYZ
    }
    /// <summary>
    /// AsInFormat is -1 and IndependentIfOutput is set to 0 explicitly, followed by
    /// IndependentIfUpdated at 1 and Dependent at 2. The order of the two attributes on a member
    /// has no effect on either.
    /// </summary>
    [ComVisible(true), Guid("B7080CF1-C13A-412e-A895-B075772C475A")]
    public enum eDependency {
        [DescriptionLocalised("sAsInFormat")]
        [PlainTextDefinition("as in format")]
        AsInFormat = -1,
        [PlainTextDefinition("independent if output")]
        [DescriptionLocalised("sIndependentIfOutput")]
        IndependentIfOutput = 0,
        [PlainTextDefinition("independent if updated")]
        [DescriptionLocalised("sIndependentIfUpdated")]
        IndependentIfUpdated,
        [PlainTextDefinition("dependent")]
        [DescriptionLocalised("sDependent")]
        Dependent
    }
    /// <summary>
    /// Numbering starts at 1: OnceAtStart is 1, BeforeMove 2, AfterMove 3 and OnceAtEnd 4. The
    /// value 0 has no named member.
    /// </summary>
    [ComVisible(true), Guid("97C6942E-8E4D-444a-8E28-1E365215854F")]
    public enum eDrillingSetupPosition {
        [DescriptionLocalised("s71563000")]
        [PlainTextDefinition("once at start")]
        OnceAtStart = 1,
        [DescriptionLocalised("s71563001")]
        [PlainTextDefinition("before move")]
        BeforeMove,
        [DescriptionLocalised("s71563002")]
        [PlainTextDefinition("after move")]
        AfterMove,
        [DescriptionLocalised("s71563003")]
        [PlainTextDefinition("once at end")]
        OnceAtEnd
    }
    /// <summary>
    /// Standard is 0, Long is 1 and Continious is 2.
    /// </summary>
    [ComVisible(true), Guid("91CBA5D3-0B96-4A02-A553-0B6AE31D0B89")]
    public enum eBlockType {
        [DescriptionLocalised("s71904000")]
        [PlainTextDefinition("standard")]
        Standard = 0,
        [DescriptionLocalised("s71904001")]
        [PlainTextDefinition("long")]
        Long,
        [DescriptionLocalised("s71904002")]
        [PlainTextDefinition("continious")]
        Continious
    }
    /// <summary>
    /// JScript is 0 and VBScript is 1. Only PlainTextDefinition is attached.
    /// </summary>
    [ComVisible(true), Guid("E8DA3980-D4F7-4f87-91E9-EB4FFCE01A2B")]
    public enum eLanguage {
        [PlainTextDefinition("jscript")]
        JScript = 0,
        [PlainTextDefinition("vbscript")]
        VBScript
    }
    /// <summary>
    /// None is 0, so a zero-initialised value means no linearisation. ByToolAxis, ByPoint and
    /// ByToolAxisAndPoint follow as 1 to 3.
    /// </summary>
    [ComVisible(true), Guid("44DC9958-3C5E-4A1A-A842-E40F6BA7D3FE")]
    public enum eLinearisation {
        [DescriptionLocalised("s71133312")]
        [PlainTextDefinition("none")]
        None = 0,
        [DescriptionLocalised("sByToolAxis")]
        [PlainTextDefinition("by tool axis")]
        ByToolAxis,
        [DescriptionLocalised("sByPoint")]
        [PlainTextDefinition("by point")]
        ByPoint,
        [DescriptionLocalised("sByToolAxisAndPoint")]
        [PlainTextDefinition("by tool axis and point")]
        ByToolAxisAndPoint
    }
    /// <summary>
    /// Each member carries its pattern text in the standard System.ComponentModel
    /// DescriptionAttribute rather than the localised attributes. Values run from 0 for OOODXXX to
    /// 3 for XX.
    /// </summary>
    [ComVisible(true), Guid("494DF024-BE5E-416d-946F-C850F60A6C9D")]
    public enum eIntegerZero {
        [Description("000.###")]
        OOODXXX,
        [Description("0.###")]
        ODXXX,
        [Description(".###")]
        DXXX,
        [Description("###")]
        XX
    }
    /// <summary>
    /// Patterned like eIntegerZero, with DescriptionAttribute text and values 0 to 3. XXX here and
    /// XX in eIntegerZero both carry the same "###" text, so a lookup by description text alone
    /// cannot tell which enum it came from.
    /// </summary>
    [ComVisible(true), Guid("BF425285-23A3-4005-B03F-245BBB2A8A09")]
    public enum eDecimalZero {
        [Description("###.000")]
        XXXDOOO,
        [Description("###.0")]
        XXXDO,
        [Description("###.")]
        XXXD,
        [Description("###")]
        XXX
    }
    /// <summary>
    /// Starts at 1: ToolTip is 1, GaugeFace 2 and Pivot 3. Each member has both a
    /// PlainTextDefinition phrase and a standard Description string.
    /// </summary>
    [ComVisible(true), Guid("8AD6A88A-100E-40a5-9A1D-F748FA544EAC")]
    public enum eMachineAttachPoint {
        [PlainTextDefinition("tool tip")]
        [Description("Tool Tip")]
        ToolTip = 1,
        [PlainTextDefinition("gauge face")]
        [Description("Gauge Face")]
        GaugeFace,
        [PlainTextDefinition("pivot")]
        [Description("Pivot")]
        Pivot
    }
    /// <summary>
    /// Active is 0, Program 1, Local 2, Machine 3 and CAD 4.
    /// </summary>
    [ComVisible(true), Guid("671DB087-957B-4ea3-BC72-0E9A86828164")]
    public enum eCoordinateSystem {
        [PlainTextDefinition("active")]
        [DescriptionLocalised("sActiveWorkplane")]
        Active = 0,
        [PlainTextDefinition("program")]
        [DescriptionLocalised("sCLDATAOutputWorkplane")]
        Program,
        [PlainTextDefinition("local")]
        [DescriptionLocalised("s71133445")]
        Local,
        [PlainTextDefinition("machine")]
        [DescriptionLocalised("s71133449")]
        Machine,
        [PlainTextDefinition("cad")]
        [DescriptionLocalised("sCADWorkplane")]
        CAD
    }
    /// <summary>
    /// Numbering starts at SINGLE_PECKING = 1 and runs without gaps to
    /// TURNING_FACE_STOCK_REMOVAL_CYCLE at 35. For example, CYCLE_1 is 19, THREAD_MILL_RIGHT_CLIMB
    /// is 24 and TAPPING_CCW is 28. Appending keeps existing numbers; inserting does not.
    /// </summary>
    [ComVisible(true), Guid("519BE6F3-B768-43ED-A88C-EBD7956A29D7")]
    public enum eCycleType {
        [Description("Single Peck")]
        SINGLE_PECKING = 1,
        [Description("Deep Drill")]
        DEEP_DRILL,
        [Description("Deep Drill 2")]
        DEEP_DRILL_2,
        [Description("Break Chip")]
        BREAK_CHIP,
        [Description("Tapping")]
        TAPPING,
        [Description("Rigid Tapping")]
        RIGID_TAPPING,
        [Description("Helical")]
        HELICAL,
        [Description("Reverse Helical")]
        REVERSE_HELICAL,
        [Description("Ream")]
        REAM,
        [Description("Counter Bore")]
        COUNTER_BORE,
        [Description("Bore 3")]
        BORE_3,
        [Description("Bore 4")]
        BORE_4,
        [Description("Bore 5")]
        BORE_5,
        [Description("Helical CW")]
        HELICAL_CLOCKWISE,
        [Description("Reverse Helical CW")]
        REVERSE_HELICAL_CW,
        [Description("Profile")]
        PROFILE,
        [Description("Profile CW")]
        PROFILE_CW,
        [Description("Fine Boring")]
        FINE_BORING,
        [Description("Cycle 1")]
        CYCLE_1,
        [Description("Cycle 2")]
        CYCLE_2,
        [Description("Cycle 3")]
        CYCLE_3,
        [Description("Cycle 4")]
        CYCLE_4,
        [Description("Cycle 5")]
        CYCLE_5,
        [Description("Thread Milling Right Climb")]
        THREAD_MILL_RIGHT_CLIMB,
        [Description("Thread Milling Left Conventional")]
        THREAD_MILL_LEFT_CONVENTIONAL,
        [Description("Thread Milling Left Climb")]
        THREAD_MILL_LEFT_CLIMB,
        [Description("Thread Milling Right Conventional")]
        THREAD_MILL_RIGHT_CONVENTIONAL,
        [Description("Tapping CCW")]
        TAPPING_CCW,
        [Description("Rigid Tapping CCW")]
        RIGID_TAPPING_CCW,
        [Description("External Thread Milling Right Climb")]
        EXTERNAL_THREAD_MILL_RIGHT_CLIMB,
        [Description("External Thread Milling Left Conventional")]
        EXTERNAL_THREAD_MILL_LEFT_CONVENTIONAL,
        [Description("External Thread Milling Left Climb")]
        EXTERNAL_THREAD_MILL_LEFT_CLIMB,
        [Description("External Thread Milling Right Conventional")]
        EXTERNAL_THREAD_MILL_RIGHT_CONVENTIONAL,
        [Description("Turning Side Stock Removal Cycle")]
        TURNING_SIDE_STOCK_REMOVAL_CYCLE,
        [Description("Turning Face Stock Removal Cycle")]
        TURNING_FACE_STOCK_REMOVAL_CYCLE
    }
    /// <summary>
    /// The numbering has gaps. Unknown is 0 and Coordinate is 1, then MachineAxis jumps to 6, so
    /// MachineAngle is 7, Angle 8 and MachineRotation 9. OutputWPMatrix jumps to 13, so
    /// OutputWPEuler is 14, EulerAngle 15 and Delayed 16. The values 2 to 5 and 10 to 12 have no
    /// named member.
    /// </summary>
    [ComVisible(true), Guid("FCB100E0-970C-48a2-B2E6-FC32E89612AC")]
    public enum eNcbType {
        Unknown = 0,
        Coordinate,
        MachineAxis = 6,
        MachineAngle,
        Angle,
        MachineRotation,
        OutputWPMatrix = 13,
        OutputWPEuler,
        EulerAngle,
        Delayed
    }
    /// <summary>
    /// Undefined is -1, Angular is 0 and Linear is 1, so default(eNcbUnits) is Angular.
    /// </summary>
    [ComVisible(true), Guid("73DDCAC3-A582-4357-94B9-0F0686C88ABA")]
    public enum eNcbUnits {
        [PlainTextDefinition("undefined")]
        [DescriptionLocalised("sUndefined")]
        Undefined = -1,
        [PlainTextDefinition("angular")]
        [DescriptionLocalised("sAngularPl")]
        Angular,
        [PlainTextDefinition("linear")]
        [DescriptionLocalised("sLinearPl")]
        Linear
    }
    /// <summary>
    /// Internal and not COM-visible, so it can be renumbered without affecting COM clients. Unknown
    /// is -1, X to K take 0 to 5, OVI to OVK take 6 to 8, CNI to CNK take 9 to 11 and Machine is
    /// 12.
    /// </summary>
    internal enum eNcbCoordId {
        Unknown = -1,
        X = 0,
        Y,
        Z,
        I,
        J,
        K,
        OVI,
        OVJ,
        OVK,
        CNI,
        CNJ,
        CNK,
        Machine
    }
    /// <summary>
    /// Internal, numbered from Current at 0 to SafePoint at 22 with no gaps. For example,
    /// ProbTarget is 6, RROrigin 9, StockStart 12 and WPOrigin 18.
    /// </summary>
    internal enum eNcbPosition {
        Current = 0,
        From,
        ArcStart,
        ArcCentre,
        ArcMiddle,
        ArcAxis,
        ProbTarget,
        ProbExpectedTouch,
        ProbSearchDirection,
        RROrigin,
        RRSafe,
        RRPlunge,
        StockStart,
        StockEnd,
        ProgMax,
        ProgMin,
        TPMax,
        TPMin,
        WPOrigin,
        ContactNormal,
        ProbStarStylusDirection,
        ContactPoint,
        SafePoint
    }
    /// <summary>
    /// Internal, with Time at 0 and Date at 1.
    /// </summary>
    internal enum eNcbDateTimeFormatType {
        Time = 0,
        Date
    }
    /// <summary>
    /// Public but without ComVisible or Guid. Empty is 0 and has no Description. Format to
    /// BlockList take 1 to 9, each with its own DescriptionAttribute text.
    /// </summary>
    public enum eClipboardFormat {
        Empty = 0,
        [Description("PMPOST_CLIPBOARD_FORMAT")]
        Format,
        [Description("PMPOST_CLIPBOARD_PARAM")]
        Parameter,
        [Description("PMPOST_CLIPBOARD_TABLE")]
        Table,
        [Description("PMPOST_CLIPBOARD_STRUCTURE")]
        Structure,
        [Description("PMPOST_CLIPBOARD_COMMAND")]
        Command,
        [Description("PMPOST_CLIPBOARD_NESTED_TEXT")]
        NestedText,
        [Description("PMPOST_CLIPBOARD_HELP_DOCUMENT")]
        HelpDocument,
        [Description("PMPOST_CLIPBOARD_HELP_IMAGE")]
        HelpImage,
        [Description("PMPOST_CLIPBOARD_BLOCK_ITEM")]
        BlockList
    }
    /// <summary>
    /// Public with no COM attributes and no descriptions. None is -1, then Arc starts at 0 and the
    /// count runs to CyclesWithPitch at 12, so default(eGuiContext) is Arc, not None.
    /// </summary>
    public enum eGuiContext {
        None = -1,
        Arc = 0,
        ArcHelical,
        ArcArbitary,
        Spline,
        MultiAxis,
        Splitting,
        Segmentation,
        Probing,
        Cycles,
        CyclesSetup,
        CyclesThread,
        CyclesTurning,
        CyclesWithPitch
    }
}
