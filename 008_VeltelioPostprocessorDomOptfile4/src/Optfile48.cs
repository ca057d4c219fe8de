/*
 * Option enumerations used across the postprocessor's option data: Euler angle conventions, output
 * and formatting choices, parameter categories and kinds, units, spline modes and table usage.
 * Most members carry a DescriptionLocalised key or a literal Description text for display. Many
 * values are set explicitly and out of declaration order, so reordering members is harmless, but
 * changing a number changes which member an integer maps to. An enum's default value is whichever
 * member is 0, not necessarily the one called None.
 */
namespace Veltelio.Postprocessor.Dom.Optfile48
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The twelve Static conventions take 0 to 11 and the twelve Relative ones take 12 to 23. Hex
    /// and decimal literals are mixed, so RelativeYXZ = 20 sits between 0x13 (19) and 0x15 (21).
    /// Each integer from 0 to 23 names exactly one member, and a value below 12 is always a Static
    /// convention.
    /// </summary>
    public enum eEulerConventions
    {
        [DescriptionLocalised("s71133202")]
        StaticXYZ = 0,
        [DescriptionLocalised("s71133200")]
        StaticXYX = 1,
        [DescriptionLocalised("s71133206")]
        StaticXZY = 2,
        [DescriptionLocalised("s71133204")]
        StaticXZX = 3,
        [DescriptionLocalised("s71133212")]
        StaticYZX = 4,
        [DescriptionLocalised("s71133214")]
        StaticYZY = 5,
        [DescriptionLocalised("s71133210")]
        StaticYXZ = 6,
        [DescriptionLocalised("s71133208")]
        StaticYXY = 7,
        [DescriptionLocalised("s71133216")]
        StaticZXY = 8,
        [DescriptionLocalised("s71133218")]
        StaticZXZ = 9,
        [DescriptionLocalised("s71133220")]
        StaticZYX = 10,
        [DescriptionLocalised("s71133222")]
        StaticZYZ = 11,
        [DescriptionLocalised("s71133219")]
        RelativeZYX = 12,
        [DescriptionLocalised("s71133199")]
        RelativeXYX = 13,
        [DescriptionLocalised("s71133211")]
        RelativeYZX = 14,
        [DescriptionLocalised("s71133203")]
        RelativeXZX = 15,
        [DescriptionLocalised("s71133205")]
        RelativeXZY = 0x10,
        [DescriptionLocalised("s71133213")]
        RelativeYZY = 0x11,
        [DescriptionLocalised("s71133215")]
        RelativeZXY = 0x12,
        [DescriptionLocalised("s71133207")]
        RelativeYXY = 0x13,
        [DescriptionLocalised("s71133209")]
        RelativeYXZ = 20,
        [DescriptionLocalised("s71133217")]
        RelativeZXZ = 0x15,
        [DescriptionLocalised("s71133201")]
        RelativeXYZ = 0x16,
        [DescriptionLocalised("s71133221")]
        RelativeZYZ = 0x17
    }

    public enum eHorisontalAlignment
    {
        [DescriptionLocalised("sLeft")]
        Left,
        [DescriptionLocalised("sRight")]
        Right,
        [DescriptionLocalised("s71133130")]
        Center
    }

    /// <summary>
    /// None is -1, so default(eInitialisationType) is Initialisation (0), not None.
    /// </summary>
    public enum eInitialisationType
    {
        Configuration = 1,
        Initialisation = 0,
        None = -1
    }

    /// <summary>
    /// Each description is a .NET custom numeric format pattern, where 0 always prints a digit and
    /// # prints one only if needed. Formatting 0.5 with the first three patterns gives ".5", "0.5"
    /// and "000.5". The default value is OOODXXX.
    /// </summary>
    public enum eIntegerZero
    {
        [Description(".###")]
        DXXX = 2,
        [Description("0.###")]
        ODXXX = 1,
        [Description("000.###")]
        OOODXXX = 0,
        [Description("###")]
        XX = 3
    }

    public enum eItvConventions
    {
        [DescriptionLocalised("s71133150")]
        Heid = 1,
        [DescriptionLocalised("s71133190")]
        Traditional = 0
    }

    public enum eLanguage
    {
        JScript,
        VBScript
    }

    /// <summary>
    /// The default value is ToolTip (0).
    /// </summary>
    public enum eMachineAttachPoint
    {
        [Description("Gauge Face")]
        GaugeFace = 1,
        [Description("Pivot")]
        Pivot = 2,
        [Description("Tool Tip")]
        ToolTip = 0
    }

    /// <summary>
    /// LastZ is 0 and therefore the default, while None is 6.
    /// </summary>
    public enum eOrigin
    {
        [Description("None")]
        None = 6,
        [Description("Zero Z")]
        ZeroZ = 4,
        [Description("Hole Bottom")]
        HoleBottom = 3,
        [Description("Hole Top")]
        HoleTop = 2,
        [Description("Last Z")]
        LastZ = 0,
        [Description("Clear Plane")]
        ClearPlane = 1,
        [Description("Unavailable")]
        Unavailable = 5
    }

    /// <summary>
    /// The default value is Ignore (0).
    /// </summary>
    public enum eOutputNext
    {
        [DescriptionLocalised("sForce")]
        Force = 1,
        [DescriptionLocalised("sIgnore")]
        Ignore = 0,
        [DescriptionLocalised("sSuppress")]
        Suppress = 2
    }

    /// <summary>
    /// AsInFormat is -1 and is the only negative member; the default value is Never (0).
    /// </summary>
    public enum eOutputToTape
    {
        [DescriptionLocalised("sAlways")]
        Always = 1,
        [DescriptionLocalised("sAsInFormat")]
        AsInFormat = -1,
        [DescriptionLocalised("s71133122")]
        PrefixAlways = 3,
        [DescriptionLocalised("s71133152")]
        IfUpdated = 2,
        [DescriptionLocalised("sNever")]
        Never = 0
    }

    /// <summary>
    /// The sixteen members cover every integer from 0 to 15 once.
    /// </summary>
    public enum eParameterCategory
    {
        [DescriptionLocalised("sControllerSwitches")]
        ControllerSwitches = 2,
        [DescriptionLocalised("sWorkplane")]
        Workplane = 5,
        [DescriptionLocalised("sWorkplaneinWorldCS")]
        WorkplaneInWorldCS = 6,
        [DescriptionLocalised("sArc")]
        Arc = 9,
        [DescriptionLocalised("sSpline")]
        Spline = 10,
        [DescriptionLocalised("sDrilling")]
        Drilling = 7,
        [DescriptionLocalised("sOptionFileInfo")]
        OptionFileInfo = 13,
        [DescriptionLocalised("sOptionFileSettings")]
        OptionFileSettings = 12,
        [DescriptionLocalised("sProbing")]
        Probing = 8,
        [DescriptionLocalised("sMove")]
        Move = 3,
        [DescriptionLocalised("sProgram")]
        Program = 0,
        [DescriptionLocalised("sTool")]
        Tool = 4,
        [DescriptionLocalised("sToolpath")]
        Toolpath = 1,
        [DescriptionLocalised("sTraceability")]
        Traceability = 14,
        [DescriptionLocalised("sUserParameters")]
        User = 15,
        [DescriptionLocalised("sWorkpiece")]
        Workpiece = 11
    }

    public enum eParameterType
    {
        Axis = 2,
        Coordinate = 1,
        Drilling = 3,
        Generic = 0,
        User = 4
    }

    /// <summary>
    /// No member has the value 3 or 4, so casting those integers gives an unnamed value. The
    /// default value is Null (0).
    /// </summary>
    public enum eParameterValueHolderType
    {
        Explicit = 1,
        Expression = 6,
        Function = 5,
        Null = 0,
        Parameter = 2
    }

    public enum eReconfigureMode
    {
        LinearisationZBorder = 2,
        None = 0,
        Simple = 1
    }

    /// <summary>
    /// The numbers rise with severity: Ignore 0, Warning 1, Error 2.
    /// </summary>
    public enum eRuntimeEventValue
    {
        [Description("Ignore")]
        Ignore = 0,
        [Description("Stop with Error")]
        Error = 2,
        [Description("Warn and Continue")]
        Warning = 1
    }

    /// <summary>
    /// The default value is Unavailable (0).
    /// </summary>
    public enum eSignFactor
    {
        Negative = 2,
        Positive = 1,
        Unavailable = 0
    }

    /// <summary>
    /// The default value is IfNegative (0).
    /// </summary>
    public enum eSignOutput
    {
        [DescriptionLocalised("sAlways")]
        Always = 1,
        [DescriptionLocalised("s71133151")]
        IfNegative = 0,
        [DescriptionLocalised("sNever")]
        Never = 2
    }

    /// <summary>
    /// Both members use the same numbers and description keys as the matching members of
    /// eSplineMode. A cast between the two enums therefore keeps its meaning, except for BiSpline
    /// (1), which has no member here.
    /// </summary>
    public enum eSimplifiedSplineMode
    {
        [DescriptionLocalised("s71133163")]
        Linearisation = 0,
        [DescriptionLocalised("s71133177")]
        Polynomial = 2
    }

    public enum eSplineMode
    {
        [DescriptionLocalised("s71133163")]
        Linearisation,
        [DescriptionLocalised("s71133128")]
        BiSpline,
        [DescriptionLocalised("s71133177")]
        Polynomial
    }

    public enum eTableType
    {
        Toolpath,
        Tool
    }

    /// <summary>
    /// All equals Tool | Toolpath (1 | 2 = 3), and None is the empty set of flags. These bits
    /// differ from eTableType, where Toolpath is 0 and Tool is 1, so a direct cast between the two
    /// enums changes the meaning.
    /// </summary>
    [Flags]
    public enum eTableUsage
    {
        All = 3,
        None = 0,
        Tool = 1,
        Toolpath = 2
    }

    public enum eUnitsAngular
    {
        [DescriptionLocalised("sDegrees")]
        Degrees,
        [DescriptionLocalised("sRadians")]
        Radians
    }

    /// <summary>
    /// The default value is Metric (0).
    /// </summary>
    public enum eUnitsLinear
    {
        [DescriptionLocalised("s71133125")]
        AsInput = 2,
        [DescriptionLocalised("s71133154")]
        Imperial = 1,
        [DescriptionLocalised("sMetric")]
        Metric = 0
    }

    /// <summary>
    /// The members take 0 to 5 in declaration order, so inserting a member shifts every member
    /// after it.
    /// </summary>
    public enum eValueType
    {
        None,
        Integer,
        String,
        Real,
        Duration,
        Group
    }

    /// <summary>
    /// The default value is Unlimited (0).
    /// </summary>
    public enum eWidthMode
    {
        [DescriptionLocalised("s71133136")]
        ConstantRightAlign = 3,
        [DescriptionLocalised("s71133135")]
        ConstantLeftAlign = 2,
        [DescriptionLocalised("s71133165")]
        Limited = 1,
        [DescriptionLocalised("s71133193")]
        Unlimited = 0
    }

    /// <summary>
    /// The default value is Machine (0).
    /// </summary>
    public enum eWorkplaneDefinition
    {
        [DescriptionLocalised("s71133148")]
        Euler = 1,
        [DescriptionLocalised("s71133164")]
        Machine = 0
    }
}
